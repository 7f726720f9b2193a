using renrolix.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace renrolix.Cloud.NoRefactor
{
    class OutDeserialize
    {
        List<byte> Package;

        public byte Op;
        public byte Fail;
        List<byte> Result;

        public List<bool> Res;

        public OutDeserialize(List<byte> Msg)
        {
            Package = Msg;
        }

        public void UnPack()
        {
            Package.RemoveAt(0);
            Package.RemoveAt(Package.Count - 1);
            this.Op = Package[0];
            Package.RemoveAt(0);
            this.Fail = Package[0];
            Package.RemoveAt(0);
            if (Fail == 0)
            {
                Res = new List<bool>();

                Result = Package.Take(2).ToList();
                Res.AddRange(Result[0].ConvertToBoolArray());
                Res.AddRange(Result[1].ConvertToBoolArray());
            }
        }
    }
}
