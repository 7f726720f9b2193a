// Stand-in for the alarm-monitoring cloud (127.0.0.1:8888) and its push server (127.0.0.1:8889), answering from its
// data file: dotnet run --project stubs/Cloud [DATA_FILE]
using System;
using System.IO;
using System.Threading;

namespace Cloud
{
    static class Program
    {
        static void Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "cloud-data.json");
            using var server = new CloudServer(dataFile);
            server.Start();
            Console.WriteLine("Cloud stand-in on 127.0.0.1:8888, push on 127.0.0.1:8889, data " + dataFile);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
