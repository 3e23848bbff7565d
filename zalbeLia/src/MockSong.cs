/*
 * An in-memory song for tests that holds only a track list. Channels are appended with AddChannel
 * and read back by index or as the whole list, and TotalLength scans these tracks to find the
 * latest end among them.
 */
using System;
using System.Collections;

namespace zalbeLia
{
    public class MockSong : ISong
    {
        ArrayList theTracks = new ArrayList();

        public IChannel GetTrack(int track)
        {
            // Track indices are positions in the track list. An index out of range throws.
            return (IChannel)GetChannels(MStripeID.StripeMode.Track)[track];
        }

        public ArrayList GetChannels(MStripeID.StripeMode mode)
        {
            // Only Track mode is modelled. Any other mode throws ApplicationException.
            if (mode != MStripeID.StripeMode.Track)
                throw new ApplicationException("Unsupported channel");
            // The live list is returned, so changes made through it show up in GetTrack and
            // TotalLength.
            return theTracks;
        }

        public void AddAudioTrack(string waveFile, ITimeUnit offset) {
        }

        public void AddAudioTrack(string waveFile)
        {
        }

        public void RemoveChannel(MStripeID id)
        {
        }

        public void AddChannel(IChannel ch)
        {
            theTracks.Add(ch);
        }
       
        public ITimeUnit TotalLength
        {
            get
            {
                // For each non-empty track only the part at the highest index counts, as its
                // offset plus its length. Track ends of 150 and 210 give 210, and no parts at all
                // gives 0.
                ITimeUnit total = new MTimeUnit(0);
                foreach (IChannel ch in GetChannels(MStripeID.StripeMode.Track))
                {
                    if (ch.numberOfParts > 0)
                    {
                        total = new MTimeUnit(Math.Max(total.Time, ch.GetPartOffset(ch.numberOfParts - 1).Add(ch.GetPartLength(ch.numberOfParts - 1)).Time));
                    }
                }
                return total;
            }
        }
    }
}
