using System;
using System.IO;
using System.Linq;
using Android.Host;
using Xunit;

namespace renrolix.Tests
{
    public class PushTests : DeviceTest
    {
        static readonly string Samples = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/Launcher/push/");

        static string Event(string name, string @event, string partition, string zone)
        {
            return "{\"name\":\"" + name + "\",\"event\":\"" + @event + "\",\"partition\":\"" + partition + "\",\"zoneStr\":\"" + zone + "\"}";
        }

        static string Message(params string[] events)
        {
            return "{\"count\":" + events.Length + ",\"objects\":[" + string.Join(",", events) + "]}";
        }

        public PushTests()
        {
            StartApp();
            WaitFor("[screen] MainActivity");
        }

        [Fact]
        public void Push_SampleFile_BecomesOneNotification()
        {
            Device.Command("push " + Samples + "one.json");

            Assert.Equal("[notification 1] Дача | Потяните для просмотра | Событие: Тревога | Раздел: 2 | Зона: 3", Lines()[^1]);
            Assert.Equal(new[] { "defaultChannel" }, Device.Notifications.Channels);
            Assert.DoesNotContain(Device.Power.WakeLocks, l => l.IsHeld);
        }

        [Theory]
        [InlineData("Авария сети 230В", "0", "0", "Событие: Авария сети 230В | Авария сети 230В")]
        [InlineData("Снятие пользователем", "1", "2", "Событие: Снятие пользователем | Раздел: 1")]
        [InlineData("Удаленное взятие", "0", "0", "Событие: Удаленное взятие")]
        public void Push_OneEvent_PartitionAndZoneLines(string @event, string partition, string zone, string lines)
        {
            Device.Push(Message(Event("Дача", @event, partition, zone)));

            Assert.Equal("[notification 1] Дача | Потяните для просмотра | " + lines, Lines()[^1]);
        }

        [Fact]
        public void Push_TwoOrThreeEvents_AllShown()
        {
            Device.Push(Message(Event("Дача", "Тревога", "0", "2"), Event("Квартира", "Взятие", "0", "1")));
            Device.Command("push " + Samples + "three.json");

            Assert.Equal("[notification 1] 2 события/й | Потяните для просмотра | Дача | Тревога. Зона: 2 | Квартира | Взятие", Lines()[^2]);
            Assert.Equal("[notification 2] 3 события/й | Потяните для просмотра | Дача | Тревога. Раздел: 2. Зона: 3 | Дача | Снятие пользователем. Раздел: 1 | Квартира | Авария сети 230В", Lines()[^1]);
        }

        [Fact]
        public void Push_MoreThanThreeEvents_ThreeShownAndTheRestCounted()
        {
            Device.Command("push " + Samples + "five.json");

            Assert.Equal("[notification 1] 5 события/й | Потяните для просмотра | Дача | Пожар. Раздел: 1. Зона: 1 | Дача | Тревога. Зона: 2 | Дача | Взятие. Раздел: 2 | +2 событий", Lines()[^1]);
        }

        [Theory]
        [InlineData(26)]
        [InlineData(23)]
        public void Push_Api23AndUp_IdsCountUpFromTheActiveNotifications(int apiLevel)
        {
            Device.ApiLevel = apiLevel;

            Device.Push(Message(Event("Дача", "Тревога", "0", "2")));
            Device.Push(Message(Event("Дача", "Тревога", "0", "2")));

            Assert.Equal(new[] { 1, 2 }, Device.Notifications.GetActiveNotifications().Select(n => n.Id).OrderBy(id => id));
            Assert.Equal(apiLevel >= 26 ? 2 : 0, Device.Notifications.Channels.Count);
            Assert.Null(Preference("notifyCount"));
        }

        [Fact]
        public void Push_BelowApi23_CountsInNotifyCount()
        {
            Device.ApiLevel = 22;

            Device.Push(Message(Event("Дача", "Тревога", "0", "2")));
            Device.Push(Message(Event("Дача", "Тревога", "0", "2")));

            Assert.StartsWith("[notification 2] ", Lines()[^1]);
            Assert.Equal("2", Preference("notifyCount"));
            Assert.Empty(Device.Notifications.Channels);
        }
    }
}
