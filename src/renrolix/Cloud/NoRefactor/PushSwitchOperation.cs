using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneLor.Cloud;

namespace renrolix.Cloud.NoRefactor
{
    public class PushSwitchOperation
    {
        public Task<List<byte>> RunAsync(int Session, byte enable, string token)
        {
            return Task.Run(async () =>
            {
                try
                {
                    TcpSocketClient Socket = new TcpSocketClient();
                    Socket.CreateSocket();

                    PushSwitchSerializer PushSwitch = new PushSwitchSerializer(Session, enable, token);
                    Socket.SendSocket(PushSwitch.Pack());

                    return await Socket.ReadSocket();
                }
                catch
                {
                    return null;
                }
            });
        }

    }
}
