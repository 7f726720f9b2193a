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
                    List<byte> Result = new List<byte>();
					TcpSocketClient client = new TcpSocketClient();
					client.CreateSocket();
					PartsJournalSerialize serializer = new PartsJournalSerialize(Session, SN);
					client.SendSocket(serializer.Pack());
					List<byte> res = await client.ReadSocket();
						Result = res;
					return Result;

				}
				catch
				{
					return null;
				}
			});
		}
	}
}
