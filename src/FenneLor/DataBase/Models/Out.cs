using System;

namespace FenneLor.DataBase.Models
{
    public class Out
    {
        public byte OutHType;
        public byte Code;
        //Отображаемое  имя
        public string Name;
        public byte State;
        //Тип выхода (контрольный/регистрационный)
        public byte Type;
    }
}
