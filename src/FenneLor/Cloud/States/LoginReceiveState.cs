namespace FenneLor.Cloud.States
{
    public enum LoginReceiveState
    {
        _WronDataCode = 1,
        _Blocked = 1
    }
}
