using renrolix.Cloud.NoRefactor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    class PushStartOperation
    {
        public List<byte> result;
        public Task<List<byte>> RunAsync(int session, string token, string device)
        {
            return Task.Run(async () =>
            {
                List<byte> res = new List<byte>();
                try
                {
                    while (res.Count() == 0)
                    {
                        PushSocketClient Socket = new PushSocketClient();
                        Socket.CreateSocket();

                        GetFirebaseSerialize Serializer = new GetFirebaseSerialize(session, token, device);
                        Socket.SendSocket(Serializer.Pack());

                        res = await Socket.ReadSocket();
                    }
                }
                catch { }

                return res;
            });
        }
    }
}
