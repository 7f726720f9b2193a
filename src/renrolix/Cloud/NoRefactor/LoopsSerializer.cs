using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class LoopsSerializer
    {
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x22;

        List<byte> Package;
        int Session;
        long ObjectSN;

        public LoopsSerializer(int session, long objectsn)
        {
            this.Session = session;
            this.ObjectSN = objectsn;
        }
        public List<byte> Pack()
        {
            Package = new List<byte>();

            Package.Add(_StartEnd);
            Package.Add(_User);
            Package.AddRange(BitConverter.GetBytes(this.Session));
            Package.Add(_Op);
            Package.AddRange(BitConverter.GetBytes(this.ObjectSN));
            Package.Add(_StartEnd);

            return Package;
        }
    }
}
