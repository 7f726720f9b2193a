// Stand-in for Android.Content, Android.Preferences, Android.Provider and Android.Net: the context, intents, the shared
// preferences kept in a JSON file a store, the device id and the network state.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Host;
using Newtonsoft.Json;

namespace Android.Content
{
    public abstract class Context
    {
        public const string ConnectivityService = "connectivity";
        public const string VibratorService = "vibrator";
        public const string PowerService = "power";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public object GetSystemService(string name)
        {
            return Device.SystemService(name);
        }

        public string GetString(int resId)
        {
            return Device.ResourceValue("String", resId);
        }

        public Android.Graphics.Color GetColor(int id)
        {
            return Android.Graphics.Color.ParseColor(Device.ResourceValue("Color", id));
        }

        public void StartActivity(Intent intent)
        {
            Device.Post(() => Device.Launch(intent));
        }
    }

    public class ContentResolver
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTask = 0x8000
    }

    public class Intent
    {
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Type Component { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out object value) ? value as string : null;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return extras.TryGetValue(name, out object value) && value is int number ? number : defaultValue;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
    }

    class SharedPreferences : ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values;

        public SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
                : new Dictionary<string, object>();
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
                return values.TryGetValue(key, out object value) ? (string)value : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (values)
                return values.TryGetValue(key, out object value) ? (bool)value : defValue;
        }

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = value;
                return this;
            }

            public void Apply()
            {
                lock (preferences.values)
                {
                    foreach (var change in changes)
                        preferences.values[change.Key] = change.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                    File.WriteAllText(preferences.file, JsonConvert.SerializeObject(preferences.values, Formatting.Indented));
                }
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class ColorStateList
    {
        public Android.Graphics.Color DefaultColor { get; private set; }

        public static ColorStateList ValueOf(Android.Graphics.Color color)
        {
            return new ColorStateList { DefaultColor = color };
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb)
        {
            this.argb = argb;
        }

        public int ToArgb()
        {
            return argb;
        }

        public static Color ParseColor(string colorString)
        {
            uint value = Convert.ToUInt32(colorString.TrimStart('#'), 16);
            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
        {
            return Device.SharedPreferences("default");
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                return name == AndroidId ? Device.AndroidId : null;
            }
        }
    }
}

namespace Android.Net
{
    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo => Device.NetworkOn ? new NetworkInfo() : null;
    }

    public class NetworkInfo
    {
        public bool IsConnected => true;
    }
}
