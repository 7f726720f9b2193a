using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FenneLor.Cloud.Receive
{
    public class LoginReceive
    {
        /// <summary>
        /// Код операции Авторизация
        /// </summary>
        public byte Op;                 //операция авторизация

        /// <summary>
        /// 0 разрешен доступ к личному кабинету
        /// 1 неверный код
        /// </summary>
        public byte? WCode;                 //1 неверный код 

        /// <summary>
        /// 0 аккаунт не заблокирован
        /// 1 аккаунт заблокирован выдает если WCode 0
        /// </summary>
        public byte? Blocked;               //1 если аккаунт блокирован 

        /// <summary>
        /// 0 Демо аккаунт
        /// 1 админ
        /// 2 Полномочия заданы
        /// </summary>
        public byte Role;                   //1 если админ, 2 только если заданы права на пульт

        /// <summary>
        /// Лист параметров прав собственника
        /// </summary>
        public byte[] RigtsByte;            //Строка с ограничениями
        /// <summary>
        /// Битовый массив параметров прав собственника
        /// </summary>
        public BitArray Rights;

        /// <summary>
        /// id сессии для последующей работы
        /// </summary>
        public int? Session;              //id сессии

        List<byte> Msg;

        public LoginReceive(List<byte> Msg)
        {
            this.Msg = Msg;
        }

        public void UnPack()
        {
            Msg.RemoveAt(0);
            Msg.RemoveAt(Msg.Count - 1);
            Op = Msg[0];
            Msg.RemoveAt(0);
            WCode = Msg[0];
            Msg.RemoveAt(0);
            if (WCode == 0)
            {
                Blocked = Msg[0];
                Msg.RemoveAt(0);
                if (Blocked == 0)
                {
                    Role = Msg[0];
                    Msg.RemoveAt(0);

                    if (Role != 1 && Role != 2)
                    {
                        RigtsByte = Msg.Take(5).ToArray();
                        Msg.RemoveRange(0, 5);
                        Rights = new BitArray(RigtsByte);
                    }

                    Session = BitConverter.ToInt32(Msg.Take(4).ToArray(), 0);
                }
            }
        }
    }
}
