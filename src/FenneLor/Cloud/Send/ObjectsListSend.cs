using FenneLor.Cloud.States;
using System;
using System.Collections.Generic;
using System.Text;

namespace FenneLor.Cloud.Send
{
    class ObjectsListSend : ASend
    {
        public ObjectsListSend()
        {
            
            OP = (byte)OPStates._ObjectsList;
        }

        public List<byte> CreateMsg(int Session)
        {
            List<byte> Msg = new List<byte>();

            Msg.Add(START_END_FRAME);
            Msg.Add(USER);
            Msg.AddRange(BitConverter.GetBytes(Session));
            Msg.Add(OP);
            Msg.Add(START_END_FRAME);

            return Msg;
        }
    }
}
