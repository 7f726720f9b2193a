using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneLor.Cloud.NoRefactor
{
	class GetDevJournalOperation
	{
		public Task<List<byte>> RunAsync( int Session, long ObjSN)
		{

			return Task.Run(async () =>
			{
				try
				{
					TcpSocketClient client = new TcpSocketClient();
					client.CreateSocket();
					DevJournalSerrialize serializer = new DevJournalSerrialize(Session,ObjSN);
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
