using FenneLor.Cloud;
using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class PhotoSerializer
    {
        List<byte> package;
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x35;

        int Session;
        long ObjectSN;
        DateTime Date;
        byte Number;

        public PhotoSerializer(int session, long objectsn, DateTime date, byte number)
        {
            Session = session;
            ObjectSN = objectsn;
            Date = date;
            Number = number;
        }

        public List<byte> Pack()
        {
            package = new List<byte>();
            package.Add(_StartEnd);
            package.Add(_User);
            package.AddRange(BitConverter.GetBytes(Session));
            package.Add(_Op);
            package.AddRange(BitConverter.GetBytes(ObjectSN));
            package.AddRange(BitConverter.GetBytes(Date.Ticks));
            package.Add(Number);
            package.Add(_StartEnd);

            return package;
        }
    }
}
