using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    public class EconomicOrganization
    {
        public string UserNumber { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Midname { get; set; }
    }

    public class EconomicOrganizationSerializer
    {
        private byte _StartEndFrame = 0xFE;
        private byte _User = 0x02;
        private byte _Op = 0x20;


        public List<byte> Serialize(int sessionId, long objectSN)
        {
            if (sessionId < 0 && objectSN < 0)
                return null;

            var package = new List<byte>();
            package.Add(_StartEndFrame);
            package.Add(_User);
            package.AddRange(BitConverter.GetBytes(sessionId));
            package.Add(_Op);
            package.AddRange(BitConverter.GetBytes(objectSN));
            package.Add(_StartEndFrame);
            return package;
        }

        public List<EconomicOrganization> Deserialize(byte[] data)
        {
            List<EconomicOrganization> list = new List<EconomicOrganization>();
            var index = Array.LastIndexOf(data, _StartEndFrame);
            if (index != 0 && index != -1)
            {
                if (data[0] == _StartEndFrame)
                {
                    var temp = data.Take(index + 1).ToArray();
                    var package = temp.Skip(1).Take(temp.Length - 2).ToArray();
                    if (package.Length != 0)
                    {
                        if (package[0] == _Op)
                        {
                            var count = package[1];
                            if (count != 0)
                            {
                                int k = 2;
                                for (int i = 0; i < count; i++)
                                {
                                    var len = package[k];          //guid
                                    k++;
                                    var guid = Encoding.UTF8.GetString(package.Skip(k).Take(len).ToArray());
                                    k += len;
                                    len = package[k];              //surname
                                    k++;
                                    var fam = Encoding.UTF8.GetString(package.Skip(k).Take(len).ToArray());
                                    k += len;
                                    len = package[k];              //name
                                    k++;
                                    var nam = Encoding.UTF8.GetString(package.Skip(k).Take(len).ToArray());
                                    k += len;
                                    len = package[k];                                                 //middle name could be empty
                                    k++;
                                    string midName = null;
                                    if (len > 0)
                                    {
                                        midName = Encoding.UTF8.GetString(package.Skip(k).Take(len).ToArray());
                                        k += len;
                                    }
                                    var emailBool = package[k]; //email flag
                                    k++;
                                    if (emailBool == 1)
                                    {
                                        var mailLength = package[k]; //email length
                                        k++;
                                        k += mailLength;             //email address, just skip
                                    }
                                    var commentBool = package[k]; //comment flag
                                    k++;

                                    if (commentBool == 1)
                                    {
                                        var commentLength = package[k]; //comment length
                                        k++;
                                        k += commentLength;             //comment, just skip

                                    }
                                   list.Add(new EconomicOrganization() {UserNumber = guid, Surname= fam, Name = nam, Midname= midName });
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
