using FenneLor.Cloud;
using renrolix.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class ArmDisarmCodePermissionOperation
    {
        public async Task<(ArmDisarmCodePermissionResult, List<bool> mask)> Execute(ArmDisarmCodeData data)
        {
            try
            {
                var tcp = new TcpSocketClient();
                tcp.CreateSocket();

                byte operation = 0x0C;
                var list = new List<byte>() { FrameConstants.StartEnd, FrameConstants.User };
                list.AddRange(BitConverter.GetBytes(data.Session));
                list.Add(operation);
                list.AddRange(BitConverter.GetBytes(data.Serialnumber));
                byte[] codeBytes = Encoding.UTF8.GetBytes(data.Code);
                list.Add(Convert.ToByte(codeBytes.Length));
                list.AddRange(codeBytes);

                list.Add(Convert.ToByte(data.Arm));
                list.Add(Convert.ToByte(data.Save));
                list.Add(FrameConstants.StartEnd);

                tcp.SendSocket(list);

                var answer = await tcp.ReadSocket();
                if (answer == null || answer.Count() == 0)
                    return (ArmDisarmCodePermissionResult.NetworkError, null);

                byte blockAnswer = answer[2];
                if (blockAnswer == 1)
                    return (ArmDisarmCodePermissionResult.Blocked, null);   //code blocked

                byte codeAnswer = answer[3];
                if (codeAnswer == 1)
                    return (ArmDisarmCodePermissionResult.CodeError, null);    //wrong code

                byte[] maskBytes = answer.Skip(4).Take(2).ToArray();
                List<bool> mask = null;
                if (maskBytes.Length != 0)
                    mask = maskBytes.ConvertArrayToBoolList();

                return (ArmDisarmCodePermissionResult.Granted, mask);     //code granted
            }
            catch
            {
            }

            return (ArmDisarmCodePermissionResult.NetworkError, null);
        }
    }
}
