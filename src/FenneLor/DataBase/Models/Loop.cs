namespace FenneLor.DataBase.Models
{
   public class Loop
    {
        public byte HasPart;//0x0001,0
        public byte PartCode;//0x0002,1
        public short Code;//0x0004,2
        public byte HasTypeId;//0x0008,3
        public byte TypeId;//0x0010,4
        public byte HasAddTypeId;//0x0020,5
        public byte AddTypeId;//0x0040,6
        public byte HasStateId;//0x0080,7
        public byte StateId;//0x0100,8
        public string Name;//Отображаемое имя

    }
}
