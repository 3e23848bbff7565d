/*
 * A fixed eight-speaker layout named "Surround 7.1", with GCSpeaker as a speaker record that
 * cannot change after construction. Angles are in radians with positive to the left: the front
 * pair sits at ±π/4, the surround pair behind, the side pair at ±π/2, the centre at 0 and the LFE
 * at the origin. LFESpeaker finds the LFE entry by scanning the list.
 */
using System;
using System.Collections.Generic;

namespace zalbeLia
{
    /// <summary>
    /// Name, LFE flag and position are set once in the constructor, and none of them has a setter.
    /// </summary>
    class GCSpeaker : ISurroundSpeaker
    {
        private string name;
        private bool lfe;
        private PolarCoordinates coords;
        public string Name
        {
            get
            {
                return name;
            }
        }

        public bool IsLFE
        {
            get
            {
                return lfe;
            }
        }

        public PolarCoordinates Coordinates
        {
            get
            {
                return coords;
            }
        }
        /// <summary>
        /// Returns 0.5 for any input and ignores the parameters object.
        /// </summary>
        public double GetGain(int forChannel, ISurroundParameters surroundParameters)
        {
            return 0.5;
        }
        public GCSpeaker(bool isLfe, String name, PolarCoordinates coords)
        {
            this.lfe = isLfe;
            this.name = name;
            this.coords = coords;
        }
        public override string ToString()
        {
            return Name;
        }
    }

    public class MockSurroundType : ISurroundType
    {

        public string Name
        {
            get
            {
                return "Surround 7.1";
            }
        }

        public List<ISurroundSpeaker> Speakers
        {
            get
            {
                // Every read builds a new list of new speaker objects, so edits to a returned list
                // are lost and instances differ between reads.
                List<ISurroundSpeaker> ret = new List<ISurroundSpeaker>();
                ret.Add(new GCSpeaker(false, "Left", new PolarCoordinates(Math.PI / 4, 1)));
                ret.Add(new GCSpeaker(false, "Right", new PolarCoordinates(-Math.PI / 4, 1)));
                ret.Add(new GCSpeaker(true, "Lfe", new PolarCoordinates(0, 0)));
                ret.Add(new GCSpeaker(false, "Center", new PolarCoordinates(0,1)));
                ret.Add(new GCSpeaker(false, "Surround Left", new PolarCoordinates(3 * Math.PI / 4, 1)));
                // 5π/4 equals -3π/4, which mirrors Surround Left's 3π/4 behind the listener.
                ret.Add(new GCSpeaker(false, "Surround Right", new PolarCoordinates(5 * Math.PI / 4, 1)));
                ret.Add(new GCSpeaker(false, "Side Left", new PolarCoordinates() { Alpha = Math.PI/2, R = 1 }));
                ret.Add(new GCSpeaker(false, "Side Right", new PolarCoordinates() { Alpha = -Math.PI/2, R = 1 }));
                return ret;
            }           
        }

        public override string ToString()
        {
            return Name;
        }

        public int LFESpeaker
        {
            get {
                // Indexes follow the Speakers order: Left is 0, Right is 1 and Lfe is 2, which is
                // returned. A result of -1 means no speaker has the LFE flag.
                int i = 0;
                foreach (ISurroundSpeaker s in Speakers) {
                    if (s.IsLFE)
                        return i; 
                    i++;
                }
                return -1;
            }
        }
    }
}
