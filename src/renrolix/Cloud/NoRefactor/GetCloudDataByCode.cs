using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using FenneLor.DataBase.Models;
using renrolix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class GetCloudDataByCode
    {
        public List<Part> PartitionList { get; set; }
        public List<CloudLoop> LoopList { get; set; }

        public async Task Execute(int session, long serialnumber)
        {
            try
            {
                var tcp = new TcpSocketClient();
                tcp.CreateSocket();

                byte operation = 0x3B;
                var list = new List<byte>() { FrameConstants.StartEnd, FrameConstants.User };
                list.AddRange(BitConverter.GetBytes(session));
                list.Add(operation);
                list.AddRange(BitConverter.GetBytes(serialnumber));
                list.Add(FrameConstants.StartEnd);
                tcp.SendSocket(list);

                var answer = await tcp.ReadSocket();
                if (answer == null || answer.Count() == 0)
                    return;

                var cloudPartitionList = ParsePartitionsPackage(answer);

                PartsJournalCheckOperation partitionCheckOperation = new PartsJournalCheckOperation();
                answer = await partitionCheckOperation.RunAsync(session, serialnumber);

                var deserializer = new PartsJournalDeserialize(answer);
                deserializer.Unpack();
                PartitionList = deserializer.Parts;

                //удаляем из списка разделов локальной базы все, которых нет в облачной базе
                int i = PartitionList.Count - 1; //start from back
                while(i >= 0)
                {
                    var cloudItem = cloudPartitionList.FirstOrDefault(p => p.Code == PartitionList[i].Code);
                    if (cloudItem == null)
                        PartitionList.RemoveAt(i);
                    i--;
                }

                //update loop's state
                var loopsSerialize = new LoopsSerializer(session, serialnumber);
                tcp.SendSocket(loopsSerialize.Pack());
                answer = await tcp.ReadSocket();

                var loopsDeserializer = new LoopsDeserializer(answer);
                LoopList = loopsDeserializer.Unpack();
            }
            catch
            {
            }
        }

        List<CloudPartition> ParsePartitionsPackage(List<byte> data)
        {
            int k = 2; //start
            byte count = data[k];
            k++;
            if (count == 0)
                return new List<CloudPartition>();
            else
            {
                var retList = new List<CloudPartition>();
                for (int i = 0; i < count; i++)
                {
                    CloudPartition item = new CloudPartition();
                    item.Code = data[k];
                    k++;
                    byte n = data[k];
                    k++;
                    if (n > 0)
                    {
                        item.Name = Encoding.UTF8.GetString(data.Skip(k).Take(n).ToArray());
                        k += n;
                    }
                    if (data[k] == 0x01)
                    {
                        k++;
                        item.StateId = data[k];

                    }
                    k++;
                    if (data[k] == 0x01)
                    {
                        k++;
                        item.Flag = data[k];
                    }
                    k++;

                    retList.Add(item);
                }
                return retList;
            }
        }
    }
}
