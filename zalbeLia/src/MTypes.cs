/*
 * Declares the contracts of the timeline model: time values and spans, track items, channels and
 * songs, plus services for creating units, editing spans, reading colors and loading projects.
 * MTimeUnit, MTimeUnitSpan and ManagedStripeID implement the time and stripe parts. Channels are
 * requested and removed through MStripeID modes and identifiers. Collections come back as untyped
 * ArrayList, so callers must cast each element.
 */
using System.Collections;
using System.Drawing;

namespace zalbeLia
{
    public enum UIColors
    {
        mainUIBackground = 0,
    }

    public interface ITimeUnit
    {
        /// <summary>
        /// Writable, so a unit held by a span or track item can be changed in place by any code
        /// that shares its reference.
        /// </summary>
        long Time
        {
            get;
            set;
        }

        //// Abstract method
        ITimeUnit Add(ITimeUnit a);
        /// <summary>
        /// In MTimeUnit both operations return a fresh unit and leave the receiver and the argument
        /// unchanged.
        /// </summary>
        ITimeUnit Subtract(ITimeUnit a);
    }

    public interface ITimeMode
    {
        string name
        {
            get;
        }

        string text
        {
            get;
        }

        int customFps
        {
            get;
            set;
        }

        void SetFromString(ITimePos pos,  string str);
    }

    public interface ITimePos
    {
        string ToString();

        void SetFromString(string s);

        ITimeMode timeMode
        {
            get;
            set;
        }

        ArrayList GetTimeModes();

    }

    /// <summary>
    /// In MTimeUnitSpan an empty span has null Start and End, so IsEmpty must be checked before
    /// Length is read.
    /// </summary>
    public interface ITimeUnitSpan
    {
        bool IsEmpty();
        ITimeUnit Start
        {
            get;
        }

        ITimeUnit End
        {
            get;
        }

        ITimeUnit Length
        {
            get;
        }
    }

    public interface ITrackItem
    {
        ITimeUnit Offset
        {
            get;
            set;
        }

        float Speed
        {
            get;
            set;
        }

        ITimeUnit Length
        {
            get;
            set;
        }

        ITimeUnit Indent
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        int ZOrder
        {
            get;
            set;
        }

    }

    public interface IChannelHeight
    {
        double GetHeight(double baseHeight);
    };

    public interface IChannel
    {
        bool IsMIDI
        {
            get;
        }

        int numberOfParts
        {
            get;
        }

        ITimeUnit GetPartOffset(int part);

        ITimeUnit GetPartLength(int part);

        ITimeUnit GetPartLengthWithSpeed(int part);

        void AddPart(ITrackItem item);
        
        ArrayList Parts
        {
            get;
        }
        
        IChannelHeight ChannelHeight
        {
            get;
        }

        System.Drawing.Color ChannelColor
        {
            get;
        }

        void NormalizeZOrders();

        string Name
        {
            get;
            set;
        }

    }

    public interface ISong
    {
        /// <summary>
        /// Gets the channels.
        /// </summary>
        ArrayList GetChannels(MStripeID.StripeMode mode);

        void AddAudioTrack(string waveFile, ITimeUnit offset);

        void AddAudioTrack(string waveFile);

        /// <summary>
        /// ManagedStripeID equality depends only on Mode and Order, so two separately built
        /// identifiers with the same pair are equal.
        /// </summary>
        void RemoveChannel(MStripeID id);

        void AddChannel(IChannel ch);

        ITimeUnit TotalLength
        {
            get;
        }

        IChannel GetTrack(int track);
    }

    public interface InTrackFactory
    {
        ITimeUnit TimeUnit(long time);

        ITimeUnit TimeUnit();

        /// <summary>
        /// The two-argument and parameterless forms match MTimeUnitSpan's two constructors, one for
        /// a bounded span and one for an empty span.
        /// </summary>
        ITimeUnitSpan TimeUnitSpan(ITimeUnit a, ITimeUnit b);

        ITimeUnitSpan TimeUnitSpan();

        IWaveFile GetWaveFile(string fileName);
    }

    public interface InTrackEditing
    {
        void Cut(ITimeUnitSpan span);

        void Copy(ITimeUnitSpan span);

        void Paste(ITimeUnitSpan span);

        void Paste();

        void SelectTrack(int track);
    }

    public interface InTrackEnvironment
    {
        System.Drawing.Color GetColor(int colorCode);
    }

    public interface InTrackLoading
    {
        void LoadSong(string song);

        void LoadSong(string song, bool doingBackup);

        void NewProject();
    }

    public interface IWaveFile
    {
        string FileName
        {
            get;
            set;
        }

        string Format
        {
            get;
        }
    }
};
