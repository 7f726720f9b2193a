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
                    List<byte> Result = new List<byte>();
					TcpSocketClient client = new TcpSocketClient();
					client.CreateSocket();
					DevJournalSerrialize serializer = new DevJournalSerrialize(Session,ObjSN);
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
