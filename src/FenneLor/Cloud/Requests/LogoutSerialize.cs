using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Send;
using FenneLor.Cloud.States;
using System.Collections.Generic;
using System;

namespace FenneLor.Cloud.Requests
{
    class LogoutSerialize
    {
        const byte _StartEnd = 0xFE;
        const byte _User = 2;
        const byte _Op = (byte)OPStates._LogOut;

        List<byte> Msg;

        public LogoutSerialize(int session)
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
