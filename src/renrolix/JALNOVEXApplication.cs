using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Widget;
using System;
using System.Timers;
using Android.Content;
using Android.Content.PM;

namespace renrolix
{
    [Application(Debuggable = false)]
    public class JALNOVEXApplication : Application
    {
        static Timer backgroundTimer = new Timer();
        public static bool IsBackground = false;

		public JALNOVEXApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			backgroundTimer.AutoReset = true;
			backgroundTimer.Elapsed += (sender, e) =>
			{
				FinishUpdate();
			};
			backgroundTimer.Interval = 2000;
		}

		void FinishUpdate()
        {
			lock (backgroundTimer)
				if (backgroundTimer.Enabled) //таймер мог быть остановлен, пока вызов ждал очереди
					IsBackground = true;
		}

        public static void ActivityStateChanged(bool currentActivityState)
        {
            if (currentActivityState == true)
            {
                lock (backgroundTimer)
                {
                    IsBackground = false;
                    backgroundTimer.Stop();
                }
            }
            else
            {
                backgroundTimer.Start();
            }
        }
    }
}
