using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Send;
using FenneLor.Cloud.States;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneLor.Cloud.Requests
{
    class GetState
    {
        public Task<List<byte>> RunAsync(int session, long objectSN, bool ConnectDevice)
        {
            return Task.Run<List<byte>>(async () =>
            {
                List<byte> res = new List<byte>();
                //создал сокет
                TcpSocketClient tcp = new TcpSocketClient();
                try
                {
                    tcp.CreateSocket();
                    if (ConnectDevice)
                    {
                        //запустил пинг
                        tcp.Ping(session);
                        //отправил запрос
                        OccReqConstSerialize ocSer = new OccReqConstSerialize((byte)OPStates._Occupied, session, objectSN);
                        tcp.SendSocket(ocSer.Pack());
                        //жду ответ
                        res = await tcp.ReadSocket().ConfigureAwait(false);
                        //десериализовал
                        var ocDes = new OccReqConstDeserialize(res);
                        ocDes.UnPack();
                        // проверил занятость
                        if (ocDes.Occupied == (byte)OccproType._Free) //Если свободно
                        {
                            StateObjectSend state = new StateObjectSend();
                            tcp.SendSocket(state.CreateMsg(session, objectSN));
                            res = await tcp.ReadSocket().ConfigureAwait(false);
                            //Если занято
                        }
                        else if (ocDes.Occupied == (byte)OccproType._Busy)
                        {
                            res = new List<byte>();
                            res.Add(0);
                        }
                        else
                        {
                            res = null;
                        }
                        return res;
                    }
                    else
                    {
                        StateObjectSend state = new StateObjectSend();
                        tcp.SendSocket(state.CreateMsg(session, objectSN));
                        res = await tcp.ReadSocket().ConfigureAwait(false);
                        return res;
                    }
                }
                catch
                {
                    return null;
                }
                finally
                {
                    tcp.Close();
                }
            });
        }
    }

    class OccReqConstSerialize
    {
        const byte _StartEnd = 0xFE;
        const byte _User = 2;
        byte Op;
        int Session;
        long SerialNumber;

        List<byte> Msg;

        public OccReqConstSerialize(byte Op, int Session, long SerialNumber)
        {
            this.Op = Op;
            this.Session = Session;
            this.SerialNumber = SerialNumber;
        }

        public List<byte> Pack()
        {
            Msg = new List<byte>();
            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(Op);
            Msg.AddRange(BitConverter.GetBytes(SerialNumber));
            Msg.Add(_StartEnd);
            return Msg;
        }
    }

    class OccReqConstDeserialize
    {
        public byte Op;
        public byte? Occupied;

        List<byte> Msg;
        public OccReqConstDeserialize(List<byte> Msg)
        {
            this.Msg = Msg;
        }

        public void UnPack()
        {
            Msg.RemoveAt(0);
            Msg.RemoveAt(Msg.Count - 1);
            Op = Msg[0];
            Msg.RemoveAt(0);
            Occupied = Msg[0];
            Msg.RemoveAt(0);
        }
    }
}
