using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenneLor.Cloud.Receive;
using Xunit;

namespace renrolix.Tests
{
    public class ProtocolTests
    {
        static List<byte> Frame(params byte[] payload)
        {
            return new byte[] { 0xFE }.Concat(payload).Concat(new byte[] { 0xFE }).ToList();
        }

        static byte[] Text(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return new[] { (byte)bytes.Length }.Concat(bytes).ToArray();
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void LoginReceive_AdminAndGivenRights_ReadSessionAfterRole(byte role)
        {
            var login = new LoginReceive(Frame(new byte[] { 0x01, 0, 0, role }.Concat(BitConverter.GetBytes(4698)).ToArray()));
            login.UnPack();

            Assert.Equal(role, login.Role);
            Assert.Null(login.Rights);
            Assert.Equal(4698, login.Session);
        }

        [Fact]
        public void LoginReceive_DemoRole_ReadsFiveRightsBytesBeforeSession()
        {
            var login = new LoginReceive(Frame(new byte[] { 0x01, 0, 0, 0, 0x05, 0, 0, 0, 0x80 }.Concat(BitConverter.GetBytes(77)).ToArray()));
            login.UnPack();

            Assert.True(login.Rights[0]);
            Assert.False(login.Rights[1]);
            Assert.True(login.Rights[2]);
            Assert.True(login.Rights[39]);
            Assert.Equal(77, login.Session);
        }

        [Fact]
        public void LoginReceive_WrongDataOrBlocked_GivesNoSession()
        {
            var wrong = new LoginReceive(Frame(0x01, 1));
            wrong.UnPack();
            var blocked = new LoginReceive(Frame(0x01, 0, 1));
            blocked.UnPack();

            Assert.Equal((byte)1, wrong.WCode);
            Assert.Null(wrong.Blocked);
            Assert.Null(wrong.Session);
            Assert.Equal((byte)1, blocked.Blocked);
            Assert.Null(blocked.Session);
        }

        [Fact]
        public void ObjectsListReceive_TwoObjects_OneWithoutContract()
        {
            var payload = new List<byte> { 0x02, 2, 0 };
            payload.AddRange(Encoding.UTF8.GetBytes("0000000012345"));
            payload.AddRange(Text("1001"));
            payload.AddRange(Text("Дача"));
            payload.AddRange(new byte[] { 1, 0, 0xA0, 0x01 });
            payload.AddRange(Text("Д-17/2024"));
            payload.AddRange(Encoding.UTF8.GetBytes("0000000067890"));
            payload.AddRange(Text("1002"));
            payload.AddRange(Text("Квартира"));
            payload.AddRange(new byte[] { 0, 2, 0, 0, 0 });

            var list = new ObjectsListReceive().UnPack(Frame(payload.ToArray())).List;

            Assert.Equal(2, list.Count);
            Assert.Equal(("0000000012345", "1001", "Дача", "Д-17/2024"), (list[0].ObjectSN, list[0].ObjectCode, list[0].Name, list[0].Contract));
            Assert.Equal(new[] { true, false, true, false, false, false, false, false }, list[0].VideoUseCodeSyncSource);
            Assert.True(list[0].ObjectsStates[7]);
            Assert.Equal(("0000000067890", "Квартира", (byte)2), (list[1].ObjectSN, list[1].Name, list[1].AddState));
            Assert.Null(list[1].Contract);
        }

        [Fact]
        public void ObjectStateReceive_EndsAfterFirmware_NoCoordinatesNorAddress()
        {
            var payload = new List<byte> { 48, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            payload.AddRange(Text("JALNOVEX-4"));
            payload.AddRange(Text("1.9.0"));

            var state = new ObjectStateReceive().UnPack(Frame(payload.ToArray()));

            Assert.Equal(("JALNOVEX-4", "1.9.0", -1F, -1F), (state.Device, state.Firmware, state.Latitude, state.Longitude));
            Assert.Null(state.Address);
        }
    }
}
