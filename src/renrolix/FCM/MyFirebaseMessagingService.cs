using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Service.Notification;
using Android.Util;
using Android.Widget;
using Firebase.Messaging;
using FenneLor.Cloud.NoRefactor;
using renrolix.Cloud;
using Newtonsoft.Json;

namespace renrolix.FCM
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    class MyFirebaseMessagingService : FirebaseMessagingService
    {
        PowerManager _powerManager;
        PowerManager.WakeLock sWakeLock;

        ISharedPreferences sPref;

        int counter = 1;

        string countLolipop;
        NotificationChannel DefaultChannel;

        public override void OnMessageReceived(RemoteMessage message)
        {
            _powerManager = (PowerManager)GetSystemService(Context.PowerService);
            sWakeLock = _powerManager.NewWakeLock(WakeLockFlags.Full | WakeLockFlags.AcquireCausesWakeup, "MyTag");

            if (message.Data != null)
            {
                SendNotification(message.Data["Events"]);
            }
            if (sWakeLock.IsHeld)
                sWakeLock.Release();

            base.OnMessageReceived(message);
        }

        void SendNotification(string body)
        {
            FCMParent req = JsonConvert.DeserializeObject<FCMParent>(body);
            
            ShowEvents(req);
        }

        public void ShowEvents(FCMParent fcm)
        {
            if (fcm.count > 0)
            {
                GetTypeEvent gte = new GetTypeEvent();
                Notification.Builder notifyBuilder = new Notification.Builder(this)
                   .SetSmallIcon(Resource.Drawable.notification_Icon)
                   .SetDefaults(NotificationDefaults.Sound | NotificationDefaults.Vibrate)
                   .SetVisibility(NotificationVisibility.Public);

                // The id of the channel. 
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    DefaultChannel = new NotificationChannel("defaultChannel", this.GetString(Resource.String.app_name), NotificationImportance.High);
                    DefaultChannel.EnableVibration(true);
                    DefaultChannel.LockscreenVisibility = NotificationVisibility.Private;
                    DefaultChannel.SetShowBadge(false);
                    notifyBuilder.SetChannelId("defaultChannel");
                }

                if (fcm.count == 1)
                {
                    Notification.InboxStyle inboxStyle = new Notification.InboxStyle();
                    
                    notifyBuilder.SetContentTitle(fcm.objects[0].name ?? "");
                    notifyBuilder.SetContentText("Потяните для просмотра");
                    notifyBuilder.SetSmallIcon(Resource.Drawable.notification_Icon);
                    notifyBuilder.SetAutoCancel(true);

                    inboxStyle.AddLine("Событие: " + fcm.objects[0].@event);

                    if (fcm.objects[0].partition != "0")
                    {
                        inboxStyle.AddLine("Раздел: " + fcm.objects[0].partition);
                    }

                    if(gte.GetCode(fcm.objects[0].@event) != 11 
                        && gte.GetCode(fcm.objects[0].@event) != 12
                        && gte.GetCode(fcm.objects[0].@event) != 13
                        && gte.GetCode(fcm.objects[0].@event) != 14)
                    {
                        if (fcm.objects[0].zoneStr != "0")
                        {
                            inboxStyle.AddLine("Зона: " + fcm.objects[0].zoneStr);
                        }
                        else
                        {
                            inboxStyle.AddLine(fcm.objects[0].@event ?? "");
                        }

                    }

                    notifyBuilder.SetStyle(inboxStyle);
                }
                else if (fcm.count == 2 || fcm.count == 3)
                {
                    Notification.InboxStyle inboxStyle = new Notification.InboxStyle();

                    notifyBuilder.SetContentTitle(String.Format("{0} события/й", fcm.count));
                    notifyBuilder.SetContentText("Потяните для просмотра");
                    notifyBuilder.SetSmallIcon(Resource.Drawable.notification_Icon);

                    foreach (var ev in fcm.objects)
                    {
                        inboxStyle.AddLine(ev.name ?? "");

                        if (gte.GetCode(ev.@event) != 11
                            && gte.GetCode(ev.@event) != 12
                            && gte.GetCode(ev.@event) != 13
                            && gte.GetCode(ev.@event) != 14)
                        {
                            if (ev.zoneStr != "0")
                            {
                                if (ev.partition != "0")
                                {
                                    inboxStyle.AddLine(ev.@event + ". Раздел: " + ev.partition + ". Зона: " + ev.zoneStr);
                                }
                                else
                                {
                                    inboxStyle.AddLine(ev.@event + ". Зона: " + ev.zoneStr);
                                }
                            }
                            else
                            {
                                inboxStyle.AddLine(ev.@event ?? "");
                            }
                        }
                        else
                        {
                            if (ev.partition != "0")
                            {
                                inboxStyle.AddLine(ev.@event + ". Раздел: " + ev.partition);
                            }
                            else
                            {
                                inboxStyle.AddLine(ev.@event ?? "" );
                            }
                        }
                    }

                    notifyBuilder.SetStyle(inboxStyle);
                }
                else if (fcm.count > 3)
                {
                    Notification.InboxStyle inboxStyle = new Notification.InboxStyle();

                    notifyBuilder.SetContentTitle(String.Format("{0} события/й", fcm.count));
                    notifyBuilder.SetContentText("Потяните для просмотра");
                    notifyBuilder.SetSmallIcon(Resource.Drawable.notification_Icon);
                    int i = 1;
                    foreach (var ev in fcm.objects)
                    {
                        inboxStyle.AddLine(ev.name ?? "");

                        if (gte.GetCode(ev.@event) != 11
                            && gte.GetCode(ev.@event) != 12
                            && gte.GetCode(ev.@event) != 13
                            && gte.GetCode(ev.@event) != 14)
                        {
                            if (ev.zoneStr != "0")
                            {
                                if (ev.partition != "0")
                                {
                                    inboxStyle.AddLine(ev.@event + ". Раздел: " + ev.partition + ". Зона: " + ev.zoneStr);
                                }
                                else
                                {
                                    inboxStyle.AddLine(ev.@event + ". Зона: " + ev.zoneStr);
                                }
                            }
                            else
                            {
                                inboxStyle.AddLine(ev.@event ?? "");
                            }
                        }
                        else
                        {
                            if (ev.partition != "0")
                            {
                                inboxStyle.AddLine(ev.@event + ". Раздел: " + ev.partition);
                            }
                            else
                            {
                                inboxStyle.AddLine(ev.@event ?? "");
                            }
                        }

                        if (i++ == 3)
                        {
                            inboxStyle.SetSummaryText(String.Format("+{0} событий", fcm.count - 3));
                            break;
                        }
                    }

                    notifyBuilder.SetStyle(inboxStyle);
                }

                var notification = notifyBuilder.Build();

                if (Build.VERSION.SdkInt >= BuildVersionCodes.M && Build.VERSION.SdkInt < BuildVersionCodes.O)
                {
                    var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

                    StatusBarNotification[] notificationsList = notificationManager.GetActiveNotifications();

                    // try to get last id from notification list
                    try
                    {
                        var last = notificationsList.OrderByDescending(i => i.Id).FirstOrDefault();
                        // increment last id and return value
                        counter = (last == null ? 0 : last.Id) + 1;
                    }
                    catch (Exception e)
                    {
                        Console.Write(e);
                    }
                    finally
                    {
                        sWakeLock.Acquire();
                        notificationManager.Notify(counter, notification);
                    }
                }
                else
                {
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    {
                        var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

                        notificationManager.CreateNotificationChannel(DefaultChannel);

                        StatusBarNotification[] notificationsList = notificationManager.GetActiveNotifications();
                        // try to get last id from notification list
                        try
                        {
                            var last = notificationsList.OrderByDescending(i => i.Id).FirstOrDefault();
                            // increment last id and return value
                            counter = (last == null ? 0 : last.Id) + 1;
                        }
                        catch (Exception e)
                        {
                            Console.Write(e);
                        }
                        finally
                        {
                            sWakeLock.Acquire();
                            notificationManager.Notify(counter, notification);                            
                        }
                    }
                    else
                    {
                        LoadData();
                        if (countLolipop != "")
                        {
                            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                            int number = Convert.ToInt32(countLolipop);

                            sWakeLock.Acquire();
                            notificationManager.Notify(++number, notification);
                            SaveData(number);
                        }
                        else
                        {
                            int notifyID = 0;
                            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                            sWakeLock.Acquire();
                            notificationManager.Notify(++notifyID, notification);
                            SaveData(notifyID);
                        }
                    }
                }
            }
        }

        void LoadData()
        {
            sPref = PreferenceManager.GetDefaultSharedPreferences(this);

            countLolipop = sPref.GetString("notifyCount", "");
        }

        void SaveData(int? notifyCount)
        {
            sPref = PreferenceManager.GetDefaultSharedPreferences(this);
            ISharedPreferencesEditor ed = sPref.Edit();
            ed.PutString("notifyCount", notifyCount.ToString());
            ed.Apply();
        }
    }
}
