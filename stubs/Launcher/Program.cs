// Stand-in for the phone's user: it starts the app as the phone does, through the device stand-in, and passes on each
// line typed (tap N, click ID, type ID TEXT, press TEXT, back, home, open, network off|on, push FILE, quit).
// DEVICE_DATA names the device's data folder; CLOUD_HOST and PUSH_HOST point the app at this machine unless set.
using System;
using System.IO;
using Android.Host;

namespace Launcher
{
    static class Program
    {
        static void Main()
        {
            Environment.SetEnvironmentVariable("CLOUD_HOST", Environment.GetEnvironmentVariable("CLOUD_HOST") ?? "127.0.0.1");
            Environment.SetEnvironmentVariable("PUSH_HOST", Environment.GetEnvironmentVariable("PUSH_HOST") ?? "127.0.0.1");
            Device.Start(typeof(renrolix.JALNOVEXApplication).Assembly, Environment.GetEnvironmentVariable("DEVICE_DATA") ?? Path.GetFullPath("device-data"));

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                    Device.Command(line);
            }
        }
    }
}
