using System.Collections.Generic;
using System;
using System.Text;
using System.Security.Cryptography;

namespace FenneLor.Cloud.NoRefactor
{
	class DevJournalSerrialize
	{
		static byte _StartEnd = 254;
		static byte _User = 2;
		static byte _Op = 23;
		List<byte> Msg;
		int Session;
		long ObjectSN;
		public DevJournalSerrialize( int session, long objectsn)
		{
			
			Session = session;
			ObjectSN = objectsn;
		}
		public List<byte> Pack()
		{
			Msg = new List<byte>();
			Msg.Add(_StartEnd);
			Msg.Add(_User);
			Msg.AddRange(BitConverter.GetBytes(Session));
			Msg.Add(_Op);
			Msg.AddRange(BitConverter.GetBytes(ObjectSN));
			Msg.Add(_StartEnd);

			return Msg;
		}
	}
}
