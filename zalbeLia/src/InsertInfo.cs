/*
 * Carries the options for an insert operation: a start, a length and a set of flags.
 * askInsertFromClipboard only reads back wavDataInClipboard, so it cannot be set on its own.
 */
namespace zalbeLia
{
    public class InsertInfo
    {
        public ITimePos start;
        public ITimePos length;
        public bool moveMarkers;
        public bool moveRithmChanges;
        public bool applyToAllTracks;
        public bool insertFromClipboard;
        public bool editModeDestructive;
        public bool success;
        public bool wavDataInClipboard;
        public bool askInsertFromClipboard {
            get
            {
                return wavDataInClipboard;
            }
        }
        public bool autoStart;


    }
}
