using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class CommonOperation
    {
        public async Task<List<byte>> RunAsync(List<byte> data)
        {
            try
            {
                var tcp = new TcpSocketClient();
                tcp.CreateSocket();
                tcp.SendSocket(data);
                return await tcp.ReadSocket();
            }
            catch
            {
            }
            return null;
        }
    }
}
