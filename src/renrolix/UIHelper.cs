using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using Android.Views.InputMethods;

namespace renrolix
{
    public static class UIHelper
    {
        public static void SetStringSharedPreferences(string key, string value)
        {
            ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
            editor.PutString(key, value);
            editor.Apply();
        }

        public static string GetStringSharedPreferences(string key)
        {
            return PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString(key, null);
        }

        public static void SetBoolSharedPreferences(string key, bool value)
        {
            ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
            editor.PutBoolean(key, value);
            editor.Apply();
        }

        public static bool GetBoolSharedPreferences(string key, bool defValue)
        {
            return PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetBoolean(key, defValue);
        }

        public static Color GetPrimaryColor(Activity activity)
        {
            return activity.GetColor(Resource.Color.colorPrimary);
        }

        public static void ShowKeyboard(Context context)
        {
            InputMethodManager inputManager = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
            inputManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
        }
    }
}
