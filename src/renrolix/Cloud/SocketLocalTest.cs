using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Timers;

namespace renrolix.Cloud
{
    class SocketLocalTest
    {
        private TcpClient tcpClient;
        private NetworkStream netStream;
        public System.Timers.Timer PingTimer;

        public void CreateSocket()
        {
            try
            {
                tcpClient = new TcpClient();
                tcpClient.ConnectAsync(Environment.GetEnvironmentVariable("CLOUD_HOST") ?? "192.168.0.237", 8888).Wait(90 * 1000);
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
            catch
            {
            }
        }

        public async Task<List<byte>> ReadSocket()
        {
            try
            {
                var res = await _reader();
                if (res == null)
                {
                    return null;
                }
                return CheckFrame(res);

            }
            catch
            {
                return null;
            }
        }

        List<byte> CheckFrame(List<byte> toCheck)
        {
            for (int i = 1; i < toCheck.Count - 1; i++)
            {
                if (toCheck[i] == 0xFE && toCheck[i + 1] == 0x45)
                    toCheck.RemoveAt(i + 1);
            }

            return toCheck;
        }

        Task _sender(byte[] data)
        {
            return Task.Run(() => { netStream.Write(data, 0, data.Length); });
        }
        Task<List<byte>> _reader()
        {
            return Task.Run(() =>
            {
                try
                {
                    List<byte> List_Data = new List<byte>();
                    byte[] bytes = new byte[20000];
                    do
                    {
                        netStream.ReadTimeout = 90 * 1000;
                        int i = netStream.Read(bytes, 0, bytes.Length);
                        for (int j = 0; j < i; j++)
                        {
                            List_Data.Add(bytes[j]);
                        }
                        Task.Delay(1000).Wait();
                    } while (netStream.DataAvailable);
                    return List_Data;
                }
                catch
                {
                    return null;
                }
            });
        }

        public void Ping(int session)
        {
            PingTimer = new System.Timers.Timer();
            PingTimer.Interval = 2000;
            PingTimer.AutoReset = true;
            PingTimer.Start();
            PingTimer.Elapsed += (obj, e) => Ping_Elapsed(obj, e, session);
        }
        private void Ping_Elapsed(object sender, ElapsedEventArgs e, int session)
        {
            var msg = new PingSerialize(session);
            SendSocket(msg.Pack());
        }
    }
}
