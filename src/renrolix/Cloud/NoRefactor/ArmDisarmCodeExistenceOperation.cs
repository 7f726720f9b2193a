using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class ArmDisarmCodeExistenceOperation
    {
        public async Task<string> ExecuteOperation(int session, long serialnumber)
        {
            try
            {
                var tcp = new TcpSocketClient();
                tcp.CreateSocket();

                byte operation = 0x3A;
                var list = new List<byte>() { FrameConstants.StartEnd, FrameConstants.User };
                list.AddRange(BitConverter.GetBytes(session));
                list.Add(operation);
                list.AddRange(BitConverter.GetBytes(serialnumber));
                list.Add(FrameConstants.StartEnd);

                tcp.SendSocket(list);

                var answer = await tcp.ReadSocket();
                if (answer == null || answer.Count() == 0)
                    return null;

                var haveCode = answer[2];
                if (haveCode == 0)
                    return null;

                string codeToShow = Encoding.UTF8.GetString(answer.Skip(3).Take(haveCode).ToArray());
                return codeToShow;
            }
            catch
            {
            }

            return null;
        }
    }
}
