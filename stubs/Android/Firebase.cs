// Stand-in for Firebase Instance ID and Firebase Messaging: the token is made here, and a new one is handed to the app's
// FirebaseInstanceIdService; messages come from the launcher's `push FILE` (Device.Push).
using System;
using System.Collections.Generic;
using Android.Host;

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token { get; private set; }

        public string GetToken(string authorizedEntity, string scope)
        {
            if (Token == null)
            {
                Token = "stand-in-" + Guid.NewGuid().ToString("N");
                Device.RefreshToken();
            }
            return Token;
        }

        public void DeleteInstanceId()
        {
            Token = null;
        }
    }

    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }
}
