using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    class UserIdOperation
    {
        public Task<List<byte>> RunAsync(int Session)
        {
            return Task.Run(async () =>
            {      
                try
                {
                    TcpSocketClient Socket = new TcpSocketClient();
                    Socket.CreateSocket();

                    UserIdSerrialize GetUserid = new UserIdSerrialize(Session);
                    Socket.SendSocket(GetUserid.Pack());

                    return await Socket.ReadSocket();
                }
                catch
                {
                    return null;
                }
            });
        }
    }


    class UserIdSerrialize
    {
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x38;

        List<byte> Msg;
        int Session;

        public UserIdSerrialize(int session) 
        {
            Session = session;
        }

        public List<byte> Pack()
        {
            Msg = new List<byte>();
            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(_Op);
            Msg.Add(_StartEnd);

            return Msg;
        }
    }

}
