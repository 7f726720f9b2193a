// Stand-in for the cloud's database: what cloud-data.json holds, read as it is.
using System;
using System.Collections.Generic;

namespace Cloud
{
    public class CloudData
    {
        public List<User> Users = new List<User>();
    }

    public class User
    {
        public int Id;
        public string Login, Password, EmailCode;
        public bool Blocked;
        public byte Role;
        public byte[] Rights = new byte[5];
        public List<GuardedObject> Objects = new List<GuardedObject>();
    }

    public class GuardedObject
    {
        public string Serial, Code, Name, Contract, Balance;
        public byte StateId, AddState, Flags, States;
        public bool Busy;
        public string ArmCode;
        public bool CodeBlocked;
        public List<byte> CodePartitions = new List<byte>();
        public List<Partition> Partitions = new List<Partition>();
        public List<Loop> Loops = new List<Loop>();
        public List<Output> Outs = new List<Output>();
        public List<Pin> Pins = new List<Pin>();
        public List<JournalEvent> Journal = new List<JournalEvent>();
        public List<Person> Users = new List<Person>();
        public List<PhotoRecord> Photos = new List<PhotoRecord>();
        public bool Vin;
        public string Date, Device, Firmware, Address;
        public float? Temperature;
        public bool? BatteryFail, EthernetFail;
        public float Latitude, Longitude;
    }

    public class Partition
    {
        public byte Code;
        public string Name;
        public byte? State, Flag;
    }

    public class Loop
    {
        public byte? Partition;
        public short Code;
        public string Name;
        public byte? Type, AddType, State;
        public bool Camera;
    }

    public class Output
    {
        public byte Code, State, HType, Type;
        public string Name;
    }

    public class Pin
    {
        public byte Code, State;
        public string Name;
    }

    public class JournalEvent
    {
        public ushort Code, Zone;
        public byte Qualif, Partition;
        public string Date;
    }

    public class Person
    {
        public string Number, Surname, Name, Midname, Email, Comment;
    }

    public class PhotoRecord
    {
        public DateTime Date;
        public short Zone;
        public string File;
    }
}
