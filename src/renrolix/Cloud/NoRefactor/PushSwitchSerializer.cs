using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    public class PushSwitchSerializer
    {
        List<byte> package;
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x36;

        int Session;
        byte Enable;
        string Token;

        public PushSwitchSerializer(int session, byte enable, string token)
        {
            Session = session;
            Enable = enable;
            Token = token;
        }

        public List<byte> Pack()
        {
            package = new List<byte>();
            package.Add(_StartEnd);
            package.Add(_User);
            package.AddRange(BitConverter.GetBytes(Session));
            package.Add(_Op);
            package.Add(Enable);
            byte[] TokenByte = Encoding.UTF8.GetBytes(Token);
            package.Add(Convert.ToByte(TokenByte.Length));
            package.AddRange(TokenByte);
            package.Add(_StartEnd);

            return package;
        }
    }
}
