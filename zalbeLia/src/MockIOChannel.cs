/*
 * A named IOChannel backed by a list of sub-channels. The count is read from that list, so it
 * always matches what callers have added through SubChannels.
 */
using System.Collections.Generic;

namespace zalbeLia
{
    public class MockIOChannel : IOChannel
    {
        public List<IOSubChannel> SubChannels
        {
            get
            {
                // Returns the field itself rather than a copy, so adding to this list is how
                // sub-channels get registered.
                return subChannels;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int SubChannelsCount
        {
            get
            {
                return subChannels.Count;
            }
        }
        private string name;
        private List<IOSubChannel> subChannels = new List<IOSubChannel>();

        public MockIOChannel(string name)
        {
            this.name = name;            
        }
        public override string ToString()
        {
            // Returns the name, so any conversion of the channel to text shows its name.
            return name; 
        }
    }
}
