using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    public class PushStatusSerializer
    {
        List<byte> package;
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x37;

        int Session;
        string Token;

        public PushStatusSerializer(int session, string token)
        {
            Session = session;
            Token = token;
        }

        public List<byte> Pack()
        {
            package = new List<byte>();
            package.Add(_StartEnd);
            package.Add(_User);
            package.AddRange(BitConverter.GetBytes(Session));
            package.Add(_Op);

            var tokenByte = Encoding.UTF8.GetBytes(Token);
            package.Add(Convert.ToByte(tokenByte.Length));
            package.AddRange(tokenByte);
            package.Add(_StartEnd);

            return package;
        }
    }
}
