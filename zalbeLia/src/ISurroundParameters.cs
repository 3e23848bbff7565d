/*
 * Sets out the surround panning settings. These are a polar position and a Normal, Mute or Solo
 * state for each input, and a state for each speaker. It also covers an LFE level, the active
 * speaker layout and a gain for each input and speaker pair, with inputs and speakers addressed by
 * integer index.
 */
namespace zalbeLia
{
    public interface ISurroundParameters
    {

        PolarCoordinates GetCoordinates(int channel);

        void SetCoordinates(int channel, PolarCoordinates channelCoordinates);

        SpeakerState GetInputState(int inputCh);

        void SetInputState(int inputCh, SpeakerState state);
       
        int NumInputs
        {
            get;            
        }

        ISurroundType CurrentSurroundType
        {
            get;
        }

        void SetResponseSpeed(double speed);

        bool LockInputChannelsRelativePosition
        {
            get;
            set;
        }

        void SetSpeakerState(int speaker, SpeakerState state);

        SpeakerState GetSpeakerState (int speaker);

        double LFELevel
        {
            get;
            set;
        }

        void OpenProperties();

        void SurroundConfiguration();

        double GetGain(int forChannel, int speaker);
    }
}
