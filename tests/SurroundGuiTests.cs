using System.Windows.Forms;
using SurroundVSTGui;
using Xunit;
using zalbeLia;

// Windows Forms controls are made and driven on the test's own thread, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SurroundGuiTests
    {
        /// <summary>
        /// Made as the example makes it: the host's parameters, then SetSurroundParameters.
        /// </summary>
        static SurroundGui MakeGui(MockSurroundParameters parameters)
        {
            SurroundGui gui = new SurroundGui(parameters);
            gui.SetSurroundParameters();
            return gui;
        }

        static MockSurroundParameters TwoInputs()
        {
            MockSurroundParameters parameters = new MockSurroundParameters();
            parameters.NumInputs = 2;
            return parameters;
        }

        [Fact]
        public void SetSurroundParametersShowsTheLayoutAndTheLockButtonOnlyForSeveralInputs()
        {
            SurroundGui gui = MakeGui(TwoInputs());
            Assert.Equal("Surround 7.1", gui.Controls["configurationName"].Text);
            Assert.True(gui.Controls["lockStereo"].Visible);

            SurroundGui single = MakeGui(new MockSurroundParameters());
            Assert.False(single.Controls["lockStereo"].Visible);
        }
    }
}
