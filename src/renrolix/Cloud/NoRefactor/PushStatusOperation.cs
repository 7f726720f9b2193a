using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class PushStatusDeserializer
    {

    }

    public class PushStatusOperation
    {
        public Task<List<byte>> RunAsync(int Session, string token)
        {
            return Task.Run(async () =>
            {
                try
                {
                    TcpSocketClient Socket = new TcpSocketClient();
                    Socket.CreateSocket();

                    PushStatusSerializer PushStatus = new PushStatusSerializer(Session, token);
                    Socket.SendSocket(PushStatus.Pack());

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
