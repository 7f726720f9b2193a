using System.Collections.Generic;
using System.Linq;
using System;
using Newtonsoft.Json;
using System.Text;
using Newtonsoft.Json.Linq;
using FenneLor.Cloud.States;
using FenneLor.DataBase.Models;

namespace FenneLor.Cloud.Receive
{
	class ObjectStateReceive
	{
        public ObjectState UnPack(List<byte> Msg)
        {
            ObjectState Object = new ObjectState();
            Object.Loops = new List<Loop>();
            Object.Outs = new List<Out>();
            Object.Parts = new List<Part>();
            Object.Pins = new List<Pin>();
            Object.PartsByte = new List<byte>();
            Object.OutsByte = new List<byte>();
            byte[] msg = Msg.ToArray();
            byte[] msg2 = msg.Skip(1).Take(msg.Length - 2).ToArray();
            if (msg2.Length > 0 && msg2[0] == (byte)OPStates._State)
            {
                short LoopsLen = BitConverter.ToInt16(msg2.Skip(1).Take(2).ToArray(), 0);
                int iter = 3;
                if (LoopsLen > 0)

                {
                    for (int i = 0; i < LoopsLen; i++)
                    {
                        Loop loop = new Loop();
                        loop.HasPart = msg2[iter];
                        iter++;
                        if (loop.HasPart == 1)
                        {
                            loop.PartCode = msg2[iter];
                            iter++;
                        }

                        loop.Code = BitConverter.ToInt16(msg2.Skip(iter).Take(2).ToArray(), 0);
                        iter += 2;

                        byte LoopName = msg2[iter];
                        iter++;
                        if (LoopName > 0)
                        {
                            loop.Name = Encoding.UTF8.GetString(msg2.Skip(iter).Take(LoopName).ToArray());
                            iter += LoopName;
                        }

                        loop.HasTypeId = msg2[iter];
                        iter++;
                        if (loop.HasTypeId == 1)
                        {
                            loop.TypeId = msg2[iter];
                            iter++;

                        }
                        loop.HasAddTypeId = msg2[iter];
                        iter++;
                        if (loop.HasAddTypeId == 1)
                        {
                            loop.AddTypeId = msg2[iter];
                            iter++;
                        }

                        loop.HasStateId = msg2[iter];
                        iter++;
                        if (loop.HasStateId == 1)
                        {
                            loop.StateId = msg2[iter];
                            iter++;
                        }

                        Object.Loops.Add(loop);
                    }
                }

                short OutsLen = BitConverter.ToInt16(msg2.Skip(iter).Take(2).ToArray(), 0);
                Object.OutsByte.AddRange(msg2.Skip(iter).Take(2).ToArray());
                iter += 2;
                if (OutsLen > 0)

                {
                    for (int i = 0; i < OutsLen; i++)
                    {
                        Out _out = new Out();
                        _out.Code = msg2[iter];
                        Object.OutsByte.Add(msg2[iter]);
                        iter++;
                        byte OutsName = msg2[iter];
                        Object.OutsByte.Add(msg2[iter]);
                        iter++;
                        if (OutsName > 0)
                        {
                            _out.Name = Encoding.UTF8.GetString(msg2.Skip(iter).Take(OutsName).ToArray());
                            Object.OutsByte.AddRange(msg2.Skip(iter).Take(OutsName).ToArray());
                            iter += OutsName;
                        }

                        _out.State = msg2[iter];
                        Object.OutsByte.Add(msg2[iter]);
                        iter++;
                        _out.OutHType = msg2[iter];
                        Object.OutsByte.Add(msg2[iter]);
                        iter++;
                        _out.Type = msg2[iter];
                        Object.OutsByte.Add(msg2[iter]);
                        iter++;

                        Object.Outs.Add(_out);

                    }
                }

                byte PartsLen = msg2[iter];
                Object.PartsByte.Add(PartsLen);
                iter++;
                if (PartsLen > 0)

                {
                    for (int i = 0; i < PartsLen; i++)
                    {
                        Part part = new Part();
                        part.Code = msg2[iter];
                        Object.PartsByte.Add(msg2[iter]);
                        iter++;
                        byte PartName = msg2[iter];
                        Object.PartsByte.Add(msg2[iter]);
                        iter++;
                        if (PartName > 0)
                        {
                            part.Name = Encoding.UTF8.GetString(msg2.Skip(iter).Take(PartName).ToArray());
                            Object.PartsByte.AddRange(msg2.Skip(iter).Take(PartName).ToArray());
                            iter += PartName;
                        }

                        part.HasStateId = msg2[iter];
                        Object.PartsByte.Add(msg2[iter]);
                        iter++;
                        if (part.HasStateId == 1)
                        {
                            part.StateId = msg2[iter];
                            Object.PartsByte.Add(msg2[iter]);
                            iter++;
                        }

                        part.HasFlag = msg2[iter];
                        Object.PartsByte.Add(msg2[iter]);
                        iter++;
                        if (part.HasFlag == 1)
                        {
                            part.Flag = msg2[iter];
                            Object.PartsByte.Add(msg2[iter]);
                            iter++;
                        }
                        Object.Parts.Add(part);


                    }
                }

                byte PinsLen = msg2[iter];
                iter++;
                if (PinsLen > 0)
                {
                    for (int i = 0; i < PinsLen; i++)
                    {
                        Pin pin = new Pin();
                        pin.Code = msg2[iter];
                        iter++;
                        byte PinName = msg2[iter];
                        iter++;
                        if (PinName > 0)
                        {
                            pin.Name = Encoding.UTF8.GetString(msg2.Skip(iter).Take(PinName).ToArray());
                            iter += PinName;
                        }

                        pin.State = msg2[iter];
                        iter++;
                        Object.Pins.Add(pin);
                    }
                }

                Object.HasVin = msg2[iter]; iter++;

                byte DateLen = msg2[iter];
                iter++;
                if (DateLen > 0)
                {
                    Object.Date = Encoding.UTF8.GetString(msg2.Skip(iter).Take(DateLen).ToArray());
                    iter += DateLen;
                }

                Object.HasTemperature = msg2[iter];
                iter++;
                if (Object.HasTemperature == 1)
                {
                    Object.Temperature = BitConverter.ToSingle(msg2.Skip(iter).Take(4).ToArray(), 0);
                    iter += 4;
                }

                Object.HasTfOP = msg2[iter]; iter++;
                if (Object.HasTfOP == 1)
                {
                    Object.UseTfOP = msg2[iter]; iter++;
                    if (Object.UseTfOP == 1)
                    {
                        Object.FailTfOP = msg2[iter]; iter++;
                    }
                }

                Object.HasEth = msg2[iter]; iter++;
                if (Object.HasEth == 1)
                {
                    Object.UseEth = msg2[iter]; iter++;
                    if (Object.UseEth == 1)
                    {
                        Object.FailEth = msg2[iter]; iter++;
                    }
                }

                Object.HasWifi = msg2[iter]; iter++;
                if (Object.HasWifi == 1)
                {
                    Object.UseWifi = msg2[iter]; iter++;
                    if (Object.UseWifi == 1)
                    {
                        Object.FailWifi = msg2[iter]; iter++;
                        if (Object.FailWifi == 0)
                        {
                            Object.HasRSSI = msg2[iter]; iter++;
                            if (Object.HasRSSI == 1)
                            {
                                Object.WifiRSSI = BitConverter.ToInt32(msg2.Skip(iter).Take(4).ToArray(), 0);
                                iter += 4;

                            }
                            Object.HasChannel = msg2[iter]; iter++;
                            if (Object.HasChannel == 1)
                            {
                                Object.wifiChannel = BitConverter.ToInt32(msg2.Skip(iter).Take(4).ToArray(), 0);
                                iter += 4;

                            }
                        }
                    }
                }

                Object.HasGSM = msg2[iter]; iter++;
                if (Object.HasGSM == 1)
                {
                    Object.UseGSM = msg2[iter]; iter++;
                    if (Object.UseGSM == 1)
                    {
                        Object.FailGSM = msg2[iter]; iter++;
                        if (Object.FailGSM == 0)
                        {
                            Object.SimList = new List<Sim>();
                            for (int i = 0; i < 2; i++)
                            {
                                Sim sim = new Sim();
                                sim.HasRSSI = msg2[iter]; iter++;
                                if (sim.HasRSSI == 1)
                                {
                                    sim.RSSI = BitConverter.ToInt32(msg2.Skip(iter).Take(4).ToArray(), 0);
                                    iter += 4;
                                    sim.State = msg2[iter]; iter++;
                                }
                                Object.SimList.Add(sim);
                            }
                        }

                    }
                }

                byte DeviceLen = msg2[iter];
                iter++;
                Object.Device = Encoding.UTF8.GetString(msg2.Skip(iter).Take(DeviceLen).ToArray());
                iter += DeviceLen;
                byte Firmwarelen = msg2[iter];
                iter++;
                Object.Firmware = Encoding.UTF8.GetString(msg2.Skip(iter).Take(Firmwarelen).ToArray());
                iter += Firmwarelen;
                if (msg2.Length - iter < 4  )
                {
                    Object.Latitude = -1F;
                }
                else
                {
                    Object.Latitude = BitConverter.ToSingle(msg2.Skip(iter).Take(4).ToArray(), 0);
                    iter += 4;
                }
                if ((msg2.Length - iter) < 4)
                {
                    Object.Longitude = -1F;
                }
                else
                {
                    Object.Longitude = BitConverter.ToSingle(msg2.Skip(iter).Take(4).ToArray(), 0);
                    iter += 4;
                }
                byte ObjectAddressLen = iter < msg2.Length ? msg2[iter++] : (byte)0;
                if (ObjectAddressLen > 0)
                    Object.Address = Encoding.UTF8.GetString(msg2.Skip(iter).Take(ObjectAddressLen).ToArray());
            }
            return Object;
        }

    }
}
