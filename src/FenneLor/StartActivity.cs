using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using FenneLor.Cloud;
using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Requests;
using FenneLor.Cloud.States;
using FenneLor.DataBase;
using FenneLor.DataBase.Models;
using renrolix;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace FenneLor
{
    [Activity(Label = "@string/app_name", NoHistory = true, MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.SplashActivity")]
    class StartActivity : AppBarActivity
    {

        int Session;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            UserData user = new UserData();
            DB<UserData> userDB = new DB<UserData>();
            user = userDB.Read(user, this);

            if (user.Session > 0)
                Reauthorize(user);
            else
                StartNewAct(true);
        }

        private async void Reauthorize(UserData user)
        {

            if (IsOnline() == false)
            {
                NoConnectAlert(false);
                return;
            }

            string device = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            GetLogin auth = new GetLogin();
            var msg = await auth.RunAsync(user.Username, user.Password, device);
            if (msg == null)
            {
                NoConnectAlert(true);
                return;
            }

            LoginReceive lg = new LoginReceive(msg);
            lg.UnPack();

            if (lg.WCode == (byte)LoginReceiveState._WronDataCode) //если неверный логин или пароль
            {
                WronAuthorizationData();
                return;
            }

            if (lg.Blocked == (byte)LoginReceiveState._Blocked) //если аккаунт заблокирован
            {
                WronAuthorizationData();
                return;
            }

            if (lg.Session == null) //если не получил сессии
            {
                StartNewAct(true);
                return;
            }

            UIHelper.SetStringSharedPreferences("UserName", user.Username);

            user.Session = Convert.ToInt32(lg.Session);
            Session = user.Session;
            DB<UserData> udb = new DB<UserData>();
            udb.Write(user, this);
            UpdateObjectsList(user.Session);
        }

        private async void UpdateObjectsList(int session)
        {
            if (IsOnline() == false)
            {
                NoConnectAlert(false);
                return;
            }

            GetObjects getObjects = new GetObjects();
            var msg = await getObjects.RunAsync(session);

            if (msg == null)
            {
                StartNewAct(true);
                return;
            }

            string device = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            var objList = new ObjectsListReceive().UnPack(msg);
            var objDB = new DB<ObjectList>();
            objDB.Write(objList, this);

            Task.Run(() =>
            {
                var pushService = Firebase.Iid.FirebaseInstanceId.Instance;

                pushService.DeleteInstanceId();
                string fcmToken = pushService.GetToken(GetString(Resource.String.fcm_sender_id), "FCM");

                UIHelper.SetStringSharedPreferences("JALNOVEXToken", fcmToken);

                renrolix.Cloud.NoRefactor.PushStartOperation push = new renrolix.Cloud.NoRefactor.PushStartOperation();

                push.RunAsync(Session, fcmToken, device);
            });

            StartNewAct(false);
        }

        private async void StartNewAct(bool main)
        {
            if (main)
            {
                StartActivity(new Intent(this, typeof(NewFeaturesActivity)).PutExtra("ActivityToStart", (int)StartActivityResult.MainActivity));
                return;
            }

            if (UIHelper.GetBoolSharedPreferences("CodeEnabled", false))
            {
                StartActivity(new Intent(this, typeof(NewFeaturesActivity)).PutExtra("ActivityToStart", (int)StartActivityResult.LoginPasscodeActivity));//После авторизации
                Finish();
                return;
            }

            if (!IsOnline())
            {
                NoConnectAlert(false);
                return;
            }

            string jData = UIHelper.GetStringSharedPreferences("user-data");
            if (string.IsNullOrEmpty(jData))
                return;

            UserData user = JsonConvert.DeserializeObject<UserData>(jData);

            string device = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            GetLogin auth = new GetLogin();
            var msg = await auth.RunAsync(user.Username, user.Password, device);
            if (msg == null)
            {
                NoConnectAlert(true);
                return;
            }

            LoginReceive lg = new LoginReceive(msg);
            lg.UnPack();

            if (lg.Session == null) //если не получил сессии
            {
                WronAuthorizationData();
                return;
            }

            StartActivity(new Intent(this, typeof(NewFeaturesActivity)).PutExtra("ActivityToStart", (int)StartActivityResult.HomeActivity));
            Finish();
        }

        void WronAuthorizationData()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Внимание");
            alert.SetCancelable(false);
            alert.SetMessage("Неправильный логин или пароль");
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                alert.Dispose();
                StartActivity(new Intent(this, typeof(MainActivity)));
                Finish();
            });
            alert.Create();
            alert.Show();
        }

        bool IsOnline()
        {
            ConnectivityManager cm = (ConnectivityManager)GetSystemService(ConnectivityService);
            Android.Net.NetworkInfo activeNetwork = cm.ActiveNetworkInfo;
            return activeNetwork != null && activeNetwork.IsConnected;
        }

        void NoConnectAlert(bool isInternetOn)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Внимание");
            alert.SetCancelable(false);
            var text = isInternetOn ? "Не удалось подключиться к серверу" : "Для работы приложения необходимо подключение к интернету";
            alert.SetMessage(text);
            alert.SetPositiveButton("Закрыть", (senderAlert, args) =>
            {
                alert.Dispose();
                Finish();
            });
            alert.Create();
            alert.Show();
        }
    }
}
