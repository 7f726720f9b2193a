using System.Linq;
using Android.Host;
using Android.Widget;
using renrolix.Cloud.NoRefactor;
using renrolix.Helpers;
using Xunit;

namespace renrolix.Tests
{
    public class CodeHelperTests : DeviceTest
    {
        const long Dacha = 12345, Flat = 67890;
        readonly CodeHelper helper = new CodeHelper();

        public CodeHelperTests()
        {
            StartApp();
            WaitFor("[screen] MainActivity");
        }

        void ShowDialog(byte op)
        {
            Device.Run(() => helper.ShowCodeAlertDialog(Device.Top, new EditText(Device.Top), op));
        }

        [Fact]
        public void Code_DialogCheckExistenceAndPermission()
        {
            int session = SignIn("ivanov", "qwerty");

            ShowDialog(4);
            Assert.Equal("[dialog] Код на постановку | [] [x] Сохранить код | Ok | Отмена", Lines()[^1]);
            Assert.True(helper.CheckCodeOnDevice("1A2B"));
            Assert.Equal("1A2B", helper.ArmDisarmCodeExistenceCheck(session, Dacha).Result);
            Assert.Null(helper.ArmDisarmCodeExistenceCheck(session, Flat).Result);

            var (result, zones) = helper.ExecuteArmDisarmCodeOperation(session, Dacha).Result;

            Assert.Equal(ArmDisarmCodePermissionResult.Granted, result);
            Assert.Equal(new[] { true, true, false, false }, zones.Take(4));
            Assert.True(UIHelper.GetBoolSharedPreferences("useCode", false));
        }

        [Fact]
        public void Code_DisarmDialog_CheckBoxFromUseCode_SavedAsItSays()
        {
            int session = SignIn("ivanov", "qwerty");
            UIHelper.SetBoolSharedPreferences("useCode", false);

            ShowDialog(5);
            Assert.Equal("[dialog] Код на снятие | [] [ ] Сохранить код | Ok | Отмена", Lines()[^1]);
            helper.CheckCodeOnDevice("1A2B");
            helper.ExecuteArmDisarmCodeOperation(session, Dacha).Wait();

            Assert.False(UIHelper.GetBoolSharedPreferences("useCode", true));
        }

        [Theory]
        [InlineData("", "Необходимо указать код!")]
        [InlineData("1A 2B", "Пароль не должен содержать пробелов!")]
        [InlineData("1G2B", "Недопустимое значение в коде")]
        [InlineData("1A", "Длина ключа должна быть от 3 до 8 символов")]
        [InlineData("1A2B3C4D5", "Длина ключа должна быть от 3 до 8 символов")]
        [InlineData("0000", "Ключ не должен состоять только из нулей")]
        public void Code_CheckOnDevice_AlertsEachRule(string code, string alert)
        {
            ShowDialog(4);

            bool valid = true;
            Device.Run(() => valid = helper.CheckCodeOnDevice(code));

            Assert.False(valid);
            Assert.Equal("[dialog] Ошибка | " + alert + " | ОК", Lines()[^1]);
        }

        [Fact]
        public void Code_Permission_CodeErrorBlockedNetworkError()
        {
            int session = SignIn("ivanov", "qwerty");
            helper.CheckCodeOnDevice("FFF");

            Assert.Equal(ArmDisarmCodePermissionResult.CodeError, helper.ExecuteArmDisarmCodeOperation(session, Dacha).Result.result);
            Assert.Equal(ArmDisarmCodePermissionResult.Blocked, helper.ExecuteArmDisarmCodeOperation(session, Flat).Result.result);
            Cloud.Dispose();
            Assert.Equal(ArmDisarmCodePermissionResult.NetworkError, helper.ExecuteArmDisarmCodeOperation(session, Dacha).Result.result);
        }
    }
}
