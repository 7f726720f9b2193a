namespace renrolix.Cloud.NoRefactor
{
    public class ArmDisarmCodeData
    {
        public ArmDisarmCodeData(int session, long serialnumber, string code, bool arm, bool save)
        {
            Session = session;
            Serialnumber = serialnumber;
            Code = code;
            Arm = arm;
            Save = save;
        }

        public int Session { get; }
        public long Serialnumber { get; }
        public string Code { get; }
        public bool Arm { get; }
        public bool Save { get; }
    }
}
