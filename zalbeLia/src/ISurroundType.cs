/*
 * Describes a surround layout as a named, ordered speaker list. LFESpeaker gives the LFE speaker's
 * position in that list, and SpeakerState lists the Normal, Mute and Solo states.
 */
using System.Collections.Generic;

namespace zalbeLia
{
    public interface ISurroundType
    {

        string Name
        {
            get;
        }

        List<ISurroundSpeaker> Speakers
        {
            get;
        }

        int LFESpeaker
        {
            get;
        }

    }

    public enum SpeakerState
    {
        Normal,
        Mute,
        Solo
    }
}
