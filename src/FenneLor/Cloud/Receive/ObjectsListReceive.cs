using FenneLor.DataBase.Models;
using renrolix.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenneLor.Cloud.Receive
{
    class ObjectsListReceive
    {
        public ObjectList UnPack(List<byte> Msg)
        {
            ObjectList objList = new ObjectList();
            objList.List = new List<ObjectOne>();

            Msg.RemoveAt(0);
            Msg.RemoveAt(Msg.Count - 1);
            Msg.RemoveAt(0);
            short length = BitConverter.ToInt16(Msg.Take(2).ToArray(), 0);
            Msg.RemoveRange(0, 2);

            for (short i = 0; i < length; i++)
            {
                ObjectOne obj = new ObjectOne();
                obj.ObjectSN = Encoding.UTF8.GetString(Msg.Take(13).ToArray());
                Msg.RemoveRange(0, 13);

                byte codeLength = Msg[0];
                Msg.RemoveAt(0);
                obj.ObjectCode = Encoding.UTF8.GetString(Msg.Take(codeLength).ToArray());
                Msg.RemoveRange(0, codeLength);

                byte nameLength = Msg[0];
                Msg.RemoveAt(0);
                obj.Name = Encoding.UTF8.GetString(Msg.Take(nameLength).ToArray());
                Msg.RemoveRange(0, nameLength);

                obj.StateId = Msg[0];
                Msg.RemoveAt(0);

                obj.AddState = Msg[0];
                Msg.RemoveAt(0);

                obj.VideoUseCodeSyncSource = Msg[0].ConvertToBoolArray();
                Msg.RemoveAt(0);

                obj.ObjectsStates = Msg[0].ConvertToBoolArray(); 
                Msg.RemoveAt(0);

                byte contractLength = Msg[0];
                Msg.RemoveAt(0);

                if (contractLength > 0)
                {
                    obj.Contract = Encoding.UTF8.GetString(Msg.Take(contractLength).ToArray());
                    Msg.RemoveRange(0, contractLength);
                }
                else
                    obj.Contract = null;
                

                objList.List.Add(obj);
            }
            return objList;
        }
    }
}
