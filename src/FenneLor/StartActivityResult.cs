namespace FenneLor
{
    public enum StartActivityResult
    {
        MainActivity,
        LoginPasscodeActivity,
        HomeActivity
    }
}
