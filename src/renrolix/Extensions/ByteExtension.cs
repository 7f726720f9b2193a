using System;
using System.Collections.Generic;

namespace renrolix.Extensions
{
    public static class ByteExtension
    {
        public static bool[] ConvertToBoolArray(this byte data)
        {
            bool[] value = new bool[8];
            for (int i = 0; i < 8; i++)
            {
                value[i] = ((data & (1 << i)) != 0);
            }
            Array.Reverse(value);
            return value;

        }
        public static List<bool> ConvertArrayToBoolList(this byte[] data)
        {
            List<bool> value = new List<bool>();
            foreach (var item in data)
            {
                value.AddRange(item.ConvertToBoolArray());
            }
            return value;
        }
    }
}
