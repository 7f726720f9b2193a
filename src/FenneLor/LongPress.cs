namespace FenneLor
{
    public enum LongPress
    {
        SOS, Arm, Disarm
    }
}
