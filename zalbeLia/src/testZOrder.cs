using ntTest;
using nTrackCore;

namespace zalbeLia
{
    // Bugprojekt - new project and some action. 
    public class testZOrder : TestCaseNewPrj
    {
        /// <summary>
        /// Empty, so it passes when the new project setup succeeds.
        /// </summary>
        public void testZ()
        {
        }

    }
}
