using FenneLor.DataBase.Models;
using renrolix.Cloud;

namespace renrolix.DataBase.Models
{
    public class ChosenObject : IDBModel
    {
        public string ParamName => "chosen-object";

        public string Id { get; set; }
    }
}
