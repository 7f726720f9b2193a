using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    public class CloudLoop
    {
        public byte Partition { get; set; }
        public short Code { get; set; }
        public string Name { get; set; }
        public byte Type { get; set; }
        public byte AdditionalType { get; set; }
        public byte State { get; set; }
    }

    class LoopsDeserializer
    {
        List<byte> _data;

        public LoopsDeserializer(List<byte> data)
        {
            this._data = data;
        }

        public List<CloudLoop> Unpack()
        {
            var list = new List<CloudLoop>();
            try
            {
                if (_data[1] == 0x22)
                {
                    int k = 2;
                    short count = BitConverter.ToInt16(_data.Skip(k).Take(2).ToArray(), 0);
                    k += 2;
                    for (int i = 0; i < count; i++)
                    {
                        var item = new CloudLoop();
                        var b = _data[k];
                        k++;
                        if (b == 0x01) //sect descriptor
                        {
                            item.Partition = _data[k];
                            k++;
                        }
                        item.Code = BitConverter.ToInt16(_data.Skip(k).Take(2).ToArray(), 0);
                        k += 2;

                        byte n = _data[k];
                        k++;
                        if (n > 0) // name descriptor
                        {
                            item.Name = Encoding.UTF8.GetString(_data.Skip(k).Take(n).ToArray());
                            k += n;
                        }
                        b = _data[k];       
                        k++;
                        if (b == 0x01)  //type descriptor
                        {
                            item.Type = _data[k];
                            k++;
                        }
                        //type2 descriptor
                        b = _data[k];       
                        k++;
                        if (b == 0x01)
                        {
                            item.AdditionalType = _data[k];
                            k++;
                        }
                        //state descriptor
                        b = _data[k];      
                        k++;
                        if (b == 0x01)
                        {
                            item.State = _data[k];
                            k++;
                        }
                        list.Add(item);
                    }
                }
            }
            catch
            {
            }
            return list;
        }
    }
}
