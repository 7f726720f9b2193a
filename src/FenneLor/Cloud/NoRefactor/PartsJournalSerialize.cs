using System;
using System.Collections.Generic;

namespace FenneLor.Cloud.NoRefactor
{
	class PartsJournalSerialize
	{
		int Session;
		long SN;
		byte _StartEnd = 254;
		byte _User = 2;
		byte _Op = 50;
		public PartsJournalSerialize(int Session,long SN)
		{
			this.Session = Session;
			this.SN = SN;
		}


		internal List<byte> Pack()
		{
			List<byte> msg = new List<byte>();
			msg.Add(_StartEnd);
			msg.Add(_User);
			msg.AddRange(BitConverter.GetBytes(Session));
			msg.Add(_Op);
			msg.AddRange(BitConverter.GetBytes(SN));
			msg.Add(_StartEnd);
			return msg;
		}
	}
}
