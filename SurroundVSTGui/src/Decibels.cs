/*
 * Maps an integer slider position to a linear gain ratio and back along two straight segments in
 * decibels: 0.35 dB per percent of travel from the top down to half travel, 1.45 dB per percent
 * below that, and zero gain at the slider minimum.
 */
using System;

namespace SurroundVSTGui
{
    class Decibels
    {
        public int Minimum = 0;  //slider0 is minimum
        public int Maximum = 100;
        private const double threshold1 = 0.5;   //for 127 different levels
        private const double coeff1 = 0.35;  //after threshold1. expressed in decibels
        private const double coeff2 = 1.1;      //before threshold1. expressed in decibels
        double thresholdCalc;
        public Decibels(int Minimum, int Maximum)
        {
            this.Maximum = Maximum;
            this.Minimum = Minimum;
            // Gain at half travel, 10^(-0.875) ≈ 0.133 or -17.5 dB; ValueToSlider uses it to
            // choose which segment to invert.
            thresholdCalc = Math.Pow(10, (-coeff1 * threshold1 * 100 / 20));
        }

        public static double ToDb(double r)
        {
            return 20 * Math.Log10(r);
        }

        public static string ToString(double r)
        {
            if (r == 0)
            {
                return "-Inf";
            }
            else
            {
                return ToDb(r).ToString("F1");
            }
        }

        public double ValueFromSlider(int currentVal)
        {

            if (currentVal == Minimum)
            {
                return 0;
            }
            // With 0..100, slider 25 gives -26.25 dB plus -27.5 dB from the lower segment, -53.75
            // dB in all, a ratio near 0.002.
            double cValue = (double)currentVal / (Maximum - Minimum);

            double cNorm = Math.Pow(10, (coeff1 * (cValue - 1) * 100) / 20);

            if (cValue < threshold1)
            {
                cNorm *= Math.Pow(10, (coeff2 * (cValue - threshold1) * 100) / 20);
            }
            return cNorm;
        }

        public int ValueToSlider(double value)
        {
            if (value <= 0)
            {
                return Minimum;
            }
            if (value >= 1)
            {
                return Maximum;
            }
            double normal;
            if (value <= thresholdCalc)
            {
                // Inverts dB = 145c − 90: 0.2·log10(value) is dB/100, so c = (0.9 + dB/100) /
                // 1.45.
                normal = 0.9 + 0.2 * Math.Log10(value);
                normal /= (coeff1 + coeff2);
                normal *= (Maximum - Minimum);
            }
            else
            {
                normal = (Maximum - Minimum) * (1 + (1.0 / coeff1 / 5) * Math.Log10(value));
            }

            return (int)(normal);
        }
    }
}
