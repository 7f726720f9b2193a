using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Requests;
using FenneLor.DataBase;
using FenneLor.DataBase.Models;
using renrolix;
using System;

namespace FenneLor
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    class MainActivity : AppBarActivity
    {
        EditText login;
        EditText password;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);
            login = FindViewById<EditText>(Resource.Id.login);
            password = FindViewById<EditText>(Resource.Id.password);
            FindViewById<Button>(Resource.Id.signIn).Click += (sender, e) => SignIn();
        }

        private async void SignIn()
        {
            string device = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            GetLogin auth = new GetLogin();
            var msg = await auth.RunAsync(login.Text ?? "", password.Text ?? "", device);
            if (msg == null)
            {
                ShowAlert("Не удалось подключиться к серверу");
                return;
            }

            LoginReceive lg = new LoginReceive(msg);
            lg.UnPack();

            if (lg.Session == null) //если неверный логин или пароль, или аккаунт заблокирован
            {
                ShowAlert("Неправильный логин или пароль");
                return;
            }

            UserData user = new UserData();
            user.Username = login.Text;
            user.Password = password.Text;
            user.Session = Convert.ToInt32(lg.Session);
            DB<UserData> udb = new DB<UserData>();
            udb.Write(user, this);

            StartActivity(new Intent(this, typeof(StartActivity)));
            Finish();
        }

        void ShowAlert(string text)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Внимание");
            alert.SetCancelable(false);
            alert.SetMessage(text);
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                alert.Dispose();
            });
            alert.Create();
            alert.Show();
        }
    }
}
