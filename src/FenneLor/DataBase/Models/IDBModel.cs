namespace FenneLor.DataBase.Models
{
    public interface IDBModel
    {
        string ParamName { get; }
    }
}
