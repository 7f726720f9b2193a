using FenneLor;
using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public enum TakePictureResul
    {
        Fail,
        Success,
        NotSupported
    }

    public class TakePictureOperation
    {
        public async Task<TakePictureResul> ExecuteOperation(int session, long serialnumber, short zone)
        {
            try
            {
                TcpSocketClient Socket = new TcpSocketClient();
                Socket.CreateSocket();

                byte opcode = 0x3C;

                List<byte> msg = new List<byte>()
                {
                    FrameConstants.StartEnd,
                    FrameConstants.User,
                };
                msg.AddRange(BitConverter.GetBytes(session));
                msg.Add(opcode);
                msg.AddRange(BitConverter.GetBytes(serialnumber));
                msg.AddRange(BitConverter.GetBytes(zone));
                msg.Add(FrameConstants.StartEnd);

                Socket.SendSocket(msg);
                List<Byte> recvMsg = await Socket.ReadSocket();

                if (recvMsg == null || recvMsg.Count() == 0)
                    return TakePictureResul.Fail;

                switch (recvMsg[2])  // message receive
                {
                    case 0x01:
                        return TakePictureResul.Success;
                    case 0x02:
                        return TakePictureResul.NotSupported;
                    case 0x03:
                    default:
                        return TakePictureResul.Fail;
                }
            }
            catch
            {
                return TakePictureResul.Fail;
            }
        }
    }
}
