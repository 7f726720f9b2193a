using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace renrolix.Cloud.NoRefactor
{
    public class Photo
    {
        public DateTime Date { get; set; }
        public Int16 Zone { get; set; }
    }

    class PhotoDeserializer
    {
        List<byte> Package;

        public PhotoDeserializer(List<byte> data)
        {
            this.Package = data;
        }

        public List<byte> UnPack()
        {
            var retList = new List<byte>();
            try
            {
                if (Package[1] == 0x35)
                {
                    int k = 2;
                    var jpgLength = BitConverter.ToInt32(Package.Skip(k).Take(4).ToArray(), 0);
                    k += 4;
                    if (jpgLength > 0)
                        retList.AddRange(Package.Skip(k).Take(jpgLength).ToArray());
                }
            }
            catch
            {
            }

            return retList;
        }
    }
}
