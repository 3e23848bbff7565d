/*
 * An in-memory IChannel for tests that keeps its parts in an ArrayList and answers offset and
 * length queries by part index. Parts go in through AddPart or through the live Parts list, and
 * every lookup casts the stored element to ITrackItem.
 */
using System.Collections;
using System.Drawing;

namespace zalbeLia
{
    public class MockChannel : IChannel
    {
        /// <summary>
        /// Every element must be an ITrackItem, because GetPart casts each one it reads and
        /// anything else throws InvalidCastException on lookup.
        /// </summary>
        private ArrayList parts = new ArrayList();
        private bool isMidi;
        private float displayHeight = 1f;
        public MockChannel(bool isMidi)
        {
            this.isMidi = isMidi;
        }

        public int numberOfParts
        {
            get { return parts.Count; }
        }

        private ITrackItem GetPart(int part)
        {
            return (ITrackItem)parts[part];
        }

        public System.Collections.ArrayList Parts { 
            get { return parts; } 
        }

        public ITimeUnit GetPartOffset(int part)
        {
            return GetPart(part).Offset;         
        }

        public ITimeUnit GetPartLength(int part)
        {
            return GetPart(part).Length;         
        }

        /// <summary>
        /// The part's length divided by its Speed: length 1000 at speed 2 gives 500.
        /// </summary>
        public ITimeUnit GetPartLengthWithSpeed(int part)
        {
            ITrackItem item = GetPart(part);
            // The cast truncates the quotient: length 1001 at speed 2 gives 500.5, which is stored
            // as 500.
            return new MTimeUnit((long)(item.Length.Time / (double)item.Speed));
        }

        public void AddPart(ITrackItem item)
        {
            parts.Add(item);
        }

        public IChannelHeight ChannelHeight
        {
            get {
                // With factor 1 the channel height equals whatever base height the caller passes,
                // and each read returns a new object.
                return new ChannelHeightRelative(displayHeight);
            }
        }
        public Color ChannelColor
        {
            get {
                return Color.Gainsboro;
            }
        }


        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public void NormalizeZOrders()
        {
        }

        public bool IsMIDI
        {
            get { return isMidi; }
        }

    }
}
