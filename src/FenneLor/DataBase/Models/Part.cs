namespace FenneLor.DataBase.Models
{
    public class Part
    {
        public byte   Code;
        //Отображаемое  имя
        public string Name;
        public byte   HasStateId;
        public byte   StateId;
        public byte   HasFlag;
        public byte   Flag;
    }
}
