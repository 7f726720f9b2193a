using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Send;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneLor.Cloud.Requests
{
    class GetLogin
    {
        public Task<List<byte>> RunAsync(string username, string password, string deviceid)
        {
            return Task.Run<List<byte>>(async () =>
            {
                try
                {
                    TcpSocketClient tcp = new TcpSocketClient();
                    tcp.CreateSocket();
                    LoginSend log = new LoginSend();
                    tcp.SendSocket(log.CreateMsg(username, password, deviceid));
                    List<byte> res = await tcp.ReadSocket().ConfigureAwait(false);
                    tcp.Close();

                    return res;
                }
                catch
                {
                    return null;
                }
            });
        }
    }
}
