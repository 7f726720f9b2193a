using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneLor.Cloud.NoRefactor
{
	class PartsJournalCheckOperation
	{
		public List<byte> result;

		public Task<List<byte>> RunAsync(int Session, long SN)
		{

			return Task.Run(async () =>
			{
				try
				{
					TcpSocketClient client = new TcpSocketClient();
					client.CreateSocket();
					PartsJournalSerialize serializer = new PartsJournalSerialize(Session, SN);
					client.SendSocket(serializer.Pack());
					return await client.ReadSocket();

				}
				catch
				{
					return null;
				}
			});
		}
	}
}
