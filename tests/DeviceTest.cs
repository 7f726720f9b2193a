using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Host;
using Cloud;
using FenneLor.Cloud.Receive;
using FenneLor.Cloud.Requests;
using Newtonsoft.Json;
using Xunit;

namespace renrolix.Tests
{
    /// <summary>The device, its settings and the cloud stand-in's ports are one per process: tests that use them run one at a time.</summary>
    [CollectionDefinition("device", DisableParallelization = true)]
    public class DeviceCollection
    {
    }

    [Collection("device")]
    public abstract class DeviceTest : IDisposable
    {
        protected readonly CloudServer Cloud;
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "renrolix-tests", Guid.NewGuid().ToString("N"));

        protected DeviceTest()
        {
            Environment.SetEnvironmentVariable("CLOUD_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("PUSH_HOST", "127.0.0.1");
            Device.NetworkOn = true;
            Device.ApiLevel = 28;
            Cloud = new CloudServer(Path.Combine(AppContext.BaseDirectory, "cloud-data.json"));
            Cloud.Start();
        }

        public void Dispose()
        {
            Cloud.Dispose();
        }

        protected void SaveSession(string login, string password)
        {
            var user = new FenneLor.DataBase.Models.UserData { Username = login, Password = password, Session = 1 };
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(Path.Combine(DataFolder, "default.json"),
                JsonConvert.SerializeObject(new Dictionary<string, string> { ["user-data"] = JsonConvert.SerializeObject(user) }));
        }

        protected void StartApp()
        {
            Device.Start(typeof(JALNOVEXApplication).Assembly, DataFolder);
        }

        protected static void WaitFor(string line, int seconds = 30)
        {
            WaitUntil(() => Lines().Contains(line), seconds);
            Assert.Contains(line, Lines());
        }

        protected static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Thread.Sleep(100);
        }

        protected static string[] Lines()
        {
            lock (Device.Lines)
                return Device.Lines.ToArray();
        }

        protected string Preference(string key)
        {
            return UIHelper.GetStringSharedPreferences(key);
        }

        protected static int SignIn(string login, string password)
        {
            var receive = new LoginReceive(new GetLogin().RunAsync(login, password, Device.AndroidId).Result);
            receive.UnPack();
            return receive.Session.Value;
        }
    }
}
