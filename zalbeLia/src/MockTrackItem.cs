/*
 * A settable ITrackItem for tests, with time values starting at zero, z-order 0 and speed 1. Its
 * fields are public and also wrapped by properties, so either route changes the same value.
 */
namespace zalbeLia
{ 
    public class MockTrackItem : ITrackItem
    {
        /// <summary>
        /// Each item gets its own MTimeUnit instances, so items built with these defaults share no
        /// time objects.
        /// </summary>
        public ITimeUnit offset = new MTimeUnit(0);
        public ITimeUnit length = new MTimeUnit(0);
        public ITimeUnit indent = new MTimeUnit(0);
        public string name = "";
        private int zOrder = 0;

        public ITimeUnit Offset { get { return offset; } set { offset = value; } }
        public ITimeUnit Length { get { return length; } set { length = value; } }
        public ITimeUnit Indent { get { return indent; } set { indent = value; } }

        public string Name { get { return name; } set { name = value; } }
        public int ZOrder { get { return zOrder; } set { zOrder = value; } }
        /// <summary>
        /// Defaults to 1.0. MockChannel.GetPartLengthWithSpeed divides Length by it.
        /// </summary>
        float speed = 1.0f;

        public float Speed { get { return speed; } set { speed = value; } }

        public MockTrackItem()
        {
        }
    }
}
