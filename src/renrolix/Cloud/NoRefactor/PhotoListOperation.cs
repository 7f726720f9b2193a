using FenneLor.Cloud;
using FenneLor.DataBase.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    class PhotoListOperation
    {
        public List<byte> PhotoResult;
        public List<byte> LoopsResult;

        public Task RunAsync(int Session, long ObjSN)
            => Task.Run(async () =>
            {
                try
                {
                    var tcp = new TcpSocketClient();
                    tcp.CreateSocket();

                    PhotoListSerialize photo_serialize = new PhotoListSerialize(Session, ObjSN);
                    tcp.SendSocket(photo_serialize.Pack());
                    var answer = await tcp.ReadSocket();
                    PhotoResult = answer;

                    var loops_serialize = new LoopsSerializer(Session, ObjSN);
                    tcp.SendSocket(loops_serialize.Pack());
                    answer = await tcp.ReadSocket();
                    LoopsResult = answer;
                }
                catch
                {
                }
            });
    }
}
