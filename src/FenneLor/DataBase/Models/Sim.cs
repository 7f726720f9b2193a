namespace FenneLor.DataBase.Models
{
    public class Sim
    {
        public byte HasRSSI;
        public int RSSI;
        public byte State;
    }
}
