using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    public class EmailCodeSerializer
    {
        static byte _StartEnd = 0xFE;
        static byte _User = 0x02;
        static byte _Op = 0x2A;

        List<byte> Package;
        int Session;
        string Code;

        public EmailCodeSerializer(int session, string code)
        {
            this.Session = session;
            this.Code = code;
        }

        public List<byte> Pack()
        {
            Package = new List<byte>();

            Package.Add(_StartEnd);
            Package.Add(_User);
            Package.AddRange(BitConverter.GetBytes(this.Session));
            Package.Add(_Op);
            var codeBytes = Encoding.UTF8.GetBytes(this.Code);
            Package.Add(Convert.ToByte(codeBytes.Length));
            Package.AddRange(codeBytes);
            Package.Add(_StartEnd);

            return Package;
        }
    }
}
