namespace FenneLor.DataBase.Models
{
    class UserData : IDBModel
    {
        public string Username;
        public string Password;
        public int Session;
        public string ParamName => "user-data";
    }
}
