using System;
using System.Collections.Generic;
using System.Text;

namespace FenneLor.Cloud.NoRefactor
{
    class ArmDisOnOffSerialize
    {
		static byte _StartEnd = 254;
		static byte _User = 2;
		private byte Op;
		private long SN;
		private int SE;
		private byte[] data;
		public string Code { get; private set; }

		public ArmDisOnOffSerialize(byte Op, long SN, byte[] data, int SE,string Code)
		{
			this.Op = Op;
			this.SN = SN;
			this.SE = SE;
			this.data = data;
			this.Code = Code;

		}

		public List<byte> Pack()
		{
			List<byte> msg = new List<byte>();
			msg.Add(_StartEnd);
			msg.Add(_User);
			msg.AddRange(BitConverter.GetBytes(SE));
			msg.Add(Op);
			msg.AddRange(BitConverter.GetBytes(SN));
			msg.AddRange(data);

            if (!string.IsNullOrEmpty(Code))
            {
                byte[] Code1 = System.Text.Encoding.UTF8.GetBytes(Code);
                msg.Add(System.Convert.ToByte(Code1.Length));
                msg.AddRange(Code1);
            }
            else
            {
                msg.Add(0);
            }
            msg.Add(_StartEnd);
			return msg;
		}
    }
}
