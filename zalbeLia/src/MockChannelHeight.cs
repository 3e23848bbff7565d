/*
 * Two IChannelHeight rules. The absolute one ignores the base height, and the relative one scales
 * it, so base 40 with factor 0.5 gives 20.
 */
namespace zalbeLia
{
    public class ChannelHeightAbsolute : IChannelHeight
    {
        double height;
        public double GetHeight(double baseHeight)
        {
            return height;
        }

        public ChannelHeightAbsolute(double height)
        {
            this.height = height;
        }
    }

    public class ChannelHeightRelative : IChannelHeight
    {
        double factor;
        public double GetHeight(double baseHeight)
        {
            return baseHeight * factor;
        }

        public ChannelHeightRelative(double factor)
        {
            this.factor = factor;
        }
    }
}
