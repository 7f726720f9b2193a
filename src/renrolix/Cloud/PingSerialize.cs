using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud
{
    class PingSerialize
    {
        List<byte> Msg;
        private static byte _StartEnd = 0xFE;
        private static byte _User = 0x02;
        private static byte _Op = 0x0E;

        public PingSerialize(int session)
        {
            Msg = new List<byte>();
            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(session));
            Msg.Add(_Op);
            Msg.Add(_StartEnd);
        }

        public List<byte> Pack()
        {
            return Msg;
        }
    }
}
