using System.Collections.Generic;

namespace FenneLor.DataBase.Models
{
    public class ObjectState
    {
        //Шлейфы
        public List<Loop> Loops;
        //Выходы
        public List<Out> Outs;
        //Перемычки
        public List<Pin> Pins;
        //Компоненты
        public List<Part> Parts;

        public List<byte> PartsByte;

        //SIM
        public List<Sim> SimList;

        //====
        //System
        //====

        //Датчик напряжения
        public byte HasVin;
        //Датчик температуры
        public byte HasTemperature;
        //Время опроса объекта
        public string Date;
        //Датчик температуры
        public float Temperature;
        //Емкость аккумулятора
        public byte HasTfOP;
        //Заряд аккумулятора
        public byte UseTfOP;
        //О.В.
        public byte FailTfOP;
        //ETHERNET
        public byte HasEth;
        //ETHERNET Используется
        public byte UseEth;
        //ETHERNET  О.В
        public byte FailEth;
        //GSM
        public byte HasGSM;
        //GSM Используется
        //GSM  О.В
        public byte UseGSM;
        public byte FailGSM;
        //WIFI
        public byte HasWifi;
        //WIFI
        public byte UseWifi;
        //WIFI
        public byte FailWifi;
        //WIFI
        public byte HasRSSI;
        //WIFI
        public byte HasChannel;
        //WIFI
        public int WifiRSSI;
        //WIFI
        public int wifiChannel;

        //====
        //GSM
        //====
        //Уровень сигнала
        public int gsmRSSI;
        //Оператор
        public byte gsmState;

        public List<byte> OutsByte;
        //Устройство
        public string Device;
        //Прошивка
        public string Firmware;
        //Геопозиция
        public float  Latitude;
        //Геопозиция
        public float  Longitude;
        //Геопозиция
        public string Address;
    }
}
