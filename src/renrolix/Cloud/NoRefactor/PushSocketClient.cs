using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace renrolix.Cloud.NoRefactor
{
    class PushSocketClient
    {
        TcpClient tcpClient;
        NetworkStream netStream;

        public PushSocketClient()
        {

        }

        public void CreateSocket()
        {
            try
            {
                tcpClient = new TcpClient();
                tcpClient.Connect(Environment.GetEnvironmentVariable("PUSH_HOST") ?? "203.0.113.59", 8889);
                netStream = tcpClient.GetStream();

            }
            catch
            {
            }
        }

        public async void SendSocket(List<byte> msg)
        {
            try
            {
                await _sender(msg.ToArray());

            }
            catch { }
        }

        public async Task<List<byte>> ReadSocket()
        {
            List<byte> lstByte = new List<byte>();
            try
            {
                lstByte = await _reader();

                netStream.Close();
                tcpClient.Close();
            }
            catch
            {
                lstByte = null;
            }

            return lstByte;
        }

        private Task _sender(byte[] data)
        {
            return Task.Run(() =>
            {
                netStream.Write(data, 0, data.Length);
                return;
            });
        }

        private Task<List<byte>> _reader()
        {
            return Task.Run(() =>
            {
                try
                {
                    List<byte> ReadByteList = new List<byte>();
                    Byte[] data = new Byte[2048];
                    do
                    {
                        Int32 Count = netStream.Read(data, 0, data.Length);
                        if (Count == 0)
                            break;

                        for (int i = 0; i < Count; i++)
                        {
                            ReadByteList.Add(data[i]);
                        }
                    } while (netStream.DataAvailable == true || ReadByteList.Count < 2 || ReadByteList[ReadByteList.Count - 1] != FrameConstants.StartEnd); //до конца кадра

                    return ReadByteList;
                }
                catch { return null; }
            });
        }

    }
}
