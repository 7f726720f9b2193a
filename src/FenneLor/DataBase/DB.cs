using Android.Content;
using Android.Preferences;
using FenneLor.DataBase.Interfaces;
using FenneLor.DataBase.Models;
using Newtonsoft.Json;

namespace FenneLor.DataBase
{
    public class DB<T> : IDB<T>
        where T : IDBModel
    {
        public void Write(T obj, Context context)
        {
            var json = JsonConvert.SerializeObject(obj);
            var key = obj.ParamName;
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(context);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutString(key, json);
            editor.Apply();
        }

        public T Read(T obj, Context context)
        {
            var key = obj.ParamName;

            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(context);
            var res = preferences.GetString(key, "");

            if (res != string.Empty)
                obj = JsonConvert.DeserializeObject<T>(res);

            return obj;
        }
    }
}
