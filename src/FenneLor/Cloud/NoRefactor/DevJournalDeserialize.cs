using FenneLor.Cloud.NoRefactor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace FenneLor.Cloud.NoRefactor
{
	class DeviceEvent
	{
		public ushort Code;
		public ushort Zone;
		public byte Qualif;
		public byte Partition;
		public string Data;
	};
	class DevJournalDesserialize
	{
		public List<DeviceEvent> DeviceJournal;
		List<byte> Msg;
		public DevJournalDesserialize(List<byte> Msg)
		{
			this.Msg = Msg;

		}

		public void UnPack()
		{
			try
			{
				DeviceJournal = new List<DeviceEvent>();
				Msg.RemoveAt(0);
				Msg.RemoveAt(Msg.Count - 1);
				Msg.RemoveAt(0);
				Int16 msgsize = System.BitConverter.ToInt16(Msg.Take(2).ToArray(), 0);
				Msg.RemoveRange(0, 2);
				for (Int16 i = 0; i < msgsize; i++)
				{
					DeviceEvent Event = new DeviceEvent();
					Event.Code = System.BitConverter.ToUInt16(Msg.Take(2).ToArray(), 0);
					Msg.RemoveRange(0, 2);
					Event.Qualif = Msg[0];
					Msg.RemoveAt(0);
					byte EventDataLen = Msg[0];
					Msg.RemoveAt(0);
					Event.Data = System.Text.Encoding.UTF8.GetString(Msg.Take(EventDataLen).ToArray());
					Msg.RemoveRange(0, EventDataLen);
					Event.Partition = Msg[0];
					Msg.RemoveAt(0);
					Event.Zone = System.BitConverter.ToUInt16(Msg.Take(2).ToArray(), 0);
					Msg.RemoveRange(0, 2);
					DeviceJournal.Add(Event);
				}
			}
			catch
			{

			}
		}

	}

}
