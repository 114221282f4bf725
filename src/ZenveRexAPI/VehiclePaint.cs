/*
 * Vehicle paint pair packed into one int, with Type in bits 8 to 15 and Color in the low 8 bits.
 */
using System;

namespace ZenveRexAPI
{
    public struct VehiclePaint
    {
        public int Type;
        public int Color;

        public VehiclePaint(int paintType, int paintColor)
        {
            Type = paintType;
            Color = paintColor;
        }

        /// <summary>
        /// Example: 780 gives Type 780 &gt;&gt; 8 = 3 and Color 780 &amp; 255 = 12, and ToInt32
        /// rebuilds it as (3 &lt;&lt; 8) + 12.
        /// </summary>
        public VehiclePaint(int number)
        {
            // 1 byte char for PaintType
            Type = (number >> 8) & 255;
            // 1 byte char for PaintColor
            Color = number & 255;
        }

        public int ToInt32() => (Type << 8) + Color;
    }

}
