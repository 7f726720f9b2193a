using System.Threading;
using Android.Host;
using FenneLor.DataBase;
using FenneLor.DataBase.Models;
using Firebase.Iid;
using Xunit;

namespace renrolix.Tests
{
    public class StartTests : DeviceTest
    {
        [Fact]
        public void Start_SavedSession_SignsInAgainAndReachesHomeWithTheObjectsAndTheRegisteredToken()
        {
            SaveSession("ivanov", "qwerty");
            StartApp();

            WaitFor("[screen] HomeActivity");
            Assert.Contains("[list objectsList] 0: Дача", Lines());
            Assert.Contains("[list objectsList] 1: Квартира", Lines());
            var user = new DB<UserData>().Read(new UserData(), Device.Top);
            Assert.NotEqual(1, user.Session);
            Assert.Equal(2, new DB<ObjectList>().Read(new ObjectList(), Device.Top).List.Count);
            WaitUntil(() => Preference("JALNOVEXToken") != null && Cloud.Registrations.ContainsKey(Preference("JALNOVEXToken")));
            Assert.Equal(Preference("token"), Preference("JALNOVEXToken"));
            Assert.Equal((Device.AndroidId, true), Cloud.Registrations[Preference("token")]);
        }

        [Fact]
        public void Start_NoSavedSession_SignInThereReachesHome()
        {
            StartApp();
            WaitFor("[screen] MainActivity");

            Device.Command("type login ivanov");
            Device.Command("type password qwerty");
            Device.Command("click signIn");

            WaitFor("[screen] HomeActivity");
            Assert.Equal("ivanov", new DB<UserData>().Read(new UserData(), Device.Top).Username);
        }

        [Fact]
        public void SignIn_WrongPassword_AlertsAndStays()
        {
            StartApp();
            WaitFor("[screen] MainActivity");

            Device.Command("type login ivanov");
            Device.Command("type password wrong");
            Device.Command("click signIn");

            WaitFor("[dialog] Внимание | Неправильный логин или пароль | Ok");
            Device.Command("press Ok");
            Assert.Equal("MainActivity", Device.Top.GetType().Name);
            Assert.Null(Preference("user-data"));
        }

        [Theory]
        [InlineData("ivanov", "wrong")]
        [InlineData("petrov", "123456")]
        public void Start_WrongPasswordOrBlocked_AlertsThenMainActivity(string login, string password)
        {
            SaveSession(login, password);
            StartApp();

            WaitFor("[dialog] Внимание | Неправильный логин или пароль | Ok");
            Device.Command("press Ok");
            WaitFor("[screen] MainActivity");
        }

        [Fact]
        public void Start_NoNetwork_Alerts()
        {
            SaveSession("ivanov", "qwerty");
            Device.NetworkOn = false;
            StartApp();

            WaitFor("[dialog] Внимание | Для работы приложения необходимо подключение к интернету | Закрыть");
            Device.Command("press Закрыть");
            WaitFor("[closed]");
        }

        [Fact]
        public void Start_ServerDown_Alerts()
        {
            Cloud.Dispose();
            SaveSession("ivanov", "qwerty");
            StartApp();

            WaitFor("[dialog] Внимание | Не удалось подключиться к серверу | Закрыть");
        }

        [Fact]
        public void TokenRefresh_SavesTokenAndDeviceId()
        {
            StartApp();

            string token = FirebaseInstanceId.Instance.GetToken("104857600000", "FCM");

            Assert.Equal(token, Preference("token"));
            Assert.Equal(Device.AndroidId, Preference("deviceId"));
        }

        [Fact]
        public void Background_TwoSecondsAfterTheLastPause_UntilResume()
        {
            StartApp();
            WaitFor("[screen] MainActivity");

            Device.Command("home");
            Assert.False(JALNOVEXApplication.IsBackground);
            Thread.Sleep(2600);
            Assert.True(JALNOVEXApplication.IsBackground);

            Device.Command("open");
            Assert.False(JALNOVEXApplication.IsBackground);
        }
    }
}
