using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using FenneLor.DataBase.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    public class GetCloudDataWithoutCode
    {
        bool[] partitionRights;

        public List<Part> PartitionList { get; set; }
        public List<CloudLoop> LoopList { get; set; }

        public GetCloudDataWithoutCode(bool[] partitionRights)
        {
            this.partitionRights = partitionRights;
        }

        public async Task Execute(int session, long serialnumber)
        {
            try
            {
                PartsJournalCheckOperation partsJournalCheckOperation = new PartsJournalCheckOperation();
                var answer = await partsJournalCheckOperation.RunAsync(session, serialnumber);

                var deser = new PartsJournalDeserialize(answer);
                deser.Unpack();
                PartitionList = deser.Parts;
                if (partitionRights != null)
                {
                    for (int i = PartitionList.Count - 1; i >= 0; i--)
                    {
                        if (!partitionRights[PartitionList[i].Code - 1])
                            PartitionList.RemoveAt(i);
                    }
                }

                var tcp = new TcpSocketClient();
                tcp.CreateSocket();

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
    }
}
