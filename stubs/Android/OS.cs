// Stand-in for Android.OS: the API level of the device (Device.ApiLevel), the power manager and the vibrator.
using System;
using Android.Host;

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        O = 26
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Device.ApiLevel;
        }
    }

    [Flags]
    public enum WakeLockFlags
    {
        Full = 0x1A,
        AcquireCausesWakeup = 0x10000000
    }

    public class PowerManager
    {
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag)
        {
            return new WakeLock();
        }

        public class WakeLock
        {
            public bool IsHeld { get; private set; }

            public void Acquire()
            {
                IsHeld = true;
            }
        }
    }

    public class Vibrator
    {
    }
}
