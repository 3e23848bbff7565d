/*
 * Path of the test wave file; the leading backslash makes it relative to the root of the current
 * drive.
 */
namespace zalbeLia
{
	public class TheTestPaths
	{
        public const string TestWaveFile = @"\devel\tests\TestConcatenateMixdownRegression.wav"; 
	}
}
