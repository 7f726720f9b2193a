using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class EmailCodeOperation
    {
        public Task<bool> RunAsync(int Session, string Code)
           => Task.Run(async () =>
        {
            try
            {
                var tcp = new FenneLor.Cloud.TcpSocketClient();
                tcp.CreateSocket();

                var serializer = new EmailCodeSerializer(Session, Code);
                tcp.SendSocket(serializer.Pack());
                var answer = await tcp.ReadSocket();

                return answer[0] == FrameConstants.StartEnd && answer[1] == 0x2A && answer[2] == 0x01;
            }
            catch
            {
            }
            return false;
        });
    }
}
