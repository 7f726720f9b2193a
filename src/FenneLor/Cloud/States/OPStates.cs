namespace FenneLor.Cloud.States
{
    public enum OPStates
    {
        _Authorization = 0x01,
        _ObjectsList = 0x02,
        _LogOut = 0x03,
        _Occupied = 0x10,
        _Ping = 0x0E,
        _State = 48
    }
}
