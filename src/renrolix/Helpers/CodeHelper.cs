using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using renrolix.Cloud.NoRefactor;
using FenneLor.DataBase;

namespace renrolix.Helpers
{
    public class CodeHelper
    {
        Context contentContext;
        private CheckBox saveCodeCheckBox;
        private string code;
        private byte operationCode;

        public async Task<string> ArmDisarmCodeExistenceCheck(int session, long serialnumber)
        {
            var op = new ArmDisarmCodeExistenceOperation();
            return await op.ExecuteOperation(session, serialnumber);
        }

        public Android.App.AlertDialog ShowCodeAlertDialog(Context context, EditText input, byte op, bool showCheckBox = true)
        {
            this.operationCode = op;
            contentContext = context;
            string str = operationCode == 4 ? "постановку" : "снятие";
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this.contentContext);
            builder.SetTitle("Код на " + str);
            builder.SetCancelable(false);
            LinearLayout linearLayout = new LinearLayout(context);
            linearLayout.Orientation = Orientation.Vertical;
            input.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            input.RequestFocus();
            linearLayout.AddView(input);
            if (showCheckBox)
            {
                var activity = (Android.App.Activity)context;
                saveCodeCheckBox = new CheckBox(context);
                saveCodeCheckBox.ButtonTintList = ColorStateList.ValueOf(UIHelper.GetPrimaryColor(activity));
                saveCodeCheckBox.Checked = UIHelper.GetBoolSharedPreferences("useCode", true);
                saveCodeCheckBox.Text = "Сохранить код";
                linearLayout.AddView(saveCodeCheckBox);
            }
            builder.SetView(linearLayout);
            UIHelper.ShowKeyboard(this.contentContext);
            builder.SetPositiveButton("Ok", (EventHandler<Android.Content.DialogClickEventArgs>)null);
            builder.SetNegativeButton("Отмена", (EventHandler<Android.Content.DialogClickEventArgs>)null);
            Android.App.AlertDialog alertDialog = builder.Create();
            alertDialog.Show();
            return alertDialog;
        }

        private void ShowAlert(string message, string title = "Ошибка")
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(contentContext);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetCancelable(false);
            alert.SetPositiveButton("ОК", delegate (object senderAlert, DialogClickEventArgs args)
            {
                alert.Dispose();
            });
            Android.App.AlertDialog dialog = alert.Create();
            dialog.Show();
        }

        private bool CodeIsNullOrEmpty()
        {
            if (string.IsNullOrEmpty(code))
            {
                ShowAlert("Необходимо указать код!");
                return true;
            }
            return false;
        }

        private bool IsSpaceFree()
        {
            if (code.Contains(" "))
            {
                ShowAlert("Пароль не должен содержать пробелов!");
                return false;
            }
            return true;
        }

        private bool IsValidString()
        {
            bool flag = true;
            foreach (char c in code)
            {
                if (!Uri.IsHexDigit(c))
                    flag = false;
            }
            if (!flag)
            {
                ShowAlert("Недопустимое значение в коде");
                return false;
            }
            int length = code.Length;
            if (length < 3 || length > 8)
            {
                ShowAlert("Длина ключа должна быть от 3 до 8 символов");
                return false;
            }
            if (string.IsNullOrWhiteSpace(code.Trim('0')))
            {
                ShowAlert("Ключ не должен состоять только из нулей");
                return false;
            }
            return true;
        }

        public bool CheckCodeOnDevice(string data)
        {
            code = data;
            if (CodeIsNullOrEmpty())
            {
                return false;
            }
            if (!IsSpaceFree())
            {
                return false;
            }
            if (!IsValidString())
            {
                return false;
            }
            return true;
        }

        public async Task<(ArmDisarmCodePermissionResult result, System.Collections.Generic.List<bool> zones)> ExecuteArmDisarmCodeOperation(int session, long serialnumber)
        {
            var save = saveCodeCheckBox == null || saveCodeCheckBox.Checked;
            UIHelper.SetBoolSharedPreferences("useCode", save);
            
            var data = new ArmDisarmCodeData(session, serialnumber, code, operationCode == 4, save);
            var operation = new ArmDisarmCodePermissionOperation();
            return await operation.Execute(data);
        }
    }
}
