/*
 * Produces random 16-bit values drawn from a range and scaled by a factor, one generator per
 * instance.
 */
using System;
using System.Linq;

namespace Common.Virtual
{
    class KeyData
    {
        System.Random r;
        public double Min { get; set; }
        public double Max { get; set; }
        public double Multiply { get; set; }

        public KeyData(double min, double max, double multiply)
        {
            this.Min = min;
            this.Max = max;
            this.Multiply = multiply;

            r = new System.Random();
        }

        public short GetRandomValue()
        {
            double d = r.NextDouble();

            // Picks a point between Min and Max and scales it. For Min 20, Max 30, Multiply 10 and
            // d 0.5, this gives 25 × 10 = 250. Convert.ToInt16 rounds to the nearest integer and
            // throws OverflowException outside −32768..32767.
            return Convert.ToInt16((this.Min + (this.Max - this.Min) * d) * this.Multiply);
        }
    }
}
