using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Send;
using FenneLor.Cloud.States;
using System.Collections.Generic;
using System;

namespace FenneLor.Cloud
{
    class PingSerialize
    {
        const byte _StartEnd = 0xFE;
        const byte _User = 2;
        const byte _Op = (byte)OPStates._Ping;

        List<byte> Msg;

        public PingSerialize(int session)
        {
            Msg = new List<byte>();
            Msg.Add(_StartEnd);
            Msg.Add(_User);
            Msg.AddRange(BitConverter.GetBytes(session));
            Msg.Add(_Op);
            Msg.Add(_StartEnd);
        }

        public List<byte> Pack()
        {
            return Msg;
        }
    }
}
