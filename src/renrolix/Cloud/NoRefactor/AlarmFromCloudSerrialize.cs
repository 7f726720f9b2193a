using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class AlarmFromCloudSerrialize
    {
        List<byte> Msg;
        int Session;
        long ObjectSN;

        private static byte _StartEnd = 0xFE;
        private static byte _User = 0x02;
        private static byte _Op = 0x15;

        public AlarmFromCloudSerrialize(int session, long objectsn)
        {
            Session = session;
            ObjectSN = objectsn;
        }

        public List<byte> Pack()
        {
            Msg = new List<byte>();
            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(_Op);
            Msg.AddRange(BitConverter.GetBytes(ObjectSN));
            Msg.Add(_StartEnd);

            return Msg;
        }
    }
}
