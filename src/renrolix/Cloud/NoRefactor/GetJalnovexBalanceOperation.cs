using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using System.Text;

namespace renrolix.Cloud.NoRefactor
{
    class GetJalnovexBalanceOperation
    {
        public Task<List<byte>> RunAsync(int session, bool isTest, string contract)
            => Task.Run(async () =>
            {
                try
                {
                    var tcp = new FenneLor.Cloud.TcpSocketClient();
                    tcp.CreateSocket();

                    var serializer = new JalnovexBalanceSerializer(session, isTest, contract);
                    tcp.SendSocket(serializer.Pack());
                    return await tcp.ReadSocket();
                }
                catch
                {
                }
                return null;
            });
    }

    class JalnovexBalance
    {
        public string BS { get; set; }
    }

    class JalnovexBalanceSerializer
    {
        byte _startEnd = 0xFE;
        byte _user = 0x02;
        static byte _operation = 0x2D;
        int _session;
        byte _test;
        string _contract;

        public JalnovexBalanceSerializer(int session, bool isTest, string contract)
        {
            this._session = session;
            this._test = isTest ? (byte)0x01 : (byte)0x00;
            this._contract = contract;
        }

        public List<byte> Pack()
        {
            var package = new List<byte>();

            package.AddRange(new byte[] { _startEnd, _user });
            package.AddRange(BitConverter.GetBytes(_session));
            package.AddRange(new byte[] { _operation, _test });
            if (!String.IsNullOrEmpty(_contract))
            {
                var contractBytes = Encoding.UTF8.GetBytes(_contract);
                package.Add(Convert.ToByte(contractBytes.Length));
                package.AddRange(contractBytes);
            }
            else
                package.Add(0x00);
            package.Add(_startEnd);

            return package;
        }
    }

    class JalnovexBalanceDeserializer
    {
        public JalnovexBalance balance;
        List<byte> _data;

        public JalnovexBalanceDeserializer(List<byte> data)
        {
            this._data = data;
        }

        public void Unpack()
        {
            balance = new JalnovexBalance();
            try
            {
                var index = Array.LastIndexOf(_data.ToArray(), FrameConstants.StartEnd);
                if (index != 0 && index != -1)
                {
                    if (_data[0] == FrameConstants.StartEnd)
                    {
                        var temp = _data.Take(index + 1).ToArray();
                        var package = temp.Skip(1).Take(temp.Length - 2).ToArray();
                        if (package.Length != 0)
                        {
                            if (package[0] == 0x2D)
                            {
                                if (package[1] == 0x01)        //Result
                                {
                                    var len = package[2];
                                    if (len > 0)
                                        balance.BS = Encoding.UTF8.GetString(package.Skip(3).Take(len).ToArray());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
