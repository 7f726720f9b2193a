using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneLor.Cloud;
using FenneLor.DataBase;
using renrolix.DataBase.Models;

namespace renrolix.Cloud.NoRefactor
{
    class AlarmFromCloudOperation
    {
        public List<byte> result;

        public Task<List<byte>> RunAsync(int Session, long ObjSN)
        {
            return Task.Run(async () =>
            {
                try
                {
                    TcpSocketClient socket = new TcpSocketClient();
                    socket.CreateSocket();
                    
                    var msg = new AlarmFromCloudSerrialize(Session, ObjSN);
                    socket.SendSocket(msg.Pack());

                    return await socket.ReadSocket();
                }
                catch
                {
                    return null;
                }
            });
        }
    }
}
