/*
 * Describes an I/O channel configuration as a list of named channels, each with its own list of
 * named sub-channels.
 */
using System.Collections.Generic;

namespace zalbeLia
{
    public interface IOChannelsConfiguration
    {
        List<IOChannel> Channels { get ; }
    }
    public interface IOChannel
    {
        string Name { get; }
        int SubChannelsCount { get; }
        List<IOSubChannel> SubChannels { get; }
    }
    public interface IOSubChannel
    {
        string Name { get; }
    }
}
