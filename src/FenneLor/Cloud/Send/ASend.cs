namespace FenneLor.Cloud.Send
{
    public abstract class ASend
    {
        public byte OP;
        public byte START_END_FRAME = 0xFE;
        public byte USER = 0x02;
    }
}
