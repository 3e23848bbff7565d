/*
 * A lazily created singleton that returns usage counts by forwarding each property read to an
 * IUsageStatisticsWrapper. SetWrapper must be called before any property is read, or that read
 * throws NullReferenceException.
 */
using System;

namespace zalbeLia
{
    [Serializable]
    public class UsageStatistics
    {
        /// <summary>
        /// As a static field, the singleton reference is not part of a serialised instance; only
        /// the wrapper field is.
        /// </summary>
        static UsageStatistics _instance;
        IUsageStatisticsWrapper wrapper;

        public static UsageStatistics Instance
        {
            get { 
                if(_instance == null) {
                    _instance = new UsageStatistics();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Replaces any earlier wrapper, so later reads go to the new one.
        /// </summary>
        public void SetWrapper(IUsageStatisticsWrapper wrapper) {
            this.wrapper = wrapper;
        }
        
        public int NumPlaybacks {
            get {
                return wrapper.GetNumPlaybacks();
            }
        }

        public int NumRecordings {
            get {
                return wrapper.GetNumRecordings();
            }
        }

        public long TotalRecordingLength {
            get {
                return wrapper.GetTotalRecordingLength();
            }
        }

        public int SongsLoaded {
            get {
                return wrapper.GetNumSongLoads();
            }
        }
    }
}
