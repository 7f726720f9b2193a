using FenneLor.Cloud.States;
using System;
using System.Collections.Generic;
using System.Text;

namespace FenneLor.Cloud.Send
{
    class StateObjectSend : ASend
    {
        public StateObjectSend()
        {
            
            OP = (byte)OPStates._State;
        }

        public List<byte> CreateMsg(int Session, long SerialNumber)
        {
            List<byte> Msg = new List<byte>();

            Msg.Add(START_END_FRAME);
            Msg.Add(USER);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(OP);
            Msg.AddRange(BitConverter.GetBytes(SerialNumber));
            Msg.Add(START_END_FRAME);
            return Msg;
        }
    }
}
