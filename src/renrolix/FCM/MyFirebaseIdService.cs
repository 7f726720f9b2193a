using Android.App;
using Android.Util;
using Firebase.Iid;
using System.Text;
using Android.Preferences;
using Android.Content;
using Android.Widget;
using Android.Provider;

namespace renrolix.FCM
{
    [Service(Exported = true), IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    class MyFirebaseIdService : FirebaseInstanceIdService
    {
        const string TAG = "MeltafenFirebaseIIDService";
        ISharedPreferences sPref;

        public override void OnTokenRefresh()
        {
            var refreshedToken = Firebase.Iid.FirebaseInstanceId.Instance.Token;

            // Save token
            SaveData("token", refreshedToken);
            SaveData("deviceId", Settings.Secure.GetString(ContentResolver, Settings.Secure.AndroidId));
        }

        void SaveData(string name, string param)
        {
            sPref = PreferenceManager.GetDefaultSharedPreferences(this);
            ISharedPreferencesEditor ed = sPref.Edit();
            ed.PutString(name, param);
            ed.Apply();
        }
    }
}
