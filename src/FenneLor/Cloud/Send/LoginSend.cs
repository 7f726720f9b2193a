using FenneLor.Cloud.States;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace FenneLor.Cloud.Send
{
    class LoginSend:ASend

    {
        public LoginSend()
        {
            
            OP = (byte)OPStates._Authorization;
        }

        public List<byte> CreateMsg(string Name, string Password, string DeviceId)
        {
            List<byte> Msg = new List<byte>();

            Msg.Add(START_END_FRAME);
            Msg.Add(USER);
            Msg.Add(OP);

            byte[] name = Encoding.UTF8.GetBytes(Name);
            Msg.Add(Convert.ToByte(name.Count()));
            Msg.AddRange(name);

            byte[] password = Encoding.UTF8.GetBytes(Password);
            Msg.Add(Convert.ToByte(password.Count()));
            Msg.AddRange(password);

            byte[] deviceId = Encoding.UTF8.GetBytes(DeviceId);
            Msg.Add(Convert.ToByte(deviceId.Count()));
            Msg.AddRange(deviceId);
            Msg.Add(START_END_FRAME);

            return Msg;
        }
    }
}
