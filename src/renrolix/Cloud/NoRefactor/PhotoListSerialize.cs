using FenneLor.Cloud;
using renrolix.Cloud.NoRefactor;
using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class PhotoListSerialize
    {
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x34;

        List<byte> Package;
        int Session;
        long ObjectSN;

        public PhotoListSerialize(int session, long objectsn)
        {
            Session = session;
            ObjectSN = objectsn;
        }

        public List<byte> Pack()
        {
            Package = new List<byte>();
            Package.Add(_StartEnd);
            Package.Add(_User);
            Package.AddRange(BitConverter.GetBytes(Session));
            Package.Add(_Op);
            Package.AddRange(BitConverter.GetBytes(ObjectSN));
            Package.Add(_StartEnd);

            return Package;
        }
    }
}
