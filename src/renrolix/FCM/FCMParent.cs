using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Service.Notification;
using Android.Support.V4.App;
using Firebase.Iid;
using Firebase.Messaging;
using FenneLor.Cloud.NoRefactor;
using Newtonsoft.Json;

namespace renrolix.FCM
{
    class FCMChild
    {
        public string name { get; set; } // Название тревоги объекта
        public string @event { get; set; } // Событие объекта
        public string partition { get; set; } // Раздел объекта
        public ushort zone { get; set; } // Номер зоны
        public string zoneStr { get; set; } // Номер зоны String       
    }

    class FCMParent
    {
        public int count { get; set; } // Колличество событий
        public List<FCMChild> objects { get; set; }  // Список обьектов в FCM
    }
}
