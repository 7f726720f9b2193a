using FenneLor.Cloud;
using renrolix.Cloud.NoRefactor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    class PhotoOperation
    {
        public Task<List<byte>> RunAsync(int Session, long ObjSN, DateTime date, byte number)
        {
            return Task.Run(async () =>
            {
                try
                {
                    TcpSocketClient Socket = new TcpSocketClient();
                    Socket.CreateSocket();

                    PhotoSerializer PhotoSerializer = new PhotoSerializer(Session, ObjSN, date, number);
                    Socket.SendSocket(PhotoSerializer.Pack());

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
