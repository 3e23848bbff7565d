/*
 * An IOChannelsConfiguration whose channel list is assigned from outside through a setter that the
 * interface lacks. Channels reads null until it is set.
 */
using System.Collections.Generic;

namespace zalbeLia
{
    public class MockIOChannelsConfiguration : IOChannelsConfiguration
    {        
        private List<IOChannel> channels;
        public List<IOChannel> Channels
        {
            get
            {
                return channels;
            }
            set
            {
                this.channels = value;
            }
        }
    }
}
