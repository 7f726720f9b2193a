using System.Collections.Generic;

namespace FenneLor.DataBase.Models
{
    class ObjectList : IDBModel
    {
        public List<ObjectOne> List;
        public string ParamName => "objects-data";
    }

    public class ObjectOne
    {
        public string ObjectSN;
        public string Name;
        public string ObjectCode;
        public byte StateId;
        public byte AddState;
        public bool[] VideoUseCodeSyncSource;
        public bool[] ObjectsStates;
        public string Contract;
    }
}
