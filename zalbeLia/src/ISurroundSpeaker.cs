/*
 * A speaker in a surround layout, made of its name, whether it is the LFE speaker, and its polar
 * position.
 */
namespace zalbeLia
{
    public interface ISurroundSpeaker
    {
        string Name
        {
            get;
        }

        bool IsLFE
        {
            get;
        }

        PolarCoordinates Coordinates
        {
            get;
        }
    }
}
