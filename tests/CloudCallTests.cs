using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Requests;
using FenneLor.Cloud.Send;
using renrolix.Cloud;
using renrolix.Cloud.NoRefactor;
using Xunit;

namespace renrolix.Tests
{
    public class CloudCallTests : DeviceTest
    {
        const long Dacha = 12345, Flat = 67890;
        readonly int session;

        public CloudCallTests()
        {
            session = SignIn("ivanov", "qwerty");
        }

        static bool[] Numbers(params int[] numbers)
        {
            return Enumerable.Range(1, 16).Select(numbers.Contains).ToArray();
        }

        [Fact]
        public void State_WithOccupancyCheck_FreeAndBusy_AndWithout()
        {
            var state = new ObjectStateReceive().UnPack(new GetState().RunAsync(session, Dacha, true).Result);
            var busy = new GetState().RunAsync(session, Flat, true).Result;
            var flat = new ObjectStateReceive().UnPack(new GetState().RunAsync(session, Flat, false).Result);

            Assert.Equal(new[] { "Входная дверь", "Окно кухни", "Ворота гаража" }, state.Loops.Select(l => l.Name));
            Assert.Equal((byte)2, state.Loops[2].PartCode);
            Assert.Equal(new[] { "Сирена", "Свет" }, state.Outs.Select(o => o.Name));
            Assert.Equal(new[] { "Дом", "Гараж", "Баня" }, state.Parts.Select(p => p.Name));
            Assert.Equal(0, state.Parts[2].HasFlag);
            Assert.Equal("Перемычка 1", state.Pins.Single().Name);
            Assert.Equal((21.5f, (byte)0, (byte)1), (state.Temperature, state.FailTfOP, state.FailEth));
            Assert.Equal(("JALNOVEX-8", "2.4.1", 55.7522f, 37.6156f), (state.Device, state.Firmware, state.Latitude, state.Longitude));
            Assert.Equal("Московская обл., д. Ивановка, 12", state.Address);
            Assert.Equal(new List<byte> { 0 }, busy);
            Assert.Equal(("JALNOVEX-4", "Квартира"), (flat.Device, flat.Parts.Single().Name));
            WaitUntil(() => Cloud.Connections == 0, 5);
            Assert.Equal(0, Cloud.Connections);
        }

        [Fact]
        public void ArmAndDisarm_CheckTheCodeAndSetThePartitions()
        {
            var arm = new ArmDeserialize(new ArmDisOperation().RunAsync(4, Numbers(2, 3), session, Dacha, "1A2B").Result);
            arm.UnPack();
            var wrong = new ArmDeserialize(new ArmDisOperation().RunAsync(4, Numbers(1), session, Dacha, "1111").Result);
            wrong.UnPack();
            var disarm = new ArmDeserialize(new ArmDisOperation().RunAsync(5, Numbers(1, 9), session, Dacha, "1A2B").Result);
            disarm.UnPack();
            var state = new ObjectStateReceive().UnPack(new GetState().RunAsync(session, Dacha, false).Result);

            Assert.Equal((4, 0, 0, 1), (arm.Op, arm.Blocked, arm.ErrorOP, arm.AllSuccess));
            Assert.Equal((0, 1), (wrong.Blocked, wrong.ErrorOP));
            Assert.Equal(0, disarm.AllSuccess);
            Assert.Equal(Numbers(1), disarm.Res);
            Assert.Equal(new byte[] { 0, 1, 1 }, state.Parts.Select(p => p.StateId));
        }

        [Fact]
        public void Outputs_ReplyTheOutputsOn()
        {
            var outs = new OutDeserialize(new ArmDisOperation().RunAsync(6, Numbers(1), session, Dacha, "1A2B").Result);
            outs.UnPack();

            Assert.Equal((6, 0), (outs.Op, outs.Fail));
            Assert.Equal(Numbers(1), outs.Res);
        }

        [Fact]
        public void PartitionsAndLoops_ByCodeAndWithoutCode()
        {
            var byCode = new GetCloudDataByCode();
            byCode.Execute(session, Dacha).Wait();
            var withoutCode = new GetCloudDataWithoutCode(new[] { true, false, true });
            withoutCode.Execute(session, Dacha).Wait();
            var noCode = new GetCloudDataByCode();
            noCode.Execute(session, Flat).Wait();

            Assert.Equal(new byte[] { 1, 2 }, byCode.PartitionList.Select(p => p.Code));
            Assert.Equal(new[] { "Входная дверь", "Окно кухни", "Ворота гаража" }, byCode.LoopList.Select(l => l.Name));
            Assert.True(byCode.LoopList[0].Partition == 1 && byCode.LoopList[2].Type == 2 && byCode.LoopList[2].State == 1);
            Assert.Equal(new byte[] { 1, 3 }, withoutCode.PartitionList.Select(p => p.Code));
            Assert.Equal(3, withoutCode.LoopList.Count);
            Assert.Empty(noCode.PartitionList);
            Assert.Equal("Дверь", noCode.LoopList.Single().Name);
        }

        [Fact]
        public void Photos_ListOnePhotoAndTakePicture()
        {
            var list = new PhotoListOperation();
            list.RunAsync(session, Dacha).Wait();
            var photos = new PhotoListDeserializer(list.PhotoResult).UnPack();
            var jpeg = new PhotoDeserializer(new PhotoOperation().RunAsync(session, Dacha, photos[1].Date, 0).Result).UnPack();
            var take = new TakePictureOperation();

            Assert.Equal(new[] { new DateTime(2026, 12, 10, 8, 0, 0), new DateTime(2026, 12, 11, 8, 30, 0) }, photos.Select(p => p.Date));
            Assert.Equal(1, photos[0].Zone);
            Assert.Equal(3, new LoopsDeserializer(list.LoopsResult).Unpack().Count);
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "photo.jpg")), jpeg);
            Assert.Equal(TakePictureResul.Success, take.ExecuteOperation(session, Dacha, 1).Result);
            Assert.Equal(TakePictureResul.NotSupported, take.ExecuteOperation(session, Dacha, 2).Result);
            Assert.Equal(TakePictureResul.Fail, take.ExecuteOperation(session, Dacha, 9).Result);
        }

        [Fact]
        public void Push_RegistrationSwitchAndStatus()
        {
            var registered = new PushStartOperation().RunAsync(session, "token-1", "device-1").Result;
            var status = new PushStatusOperation().RunAsync(session, "token-1").Result;
            bool switched = new PushSwitchDeserializer(new PushSwitchOperation().RunAsync(session, 0, "token-1").Result).UnPack();
            var statusOff = new PushStatusOperation().RunAsync(session, "token-1").Result;
            bool unknown = new PushSwitchDeserializer(new PushSwitchOperation().RunAsync(session, 1, "token-2").Result).UnPack();

            Assert.Equal(new byte[] { 0xFE, 0x27, 1, 0xFE }, registered);
            Assert.Equal(("device-1", false), Cloud.Registrations["token-1"]);
            Assert.Equal(new byte[] { 0xFE, 0x37, 1, 0xFE }, status);
            Assert.True(switched);
            Assert.Equal(new byte[] { 0xFE, 0x37, 0, 0xFE }, statusOff);
            Assert.False(unknown);
            var named = new PushStartOperation().RunAsync(session, "token-3", "Телефон Ивана");
            Assert.True(named.Wait(10000));
            Assert.Equal(("Телефон Ивана", true), Cloud.Registrations["token-3"]);
        }

        [Fact]
        public void Push_RegistrationReplyInTwoSegments_ReadWhole()
        {
            Cloud.Dispose();
            using var push = new TcpListener(IPAddress.Loopback, 8889);
            push.Start();
            var registered = new PushStartOperation().RunAsync(session, "token-1", "device-1");
            using TcpClient client = push.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            stream.Read(new byte[100]);
            stream.Write(new byte[] { 0xFE, 0x27 });
            Thread.Sleep(200);
            stream.Write(new byte[] { 1, 0xFE });

            Assert.Equal(new byte[] { 0xFE, 0x27, 1, 0xFE }, registered.Result);
        }

        [Fact]
        public void EmailCodeBalanceUserIdAlarm()
        {
            var balance = new JalnovexBalanceDeserializer(new GetJalnovexBalanceOperation().RunAsync(session, false, "Д-17/2024").Result);
            balance.Unpack();
            var alarm = new AlarmFromCloudOperation().RunAsync(session, Dacha).Result;
            var journal = new DevJournalDesserialize(new GetDevJournalOperation().RunAsync(session, Dacha).Result);
            journal.UnPack();

            Assert.True(new EmailCodeOperation().RunAsync(session, "4821").Result);
            Assert.False(new EmailCodeOperation().RunAsync(session, "1234").Result);
            Assert.Equal("1520.40", balance.balance.BS);
            Assert.Equal(101, BitConverter.ToInt32(new UserIdOperation().RunAsync(session).Result.ToArray(), 2));
            Assert.Equal(new byte[] { 0xFE, 0x15, 1, 0xFE }, alarm);
            Assert.Equal((3, (byte)0), (journal.DeviceJournal[3].Code, journal.DeviceJournal[3].Partition));
        }

        [Fact]
        public void EconomicOrganization_ThroughCommonOperation()
        {
            var serializer = new EconomicOrganizationSerializer();
            var users = serializer.Deserialize(new CommonOperation().RunAsync(serializer.Serialize(session, Dacha)).Result.ToArray());

            Assert.Equal(new[] { "1 Иванов Иван Петрович", "2 Иванова Мария Сергеевна" }, users.Select(u => $"{u.UserNumber} {u.Surname} {u.Name} {u.Midname}"));
        }

        [Fact]
        public void Ping_KeepsTheConnectionWithoutAnswer()
        {
            var tcp = new TcpSocketClient();
            tcp.CreateSocket();
            tcp.Ping(session);
            Thread.Sleep(2500);
            tcp.PingTimer.Stop();
            tcp.SendSocket(new ObjectsListSend().CreateMsg(session));

            Assert.Equal(2, new ObjectsListReceive().UnPack(tcp.ReadSocket().Result).List.Count);
        }

        [Fact]
        public void SocketLocalTest_ReadsTheObjectsList()
        {
            var socket = new SocketLocalTest();
            socket.CreateSocket();
            socket.SendSocket(new ObjectsListSend().CreateMsg(session));

            Assert.Equal("Квартира", new ObjectsListReceive().UnPack(socket.ReadSocket().Result).List[1].Name);
        }

        [Fact]
        public void NoServer_EachCallReturnsWhatItsCodeSays()
        {
            Cloud.Dispose();
            var byCode = new GetCloudDataByCode();
            byCode.Execute(session, Dacha).Wait();
            var photos = new PhotoListOperation();
            photos.RunAsync(session, Dacha).Wait();

            Assert.Null(new GetLogin().RunAsync("ivanov", "qwerty", "device").Result);
            Assert.Null(new GetObjects().RunAsync(session).Result);
            Assert.Null(new GetState().RunAsync(session, Dacha, true).Result);
            Assert.Null(new GetDevJournalOperation().RunAsync(session, Dacha).Result);
            Assert.Null(new ArmDisOperation().RunAsync(4, Numbers(1), session, Dacha, "1A2B").Result);
            Assert.Null(new CommonOperation().RunAsync(new EconomicOrganizationSerializer().Serialize(session, Dacha)).Result);
            Assert.Null(byCode.PartitionList);
            Assert.Null(photos.PhotoResult);
            Assert.Null(new ArmDisarmCodeExistenceOperation().ExecuteOperation(session, Dacha).Result);
            Assert.Equal(TakePictureResul.Fail, new TakePictureOperation().ExecuteOperation(session, Dacha, 1).Result);
            Assert.False(new EmailCodeOperation().RunAsync(session, "4821").Result);
            Assert.Null(new PushStartOperation().RunAsync(session, "token", "device").Result);
            Assert.Null(new PushStatusOperation().RunAsync(session, "token").Result);
            Assert.Null(new UserIdOperation().RunAsync(session).Result);
            Assert.Null(new GetJalnovexBalanceOperation().RunAsync(session, false, "Д-17/2024").Result);
            Assert.Null(new AlarmFromCloudOperation().RunAsync(session, Dacha).Result);
        }
    }
}
