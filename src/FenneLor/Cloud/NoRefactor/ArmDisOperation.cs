using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenneLor.Cloud.NoRefactor
{
    class ArmDisOperation
    {
        public List<byte> result;
        public Task<List<byte>> RunAsync(byte op, bool[] arm, int session, long objectSN, string code)
        {

            return Task.Run(async () =>
           {
               TcpSocketClient client = new TcpSocketClient();
               try
               {
                   client.CreateSocket();
                   client.Ping(session);
                   var data = arm.Select(bit => bit ? 1 : 0).ToArray();
                   var dataString = string.Join("", data);
                   var dataBytes = GetBytes(dataString);
                   dataBytes[0] = ReverseBits(dataBytes[0]);
                   dataBytes[1] = ReverseBits(dataBytes[1]);
                   ArmDisOnOffSerialize serializer = new ArmDisOnOffSerialize(op, objectSN, dataBytes, session, code);
                   client.SendSocket(serializer.Pack());
                   return await client.ReadSocket();

               }
               catch
               {
                   return null;
               }
               finally
               {
                   client.Close();
               }
           });
        }

        public static byte[] GetBytes(string bitString)
        {
            return Enumerable.Range(0, bitString.Length / 8).
            Select(pos => System.Convert.ToByte(
                     bitString.Substring(pos * 8, 8), 2)).
            ToArray();
        }

        public static byte ReverseBits(byte inByte)
        {
            byte result = 0;
            for (byte mask = 128; mask > 0; mask >>= 1)
            {
                result >>= 1;
                byte tempbyte = (byte)(inByte & mask);
                if (tempbyte != 0)
                    result |= 128;
            }
            return (result);
        }
    }
}
