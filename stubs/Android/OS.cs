// Stand-in for Android.OS: the API level of the device (Device.ApiLevel), the power manager and the vibrator.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        M = 23,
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
        /// <summary>The wake locks that the app made, held or released.</summary>
        public readonly List<WakeLock> WakeLocks = new List<WakeLock>();

        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag)
        {
            var wakeLock = new WakeLock();
            WakeLocks.Add(wakeLock);
            return wakeLock;
        }

        public class WakeLock
        {
            public bool IsHeld { get; private set; }

            public void Acquire()
            {
                IsHeld = true;
            }

            public void Release()
            {
                IsHeld = false;
            }
        }
    }

    public class Vibrator
    {
    }
}
