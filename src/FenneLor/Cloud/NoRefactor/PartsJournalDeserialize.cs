using FenneLor.DataBase.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace FenneLor.Cloud.NoRefactor
{
	class PartsJournalDeserialize
	{
		List<byte> msg;
		public List<Part> Parts;
		public PartsJournalDeserialize(List<byte> msg)
		{
			this.msg = msg;
		}
		public void Unpack() 
		{

			Parts = new List<Part>();
			msg.RemoveAt(0);
			msg.RemoveAt(0);
			msg.RemoveAt(msg.Count - 1);
			byte PartsLen = msg[0];
			msg.RemoveAt(0);

			for (int i = 0; i< PartsLen; i++)
			{
				Part part = new Part();
				part.Code = msg[0];
				msg.RemoveAt(0);
				byte PartName = msg[0];
				msg.RemoveAt(0);
				part.Name = Encoding.UTF8.GetString(msg.Take(PartName).ToArray());
				msg.RemoveRange(0, PartName);
				part.HasStateId = msg[0];
				msg.RemoveAt(0);
				if (part.HasStateId == 1)
				{
					part.StateId = msg[0];
					msg.RemoveAt(0);
				}
				part.HasFlag = msg[0];
				msg.RemoveAt(0);
				if (part.HasFlag == 1)
				{
					part.Flag = msg[0];
					msg.RemoveAt(0);
				}
				Parts.Add(part);

			}

		}

	}
}
