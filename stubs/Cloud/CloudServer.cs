// Stand-in for the alarm-monitoring cloud and its push server: it speaks the app's binary protocol on 127.0.0.1:8888 and
// :8889, and computes every answer from its data file and the request. Requests are FE 02 [session] op payload FE (sign-in
// has no session), each parsed by its op's layout; replies are FE op payload FE, each FE inside escaped as FE 45.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Cloud
{
    public class CloudServer : IDisposable
    {
        public const byte Authorization = 0x01, ObjectsList = 0x02, LogOut = 0x03, Arm = 0x04, Disarm = 0x05, Outputs = 0x06,
            CodePermission = 0x0C, Ping = 0x0E, Occupied = 0x10, Alarm = 0x15, Journal = 0x17, EconomicOrganization = 0x20,
            Loops = 0x22, PushRegistration = 0x27, EmailCode = 0x2A, Balance = 0x2D, State = 0x30, Partitions = 0x32,
            PhotoList = 0x34, Photo = 0x35, PushSwitch = 0x36, PushStatus = 0x37, UserId = 0x38, CodeExistence = 0x3A,
            PartitionsByCode = 0x3B, TakePicture = 0x3C;

        readonly CloudData data;
        readonly string folder;
        readonly Dictionary<int, User> sessions = new Dictionary<int, User>();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        int lastSession = 0x10;

        /// <summary>Connections open now, on both ports.</summary>
        public int Connections;

        /// <summary>Push tokens registered on :8889, with the device and whether pushes are on.</summary>
        public readonly Dictionary<string, (string Device, bool Enabled)> Registrations = new Dictionary<string, (string, bool)>();

        public CloudServer(string dataFile)
        {
            data = JsonConvert.DeserializeObject<CloudData>(File.ReadAllText(dataFile));
            folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
        }

        public void Start()
        {
            foreach (int port in new[] { 8888, 8889 })
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listeners.Add(listener);
                _ = Task.Run(() => Accept(listener, port == 8889));
            }
        }

        public void Dispose()
        {
            listeners.ForEach(l => l.Stop());
        }

        async Task Accept(TcpListener listener, bool push)
        {
            try
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client, push));
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        void Serve(TcpClient client, bool push)
        {
            Interlocked.Increment(ref Connections);
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        List<byte> reply = Handle(new Request(stream), push);
                        if (reply == null)
                            return;
                        if (reply.Count == 0)
                            continue;
                        var frame = new List<byte> { 0xFE };
                        foreach (byte b in reply)
                        {
                            frame.Add(b);
                            if (b == 0xFE)
                                frame.Add(0x45);
                        }
                        frame.Add(0xFE);
                        stream.Write(frame.ToArray(), 0, frame.Count);
                    }
                }
                catch (IOException)
                {
                }
                finally
                {
                    Interlocked.Decrement(ref Connections);
                }
            }
        }

        /// <summary>Reads one request and returns its reply without the frame: empty for none, null to close the connection.</summary>
        List<byte> Handle(Request request, bool push)
        {
            if (request.Byte() != 0xFE || request.Byte() != 0x02)
                return null;
            byte first = request.Byte();
            if (first == Authorization && !push)
            {
                string login = request.Text(), password = request.Text();
                request.Text();
                request.End();
                return SignIn(login, password);
            }

            int session = BitConverter.ToInt32(new[] { first }.Concat(request.Bytes(3)).ToArray(), 0);
            byte op = request.Byte();
            User user;
            lock (sessions)
                sessions.TryGetValue(session, out user);
            var reply = new Reply(op);

            switch (op)
            {
                case Ping:
                    request.End();
                    return new List<byte>();
                case ObjectsList:
                case LogOut:
                case UserId:
                    request.End();
                    if (user == null)
                        return null;
                    if (op == ObjectsList)
                        WriteObjects(reply, user);
                    if (op == UserId)
                        reply.Int32(user.Id);
                    return reply;
                case EmailCode:
                {
                    string code = request.Text();
                    request.End();
                    return user == null ? null : reply.Byte(code == user.EmailCode);
                }
                case Balance:
                {
                    request.Byte();
                    string contract = request.Text();
                    request.End();
                    if (user == null)
                        return null;
                    GuardedObject owned = user.Objects.FirstOrDefault(o => o.Contract != null && o.Contract == contract);
                    return owned == null ? reply.Byte(0) : reply.Byte(1).Text(owned.Balance);
                }
                case PushStatus:
                {
                    string token = request.Text();
                    request.End();
                    lock (Registrations)
                        return user == null ? null : reply.Byte(Registrations.TryGetValue(token, out var registration) && registration.Enabled);
                }
                case PushSwitch:
                {
                    bool enable = request.Byte() == 1;
                    string token = request.Text();
                    request.End();
                    if (user == null)
                        return null;
                    lock (Registrations)
                    {
                        if (!Registrations.TryGetValue(token, out var registration))
                            return reply.Byte(0);
                        Registrations[token] = (registration.Device, enable);
                    }
                    return reply.Byte(1);
                }
                case PushRegistration:
                {
                    string token = request.Text();
                    bool enabled = request.Byte() == 1;
                    string device = request.Text();
                    request.End();
                    if (user == null)
                        return reply.Byte(0);
                    lock (Registrations)
                        Registrations[token] = (device, enabled);
                    return reply.Byte(1);
                }
            }

            long serial = BitConverter.ToInt64(request.Bytes(8), 0);
            GuardedObject obj = user?.Objects.FirstOrDefault(o => long.Parse(o.Serial) == serial);
            switch (op)
            {
                case CodePermission:
                {
                    string code = request.Text();
                    request.Bytes(2);
                    request.End();
                    if (obj == null)
                        return null;
                    if (obj.CodeBlocked)
                        return reply.Byte(1);
                    if (obj.ArmCode == null || code != obj.ArmCode)
                        return reply.Byte(0).Byte(1);
                    return reply.Byte(0).Byte(0).Mask(obj.CodePartitions);
                }
                case Arm:
                case Disarm:
                case Outputs:
                {
                    byte[] mask = request.Bytes(2);
                    string code = request.Text();
                    request.End();
                    if (obj == null)
                        return null;
                    var wanted = Enumerable.Range(1, 16).Where(i => (mask[(i - 1) / 8] & (1 << ((i - 1) % 8))) != 0).Select(i => (byte)i).ToList();
                    bool codeRight = obj.ArmCode == null || code == obj.ArmCode;
                    if (op == Outputs)
                    {
                        if (!codeRight)
                            return reply.Byte(1);
                        obj.Outs.ForEach(o => o.State = (byte)(wanted.Contains(o.Code) ? 1 : 0));
                        return reply.Byte(0).Mask(obj.Outs.Where(o => o.State == 1).Select(o => o.Code));
                    }
                    if (obj.CodeBlocked)
                        return reply.Byte(1);
                    if (!codeRight)
                        return reply.Byte(0).Byte(1);
                    List<Partition> done = obj.Partitions.Where(p => wanted.Contains(p.Code)).ToList();
                    done.ForEach(p => p.State = (byte)(op == Arm ? 1 : 0));
                    if (done.Count == wanted.Count)
                        return reply.Byte(0).Byte(0).Byte(1);
                    return reply.Byte(0).Byte(0).Byte(0).Mask(done.Select(p => p.Code));
                }
                case Photo:
                {
                    long ticks = BitConverter.ToInt64(request.Bytes(8), 0);
                    byte number = request.Byte();
                    request.End();
                    if (obj == null)
                        return null;
                    PhotoRecord photo = obj.Photos.Where(p => p.Date.Ticks == ticks).Skip(number).FirstOrDefault();
                    byte[] jpeg = photo == null ? new byte[0] : File.ReadAllBytes(Path.Combine(folder, photo.File));
                    return reply.Int32(jpeg.Length).Bytes(jpeg);
                }
                case TakePicture:
                {
                    short zone = BitConverter.ToInt16(request.Bytes(2), 0);
                    request.End();
                    if (obj == null)
                        return null;
                    Loop loop = obj.Loops.FirstOrDefault(l => l.Code == zone);
                    return reply.Byte(loop == null ? 3 : loop.Camera ? 1 : 2);
                }
            }

            request.End();
            if (obj == null)
                return null;
            switch (op)
            {
                case Occupied:
                    return reply.Byte(obj.Busy);
                case State:
                    return WriteState(reply, obj);
                case Journal:
                    reply.Int16(obj.Journal.Count);
                    foreach (JournalEvent e in obj.Journal)
                        reply.Int16(e.Code).Byte(e.Qualif).Text(e.Date).Byte(e.Partition).Int16(e.Zone);
                    return reply;
                case EconomicOrganization:
                    reply.Byte(obj.Users.Count);
                    foreach (Person p in obj.Users)
                        reply.Text(p.Number).Text(p.Surname).Text(p.Name).Text(p.Midname).Optional(p.Email).Optional(p.Comment);
                    return reply;
                case Partitions:
                    return WritePartitions(reply, obj.Partitions);
                case PartitionsByCode:
                    return WritePartitions(reply, obj.Partitions.Where(p => obj.ArmCode != null && obj.CodePartitions.Contains(p.Code)).ToList());
                case Loops:
                    return WriteLoops(reply, obj.Loops);
                case CodeExistence:
                    return reply.Text(obj.ArmCode);
                case Alarm:
                    obj.Journal.Add(new JournalEvent { Code = 3, Qualif = 1, Date = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") });
                    return reply.Byte(1);
                case PhotoList:
                    reply.Int16(obj.Photos.Count);
                    foreach (PhotoRecord p in obj.Photos)
                        reply.Bytes(BitConverter.GetBytes(p.Date.ToBinary())).Int16(p.Zone);
                    return reply;
            }
            return null;
        }

        List<byte> SignIn(string login, string password)
        {
            var reply = new Reply(Authorization);
            User user = data.Users.FirstOrDefault(u => u.Login == login && u.Password == password);
            if (user == null)
                return reply.Byte(1);
            if (user.Blocked)
                return reply.Byte(0).Byte(1);
            reply.Byte(0).Byte(0).Byte(user.Role);
            if (user.Role != 1 && user.Role != 2)
                reply.Bytes(user.Rights);
            lock (sessions)
            {
                int session = (++lastSession << 8) | 0x5A;
                sessions[session] = user;
                return reply.Int32(session);
            }
        }

        static void WriteObjects(Reply reply, User user)
        {
            reply.Int16(user.Objects.Count);
            foreach (GuardedObject o in user.Objects)
                reply.Bytes(Encoding.UTF8.GetBytes(o.Serial.PadLeft(13, '0'))).Text(o.Code).Text(o.Name)
                    .Byte(o.StateId).Byte(o.AddState).Byte(o.Flags).Byte(o.States).Text(o.Contract);
        }

        static Reply WritePartitions(Reply reply, List<Partition> partitions)
        {
            reply.Byte(partitions.Count);
            foreach (Partition p in partitions)
                reply.Byte(p.Code).Text(p.Name).Optional(p.State).Optional(p.Flag);
            return reply;
        }

        static Reply WriteLoops(Reply reply, List<Loop> loops)
        {
            reply.Int16(loops.Count);
            foreach (Loop l in loops)
                reply.Optional(l.Partition).Int16(l.Code).Text(l.Name).Optional(l.Type).Optional(l.AddType).Optional(l.State);
            return reply;
        }

        static Reply WriteState(Reply reply, GuardedObject o)
        {
            WriteLoops(reply, o.Loops).Int16(o.Outs.Count);
            foreach (Output x in o.Outs)
                reply.Byte(x.Code).Text(x.Name).Byte(x.State).Byte(x.HType).Byte(x.Type);
            WritePartitions(reply, o.Partitions).Byte(o.Pins.Count);
            foreach (Pin p in o.Pins)
                reply.Byte(p.Code).Text(p.Name).Byte(p.State);
            reply.Byte(o.Vin).Text(o.Date).Byte(o.Temperature != null);
            if (o.Temperature != null)
                reply.Bytes(BitConverter.GetBytes(o.Temperature.Value));
            foreach (bool? fail in new[] { o.BatteryFail, o.EthernetFail })
            {
                reply.Byte(fail != null);
                if (fail != null)
                    reply.Byte(1).Byte(fail.Value);
            }
            return reply.Byte(0).Byte(0).Text(o.Device).Text(o.Firmware)
                .Bytes(BitConverter.GetBytes(o.Latitude)).Bytes(BitConverter.GetBytes(o.Longitude)).Text(o.Address);
        }

        class Request
        {
            readonly Stream stream;

            public Request(Stream stream)
            {
                this.stream = stream;
            }

            public byte Byte()
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new IOException("closed");
                return (byte)b;
            }

            public byte[] Bytes(int count)
            {
                return Enumerable.Range(0, count).Select(_ => Byte()).ToArray();
            }

            public string Text()
            {
                return Encoding.UTF8.GetString(Bytes(Byte()));
            }

            public void End()
            {
                if (Byte() != 0xFE)
                    throw new IOException("bad frame");
            }
        }

        class Reply : List<byte>
        {
            public Reply(byte op)
            {
                Add(op);
            }

            public Reply Byte(int value)
            {
                Add((byte)value);
                return this;
            }

            public Reply Byte(bool value)
            {
                return Byte(value ? 1 : 0);
            }

            public Reply Bytes(byte[] bytes)
            {
                AddRange(bytes);
                return this;
            }

            public Reply Int16(int value)
            {
                return Bytes(BitConverter.GetBytes((short)value));
            }

            public Reply Int32(int value)
            {
                return Bytes(BitConverter.GetBytes(value));
            }

            public Reply Text(string text)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
                return Byte(bytes.Length).Bytes(bytes);
            }

            public Reply Optional(byte? value)
            {
                return value == null ? Byte(0) : Byte(1).Byte(value.Value);
            }

            public Reply Optional(string text)
            {
                return text == null ? Byte(0) : Byte(1).Text(text);
            }

            /// <summary>Numbers 1..16 as two bytes, number 1 the highest bit of the first, as the app's ConvertToBoolArray reads them.</summary>
            public Reply Mask(IEnumerable<byte> numbers)
            {
                var mask = new byte[2];
                foreach (byte n in numbers)
                    mask[(n - 1) / 8] |= (byte)(0x80 >> ((n - 1) % 8));
                return Bytes(mask);
            }
        }
    }
}
