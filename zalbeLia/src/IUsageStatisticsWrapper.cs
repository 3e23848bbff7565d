/*
 * Supplies the usage counts and the total recording length that UsageStatistics forwards.
 */
namespace zalbeLia
{
    public interface IUsageStatisticsWrapper
    {
        int GetNumPlaybacks();
        int GetNumRecordings();
        int GetNumSongLoads();
        long GetTotalRecordingLength();
    }
}
