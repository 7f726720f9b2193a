using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Send;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneLor.Cloud.Requests
{
    class GetObjects
    {
        public Task<List<byte>> RunAsync(int Session)
        {
            return Task.Run<List<byte>>(async () =>
            {
                try
                {
                    TcpSocketClient tcp = new TcpSocketClient();
                    tcp.CreateSocket();
                    var send = new ObjectsListSend();
                    tcp.SendSocket(send.CreateMsg(Session));
                    List<byte> res = await tcp.ReadSocket().ConfigureAwait(false);

                    #region LOGOUT
                    LogoutSerialize logout = new LogoutSerialize(Session);
                    tcp.SendSocket(logout.Pack());
                    List<byte> logout_res = await tcp.ReadSocket().ConfigureAwait(false);
                    tcp.Close();
                    #endregion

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
