// Stand-in for Android.App and Android.Service.Notification: activities, the application, services, dialogs and
// notifications; what they show goes to the device's screen (Device.Print).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool NoHistory { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
        }
    }

    public class Application : Context
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context { get; internal set; }
    }

    public class Service : Context
    {
    }

    public class Activity : Context
    {
        internal readonly Dictionary<int, View> Views = new Dictionary<int, View>();

        public Intent Intent { get; internal set; }

        public bool IsFinishing { get; private set; }

        internal bool Resumed { get; set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
            Resumed = true;
        }

        protected internal virtual void OnPause()
        {
            Resumed = false;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
            Device.Post(() => Device.Remove(this));
        }

        public void SetContentView(int layoutResID)
        {
            Device.Inflate(this, layoutResID);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Views.TryGetValue(id, out View view) ? (T)view : null;
        }
    }

    public class AlertDialog
    {
        internal string Title, Message;
        internal View View;
        internal readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();

        public void Show()
        {
            Device.ShowDialog(this);
        }

        internal string Describe()
        {
            return string.Join(" | ", new[] { Title, Message?.Replace("\n", " / "), View?.Describe() }.Concat(Buttons.Select(b => b.Text)).Where(s => !string.IsNullOrEmpty(s)));
        }

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public Builder SetView(View view)
            {
                dialog.View = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add((text, handler));
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add((text, handler));
                return this;
            }

            public AlertDialog Create()
            {
                return dialog;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }

            public void Dispose()
            {
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner
    }

    public class ProgressDialog
    {
        string message;

        public ProgressDialog(Context context)
        {
        }

        public bool Indeterminate { get; set; }

        public bool IsShowing { get; private set; }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public void SetMessage(string message)
        {
            this.message = message;
        }

        public void SetCancelable(bool flag)
        {
        }

        public void Show()
        {
            IsShowing = true;
            Device.Print("[progress] " + message);
        }

        public void Dismiss()
        {
            IsShowing = false;
        }
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2
    }

    public enum NotificationVisibility
    {
        Private = 0,
        Public = 1
    }

    public enum NotificationImportance
    {
        High = 4
    }

    public class Notification
    {
        internal string ChannelId, Title, Text;
        internal InboxStyle Style;

        internal string Describe()
        {
            var parts = new List<string> { Title, Text };
            if (Style != null)
            {
                parts.AddRange(Style.Lines);
                if (Style.SummaryText != null)
                    parts.Add(Style.SummaryText);
            }
            return string.Join(" | ", parts);
        }

        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetDefaults(NotificationDefaults defaults)
            {
                return this;
            }

            public Builder SetVisibility(NotificationVisibility visibility)
            {
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                return this;
            }

            public Builder SetChannelId(string channelId)
            {
                notification.ChannelId = channelId;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetStyle(InboxStyle style)
            {
                notification.Style = style;
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }

        public class InboxStyle
        {
            public readonly List<string> Lines = new List<string>();

            public string SummaryText { get; private set; }

            public InboxStyle AddLine(string line)
            {
                Lines.Add(line);
                return this;
            }

            public InboxStyle SetSummaryText(string summary)
            {
                SummaryText = summary;
                return this;
            }
        }
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
        }

        public string Id { get; }

        public NotificationVisibility LockscreenVisibility { get; set; }

        public void EnableVibration(bool vibration)
        {
        }

        public void SetShowBadge(bool showBadge)
        {
        }
    }

    public class NotificationManager
    {
        readonly Dictionary<int, Notification> active = new Dictionary<int, Notification>();

        public readonly List<string> Channels = new List<string>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            Channels.Add(channel.Id);
        }

        public Android.Service.Notification.StatusBarNotification[] GetActiveNotifications()
        {
            lock (active)
                return active.Keys.Select(id => new Android.Service.Notification.StatusBarNotification(id)).ToArray();
        }

        public void Notify(int id, Notification notification)
        {
            lock (active)
                active[id] = notification;
            Device.Print("[notification " + id + "] " + notification.Describe());
        }
    }
}

namespace Android.Service.Notification
{
    public class StatusBarNotification
    {
        public StatusBarNotification(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }
}
