using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Timer = System.Timers.Timer;

namespace FenneLor.Cloud
{
    class TcpSocketClient
    {

        TcpClient tcpClient;
        NetworkStream netStream;
        public Timer PingTimer;

        public void CreateSocket()
        {//подключает пользователя к серверу, создает сетевой поток
            try
            {
                tcpClient = new TcpClient();
                tcpClient.ConnectAsync(Environment.GetEnvironmentVariable("CLOUD_HOST") ?? "203.0.113.10", 8888).Wait(90000);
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
                List<byte> res = await _reader();
                if (res == null)
                    return null;
                return CheckFrame(res);
            }
            catch
            {
                return null;
            }
        }

        private List<byte> CheckFrame(List<byte> toCheck)
        {
            for (int i = 1; i < toCheck.Count - 1; i++)
            {
                if ((toCheck[i] == 0xFE) && (toCheck[i + 1] == 0x45))
                    toCheck.RemoveAt(i + 1);
            }
            return toCheck;
        }
        
        async Task _sender(byte[] data)
        {
            await Task.Run(() =>
            {
                lock (this) //пинг и запрос пишут в один поток по очереди
                    netStream.Write(data, 0, data.Length);
            });

        }
        async Task<List<byte>> _reader()
        {
            return await Task.Run<List<byte>>(() =>
            {
                try
                {
                    List<byte> received = new List<byte>();
                    byte[] buff = new Byte[20000];
                    do
                    {
                        netStream.ReadTimeout = 90000;
                        Int32 bytes = netStream.Read(buff, 0, buff.Length);
                        for (int i = 0; i < bytes; i++)
                            received.Add(buff[i]);
                        Thread.Sleep(1000);
                    } while (netStream.DataAvailable);

                    return received;
                }
                catch
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Запускает пинг поддержки сессии
        /// </summary>
        /// <param name="session"></param>
        public void Ping(int session)
        {
            PingTimer = new Timer();
            PingTimer.Interval = 2000;
            PingTimer.AutoReset = true;
            PingTimer.Start();
            PingTimer.Elapsed += (obj, e) => Ping_Elapsed(obj, e, session);
        }
        void Ping_Elapsed(object sender, System.Timers.ElapsedEventArgs e, int session)
        {
            PingSerialize ping = new PingSerialize(session);
            SendSocket(ping.Pack());
        }

        /// <summary>
        /// Останавливает пинг и закрывает соединение
        /// </summary>
        public void Close()
        {
            PingTimer?.Dispose();
            tcpClient?.Close();
        }
    }
}
