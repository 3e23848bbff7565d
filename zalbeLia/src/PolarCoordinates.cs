/*
 * A polar position made of angle Alpha and radius R, both 0 by default.
 */
namespace zalbeLia
{
    public struct PolarCoordinates
    {
        public double Alpha;
        public double R;
        public PolarCoordinates(double a, double r) { Alpha = a; R = r; }
    }
}
