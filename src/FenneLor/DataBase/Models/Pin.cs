namespace FenneLor.DataBase.Models
{
    public class Pin
    {
        public byte   Code;
        //Отображаемое  имя
        public string Name;
        public byte State;
    }
}
