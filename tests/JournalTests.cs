using Android.Host;
using Xunit;

namespace renrolix.Tests
{
    public class JournalTests : DeviceTest
    {
        void OpenJournal(int objectRow)
        {
            SaveSession("ivanov", "qwerty");
            StartApp();
            WaitFor("[screen] HomeActivity");
            Device.Command("tap " + objectRow);
            WaitFor("[progress] Загрузка записей журнала...");
        }

        [Fact]
        public void Journal_OpenListTapBack()
        {
            OpenJournal(0);

            WaitFor("[list devJournalList] 2: 09.12.26 07:00:45 Авария сети 230В");
            Assert.Contains("[list devJournalList] 0: 11.12.26 08:30:00 Снятие", Lines());
            Assert.Contains("[list devJournalList] 1: 10.12.26 23:05:12 Тревога", Lines());
            Device.Command("tap 1");
            Assert.Contains("[dialog] Тревога | Время: 10.12.2026 23:05:12 / Раздел: 2 / Зона: 3 | Закрыть", Lines());
            Device.Command("press Закрыть");
            Device.Command("back");
            WaitUntil(() => Device.Top?.GetType().Name == "HomeActivity");

            Device.Command("tap 0");
            WaitFor("[screen] DevJournalActivity");
            Device.Command("click back");
            WaitUntil(() => Device.Top?.GetType().Name == "HomeActivity");
            Assert.Equal("HomeActivity", Device.Top.GetType().Name);
        }

        [Fact]
        public void Journal_UserNameForCodes11To14_TimeOnlyForPartition0()
        {
            OpenJournal(0);
            WaitFor("[list devJournalList] 0: 11.12.26 08:30:00 Снятие");

            WaitUntil(() =>
            {
                Device.Command("tap 0");
                Device.Command("press Закрыть");
                return Lines()[^1].Contains("Пользователь:");
            });
            Device.Command("tap 2");

            Assert.Contains("[dialog] Снятие | Время: 11.12.2026 08:30:00 / Раздел: 1 / Пользователь: Иванова Мария Сергеевна | Закрыть", Lines());
            Assert.Contains("[dialog] Авария сети 230В | Время: 09.12.2026 07:00:45 | Закрыть", Lines());
        }

        [Fact]
        public void Journal_Empty_ShowsNoRecords()
        {
            OpenJournal(1);

            WaitFor("[list devJournalList] 0: Нет записей");
        }

        [Fact]
        public void Journal_ServerDown_AlertsThenHome()
        {
            SaveSession("ivanov", "qwerty");
            StartApp();
            WaitFor("[screen] HomeActivity");
            Cloud.Dispose();

            Device.Command("tap 0");
            WaitFor("[dialog] Внимание | Не удалось подключиться к серверу | Закрыть");
            Device.Command("press Закрыть");
            WaitUntil(() => Device.Top?.GetType().Name == "HomeActivity");
            Assert.Equal("HomeActivity", Device.Top.GetType().Name);
        }
    }
}
