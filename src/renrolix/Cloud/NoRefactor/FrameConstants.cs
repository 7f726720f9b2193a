namespace renrolix.Cloud.NoRefactor
{
    public static class FrameConstants
    {
        public static byte StartEnd = 0xFE;
        public static byte User = 0x02;
    }
}
