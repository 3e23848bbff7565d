/*
 * A test ISurroundParameters that keeps speaker states, input states and input coordinates in
 * plain lists indexed directly by the caller. The constructor sizes the speaker list from the
 * default 7.1 type and both input lists to two entries, all set to Normal, and no later call
 * resizes them.
 */
using System.Collections.Generic;

namespace zalbeLia
{
    public class MockSurroundParameters : ISurroundParameters
    {
        private List<SpeakerState> speakerStates;
        private List<SpeakerState> inputStates;
        /// <summary>
        /// Public and settable, but assigning a different type later does not resize speakerStates,
        /// which keeps the speaker count read at construction.
        /// </summary>
        public ISurroundType surroundType = new MockSurroundType();
        /// <summary>
        /// Stored on its own. Setting NumInputs changes no list, so valid input indexes stay
        /// bounded by the two coordinate and state entries.
        /// </summary>
        int numInputs = 1;
        private double lfeLevel;
        private bool lockInputChannelsRelativePosition;
        private List<PolarCoordinates> inputCoords;

        public bool LockInputChannelsRelativePosition
        {
            get
            {
                return lockInputChannelsRelativePosition;
            }
            set
            {
                lockInputChannelsRelativePosition = value;
            }
        }

        public void SetResponseSpeed(double speed)
        {
        }
        

        public MockSurroundParameters()
        {
            inputCoords = new List<PolarCoordinates>();
            // Two default coordinates, each with zero angle and zero radius, fix how many inputs
            // the lists can address.
            inputCoords.Add(new PolarCoordinates());
            inputCoords.Add(new PolarCoordinates());
            speakerStates = new List<SpeakerState>();
            // One Normal state per speaker of the default type, eight in all.
            foreach (ISurroundSpeaker s in surroundType.Speakers)
            {
                speakerStates.Add(SpeakerState.Normal);
            }
            inputStates = new List<SpeakerState>();
            foreach (PolarCoordinates p in inputCoords)
            {
                inputStates.Add(SpeakerState.Normal);
            }

        }

        public SpeakerState GetSpeakerState(int speaker)
        {
            // The index comes straight from the caller, so anything outside 0 to 7 for the default
            // type throws ArgumentOutOfRangeException.
            return speakerStates[speaker];     
        }

        public void SetSpeakerState(int speaker, SpeakerState s)
        {

            speakerStates[speaker] = s;         
        }
        
        public SpeakerState GetInputState(int inputCh)
        {
            return inputStates[inputCh];
        }

        public void SetInputState(int inputCh, SpeakerState s)
        {
            inputStates[inputCh] = s;
        }

        public PolarCoordinates GetCoordinates(int channel)
        {
            return inputCoords[channel];
        }

        public void SetCoordinates(int channel, PolarCoordinates p)
        {
            // PolarCoordinates is a struct, so the stored value is a copy and later changes to the
            // caller's variable do not reach it.
            inputCoords[channel] = p;
        }

        public int NumInputs
        {
            get
            {
                return numInputs;
            }
            set
            {
                this.numInputs = value;
            }
        }

        public void OpenProperties()
        {
        }

        public void SurroundConfiguration()
        {
        }


        public double LFELevel
        {
            get
            {
                return lfeLevel;
            }
            set
            {
                lfeLevel = value;
            }
        }

        public double GetGain(int forChannel, int forSpeaker)
        {
            // Returns the same value for every input and speaker pair, whatever their states.
            return 0.5;
        }

        public ISurroundType CurrentSurroundType
        {
            get
            {
                return surroundType;
            }
            set
            {
                surroundType = value;
            }
        }

        

        
    }
}
