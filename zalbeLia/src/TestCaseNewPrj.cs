/*
 * A test base whose setUp starts a new project, so ntrack.Instance must already be set.
 */
using ntTest;

namespace zalbeLia
{
    public class TestCaseNewPrj: TestCase
    {
        public override void setUp()
        {
            ntrack.Instance.loading.NewProject();
        }
    }
}
