using System.Collections.Generic;
using System.Linq;
using renrolix;
using renrolix.Extensions;

namespace FenneLor.Cloud.NoRefactor
{
    class ArmDeserialize
    {
        public byte Op;
        public byte Blocked;
        public byte ErrorOP;
        public byte AllSuccess;
        List<byte> Msg;
        List<byte> Result;
        public List<bool> Res;
		public ArmDeserialize(List<byte> Msg)
		{
			this.Msg = Msg;

		}

        public void UnPack()
        {
            Msg.RemoveAt(0);
            Msg.RemoveAt(Msg.Count - 1);
            Op = Msg[0];
            Msg.RemoveAt(0);
            Blocked = Msg[0];
            Msg.RemoveAt(0);
            if (Blocked == 0)
            {
                ErrorOP = Msg[0];
                Msg.RemoveAt(0);
                if (ErrorOP == 0)
                {
                    AllSuccess = Msg[0];
                    Msg.RemoveAt(0);
                    if (AllSuccess == 0)
                    {
                        Res = new List<bool>();
                        Result = Msg.Take(2).ToList();
                        Res.AddRange(Result[0].ConvertToBoolArray());
                        Res.AddRange(Result[1].ConvertToBoolArray());
                    }
                }
            }

        }
    }
}
