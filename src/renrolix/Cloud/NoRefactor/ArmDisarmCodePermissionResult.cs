namespace renrolix.Cloud.NoRefactor
{
    public enum ArmDisarmCodePermissionResult
    {
        Blocked,
        CodeError,
        Granted,
        NetworkError
    }
}
