// Stand-in for the phone: the host's part of Android. It creates the app's Application and its MainLauncher activity,
// runs the activities on one main thread as Android's looper does, keeps the back stack, inflates the app's layouts,
// shows what the screen shows as one line each, and takes the user's acts (Command).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Firebase.Iid;
using Firebase.Messaging;

namespace Android.Host
{
    public static class Device
    {
        public const string AndroidId = "9774d56d682e549c";
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Looper looper = new Looper();
        static readonly List<Activity> activities = new List<Activity>();
        static readonly List<AlertDialog> dialogs = new List<AlertDialog>();
        static readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        static Dictionary<string, object> services;
        static Assembly app;
        static string dataFolder;

        public static readonly List<string> Lines = new List<string>();

        public static bool NetworkOn { get; set; } = true;

        public static int ApiLevel { get; set; } = 28;

        public static Activity Top => activities.LastOrDefault();

        public static NotificationManager Notifications => (NotificationManager)SystemService(Context.NotificationService);

        public static PowerManager Power => (PowerManager)SystemService(Context.PowerService);

        /// <summary>Starts the app as the phone does: its Application, then its MainLauncher activity.</summary>
        public static void Start(Assembly appAssembly, string deviceDataFolder)
        {
            Run(() =>
            {
                app = appAssembly;
                dataFolder = deviceDataFolder;
                activities.Clear();
                dialogs.Clear();
                preferences.Clear();
                lock (Lines)
                    Lines.Clear();
                services = new Dictionary<string, object>
                {
                    [Context.ConnectivityService] = new ConnectivityManager(),
                    [Context.PowerService] = new PowerManager(),
                    [Context.NotificationService] = new NotificationManager(),
                    [Context.VibratorService] = new Vibrator(),
                    [Context.InputMethodService] = new InputMethodManager()
                };
                FirebaseInstanceId.Instance.DeleteInstanceId();
                Type application = app.GetTypes().First(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
                Application.Context = (Application)Activator.CreateInstance(application, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                Type launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Launch(new Intent(Application.Context, launcher));
            });
        }

        /// <summary>Takes one act of the user: tap N, click ID, type ID TEXT, press TEXT, back, home, open, network off|on, push FILE.</summary>
        public static void Command(string line)
        {
            string[] words = line.Trim().Split(' ', 3);
            string argument = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1) : "";
            switch (words[0])
            {
                case "tap":
                    Run(() => Top?.Views.Values.OfType<ListView>().FirstOrDefault(l => l.Adapter != null)?.PerformItemClick(int.Parse(argument)));
                    break;
                case "click":
                    Run(() => FindView(argument)?.PerformClick());
                    break;
                case "type":
                    Run(() => { if (FindView(words[1]) is TextView text) text.Text = words.Length > 2 ? words[2] : ""; });
                    break;
                case "press":
                    Run(() => Press(argument));
                    break;
                case "back":
                    Run(() => Top?.OnBackPressed());
                    break;
                case "home":
                    Run(() => { if (Top?.Resumed == true) Top.OnPause(); });
                    break;
                case "open":
                    Run(() => { if (Top?.Resumed == false) Resume(Top); });
                    break;
                case "network":
                    NetworkOn = argument == "on";
                    break;
                case "push":
                    Push(File.ReadAllText(argument));
                    break;
                default:
                    Print("[unknown command] " + line);
                    break;
            }
        }

        /// <summary>Hands the app's FirebaseMessagingService a message whose data "Events" is the given JSON, as Firebase does.</summary>
        public static void Push(string events)
        {
            var service = (FirebaseMessagingService)CreateService(typeof(FirebaseMessagingService));
            service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["Events"] = events }));
        }

        public static void Print(string line)
        {
            lock (Lines)
                Lines.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Runs the action on the main thread and waits for it.</summary>
        public static void Run(Action action)
        {
            if (SynchronizationContext.Current == looper)
            {
                action();
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try
                {
                    action();
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
        }

        internal static void Post(Action action)
        {
            looper.Post(_ => action(), null);
        }

        internal static void Launch(Intent intent)
        {
            Activity previous = Top;
            if (previous != null && previous.Resumed)
                previous.OnPause();
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                activities.Remove(previous);
            if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
                activities.Clear();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activities.Add(activity);
            activity.OnCreate(null);
            if (!activity.IsFinishing)
                Resume(activity);
        }

        internal static void Remove(Activity activity)
        {
            if (!activities.Contains(activity))
                return;
            bool wasTop = Top == activity;
            if (activity.Resumed)
                activity.OnPause();
            activities.Remove(activity);
            if (!wasTop)
                return;
            if (Top != null)
                Resume(Top);
            else
                Print("[closed]");
        }

        static void Resume(Activity activity)
        {
            activity.OnResume();
            Print("[screen] " + activity.GetType().Name);
        }

        internal static void ShowDialog(AlertDialog dialog)
        {
            dialogs.Add(dialog);
            Print("[dialog] " + dialog.Describe());
        }

        static void Press(string text)
        {
            AlertDialog dialog = dialogs.LastOrDefault();
            int which = dialog?.Buttons.FindIndex(b => b.Text == text) ?? -1;
            if (which < 0)
                return;
            dialogs.Remove(dialog);
            dialog.Buttons[which].Handler?.Invoke(dialog, new DialogClickEventArgs(which));
        }

        static View FindView(string idName)
        {
            return Top?.Views.Values.FirstOrDefault(v => v.IdName == idName);
        }

        /// <summary>Creates the views of the layout file that the id names; each view with an android:id can be found.</summary>
        internal static void Inflate(Activity activity, int layoutId)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", ResourceName("Layout", layoutId) + ".xml");
            activity.Views.Clear();
            foreach (XElement element in XDocument.Load(file).Descendants())
            {
                string id = (string)element.Attribute(android + "id");
                if (id == null)
                    continue;
                Type type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(View);
                var view = (View)Activator.CreateInstance(type, activity);
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                activity.Views[ResourceId("Id", view.IdName)] = view;
            }
        }

        /// <summary>The value of a string or colour resource, read from the app's Resources/values.</summary>
        internal static string ResourceValue(string kind, int id)
        {
            string name = ResourceName(kind, id);
            return XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "values", kind.ToLowerInvariant() + "s.xml"))
                .Root.Elements(kind.ToLowerInvariant()).First(e => (string)e.Attribute("name") == name).Value;
        }

        static Type ResourceClass(string kind)
        {
            return app.GetTypes().First(t => t.DeclaringType?.Name == "Resource" && t.Name == kind);
        }

        static string ResourceName(string kind, int id)
        {
            return ResourceClass(kind).GetFields().First(f => (int)f.GetValue(null) == id).Name;
        }

        static int ResourceId(string kind, string name)
        {
            return (int)ResourceClass(kind).GetField(name).GetValue(null);
        }

        internal static object SystemService(string name)
        {
            return services.TryGetValue(name, out object service) ? service : null;
        }

        internal static ISharedPreferences SharedPreferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out ISharedPreferences store))
                    preferences[name] = store = new SharedPreferences(Path.Combine(dataFolder, name + ".json"));
                return store;
            }
        }

        internal static void RefreshToken()
        {
            ((FirebaseInstanceIdService)CreateService(typeof(FirebaseInstanceIdService))).OnTokenRefresh();
        }

        static object CreateService(Type baseType)
        {
            return Activator.CreateInstance(app.GetTypes().First(t => t.IsSubclassOf(baseType)));
        }

        sealed class Looper : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();

            public Looper()
            {
                new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Add((d, state));
            }

            void Loop()
            {
                SetSynchronizationContext(this);
                foreach ((SendOrPostCallback callback, object state) in queue.GetConsumingEnumerable())
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception e)
                    {
                        Print("[crash] " + e.GetType().Name + ": " + e.Message);
                    }
                }
            }
        }
    }
}
