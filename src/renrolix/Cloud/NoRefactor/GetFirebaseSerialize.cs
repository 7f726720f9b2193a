using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class GetFirebaseSerialize
    {
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x27;
        List<byte> Msg;
        string Token;
        string Device;
        int Session;

        public GetFirebaseSerialize(int session, string token, string device)
        {
            Token = token;
            Session = session;
            Device = device;
        }

        public List<byte> Pack()
        {
            Msg = new List<byte>();

            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(_Op);
            Msg.Add(Convert.ToByte(Token.Count()));
            Msg.AddRange(Encoding.UTF8.GetBytes(Token));
            Msg.Add(1);                                     
            Msg.Add(Convert.ToByte(Encoding.UTF8.GetByteCount(Device)));
            Msg.AddRange(Encoding.UTF8.GetBytes(Device));
            Msg.Add(_StartEnd);

            return Msg;
        }
    }
}
