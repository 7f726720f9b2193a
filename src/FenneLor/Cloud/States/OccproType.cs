namespace FenneLor.Cloud.States
{
    public enum OccproType
    {
        _Free = 0,
        _Busy = 1
    }
}
