using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace renrolix.Cloud.NoRefactor
{
    class PhotoListDeserializer
    {
        List<byte> Package;

        public PhotoListDeserializer(List<byte> data)
        {
            this.Package = data;
        }

        public List<Photo> UnPack()
        {
            var retList = new List<Photo>();
            try
            {
                if (Package[1] == 0x34)
                {
                    int k = 2;
                    short countPhotos = BitConverter.ToInt16(Package.Skip(k).Take(2).ToArray(), 0);
                    k += 2;
                    for (int i = 0; i < countPhotos; i++)
                    {
                        var item = new Photo();

                        item.Date = DateTime.FromBinary(BitConverter.ToInt64(Package.Skip(k).Take(8).ToArray(), 0));
                        k += 8;
                        item.Zone = BitConverter.ToInt16(Package.Skip(k).Take(2).ToArray(), 0);
                        k += 2;

                        retList.Add(item);
                    }
                }
            }
            catch
            {
            }

            return retList;
        }
    }
}
