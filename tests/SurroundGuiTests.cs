/*
 * Drives the surround panner editor the way a host and a user would, then checks what reaches the
 * host's parameters. Each test builds the editor with MakeGui over a RecordingParameters that has
 * two inputs. It then fires protected input handlers through Raise and Mouse, or clicks menu items
 * and buttons, and reads back parameter values or control text. Controls are looked up by their
 * designer names, and pixel positions assume the 408x356 size that MakeGui sets. Two tests show a
 * real form so that window handles exist, one for the cross-thread update and one for the tooltip.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SurroundVSTGui;
using Xunit;
using zalbeLia;

// Windows Forms controls are made and driven on the test's own thread, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test, so every test starts with fresh
    /// parameters.
    /// </summary>
    public class SurroundGuiTests
    {
        /// <summary>
        /// Records what the editor sends to the host's parameters.
        /// </summary>
        class RecordingParameters : MockSurroundParameters, ISurroundParameters
        {
            /// <summary>
            /// NaN can never equal a real speed, so any number found here must have been sent by
            /// the editor.
            /// </summary>
            public double speed = double.NaN;
            public bool propertiesOpened;
            /// <summary>
            /// Because the class lists ISurroundParameters again, calls made through the interface
            /// map to these new members rather than the base ones, which lets them record the
            /// values.
            /// </summary>
            public new void SetResponseSpeed(double speed) { this.speed = speed; }
            public new void OpenProperties() { propertiesOpened = true; }
        }

        RecordingParameters parameters = new RecordingParameters();

        public SurroundGuiTests()
        {
            // Two inputs make the lock button appear. The plain mock in the first test, with its
            // default input count, hides the button.
            parameters.NumInputs = 2;
        }

        /// <summary>
        /// Made as the example makes it: the host's parameters, then SetSurroundParameters; at the
        /// designer's 408x356, which Mono's font scaling would otherwise change.
        /// </summary>
        static SurroundGui MakeGui(ISurroundParameters parameters)
        {
            SurroundGui gui = new SurroundGui(parameters);
            gui.Size = new Size(408, 356);
            gui.SetSurroundParameters();
            return gui;
        }

        static Form Show(SurroundGui gui)
        {
            Form form = new Form();
            form.ClientSize = gui.Size;
            form.Controls.Add(gui);
            form.Show();
            // Handles the pending show messages so the form and its controls have handles before
            // the test goes on.
            Application.DoEvents();
            return form;
        }

        static SurroundControl Surround(SurroundGui gui)
        {
            return (SurroundControl)gui.Controls["surroundControl1"];
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by name and by the exact runtime type of e. A MouseEventArgs
            // therefore selects the handler that takes one, and EventArgs.Empty selects
            // OnClick(EventArgs).
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        static void Mouse(Control control, string method, MouseButtons button, Point p, int delta = 0)
        {
            // Sends a single click count. The delta only matters to OnMouseWheel.
            Raise(control, method, new MouseEventArgs(button, 1, p.X, p.Y, delta));
        }

        static Point Centre(Control control)
        {
            return new Point(control.Width / 2, control.Height / 2);
        }

        /// <summary>
        /// The Center speaker, straight up from the middle on the circle's edge: 356 px high less
        /// a margin gives a circle 304 px across.
        /// </summary>
        static Point CenterSpeaker(Control control)
        {
            // Holds only at the 408x356 size set in MakeGui: 152 is half the 304 px circle.
            return new Point(control.Width / 2, control.Height / 2 - 152);
        }

        static MenuItem ResponseSpeed(SurroundControl control, int entry)
        {
            // The third top-level menu item holds the response-speed choices. The tests show that
            // entry 1 sends 10, entry 4 sends 0.1 and entry 2 starts checked.
            return control.ContextMenu.MenuItems[2].MenuItems[entry];
        }

        [Fact]
        public void SetSurroundParametersShowsTheLayoutAndTheLockButtonOnlyForSeveralInputs()
        {
            SurroundGui gui = MakeGui(parameters);
            Assert.Equal("Surround 7.1", gui.Controls["configurationName"].Text);
            Assert.True(gui.Controls["lockStereo"].Visible);

            SurroundGui single = MakeGui(new MockSurroundParameters());
            Assert.False(single.Controls["lockStereo"].Visible);
        }

        [Fact]
        public void DraggingAnInputMarkerMovesItAndWithTheLockTheOtherInputsBySameChange()
        {
            // Lock and input 1's position are set before the editor is made, so the editor reads
            // them when it is built.
            parameters.LockInputChannelsRelativePosition = true;
            parameters.SetCoordinates(1, new PolarCoordinates(0.3, 0.5));
            SurroundControl surround = Surround(MakeGui(parameters));
            Point p = Centre(surround);

            // Input 0 still has default coordinates, so its marker sits in the middle, where the
            // press grabs it.
            Mouse(surround, "OnMouseDown", MouseButtons.Left, p);
            p.X += 60;
            Mouse(surround, "OnMouseMove", MouseButtons.Left, p);
            Mouse(surround, "OnMouseUp", MouseButtons.Left, p);

            // 60 px right of the middle: at the right, 60 of the circle's 152 px radius out.
            Assert.Equal(-Math.PI / 2, parameters.GetCoordinates(0).Alpha, 6);
            Assert.Equal(60.0 / 152, parameters.GetCoordinates(0).R, 6);
            // Input 1 receives the same change: its angle goes from 0.3 to 0.3 - π/2, and its
            // radius from 0.5 to 0.5 + 60/152, about 0.895.
            Assert.Equal(0.3 - Math.PI / 2, parameters.GetCoordinates(1).Alpha, 6);
            Assert.Equal(0.5 + 60.0 / 152, parameters.GetCoordinates(1).R, 6);
        }

        [Fact]
        public void ClickingASpeakerSolosItAndAgainMakesItNormal()
        {
            SurroundControl surround = Surround(MakeGui(parameters));

            // Speaker 3 is Center. A click cycles it from Normal to Solo, and a second click
            // returns it to Normal.
            Mouse(surround, "OnMouseDown", MouseButtons.Left, CenterSpeaker(surround));
            Assert.Equal(SpeakerState.Solo, parameters.GetSpeakerState(3));
            Mouse(surround, "OnMouseDown", MouseButtons.Left, CenterSpeaker(surround));
            Assert.Equal(SpeakerState.Normal, parameters.GetSpeakerState(3));
        }

        [Fact]
        public void TheMenuHidesVolumesAndMovesTheResponseSpeedCheckWithoutShowingVolumesAgain()
        {
            SurroundControl surround = Surround(MakeGui(parameters));
            // The second top-level item is the show-volumes toggle.
            MenuItem showVolumes = surround.ContextMenu.MenuItems[1];
            Assert.True(showVolumes.Checked);
            showVolumes.PerformClick();
            Assert.False(showVolumes.Checked);

            ResponseSpeed(surround, 1).PerformClick();
            Assert.True(ResponseSpeed(surround, 1).Checked);
            Assert.False(ResponseSpeed(surround, 2).Checked);
            Assert.Equal(10, parameters.speed);
            // Choosing a speed leaves the volumes hidden.
            Assert.False(surround.ContextMenu.MenuItems[1].Checked);

            // The next test shows that the chosen speed outlives this control, so the default is
            // picked again to leave later tests unaffected.
            ResponseSpeed(surround, 2).PerformClick();
        }

        [Fact]
        public void ParametersHandedInLaterGetTheVerySlowSpeedThatWasChosen()
        {
            SurroundControl surround = Surround(MakeGui(parameters));
            ResponseSpeed(surround, 4).PerformClick();
            try
            {
                // Because speed starts as NaN, the 0.1 asserted below can only come from the
                // choice made on the other editor.
                RecordingParameters later = new RecordingParameters();
                MakeGui(later);
                Assert.Equal(0.1, later.speed);
                // The first editor's menu still marks the very slow entry.
                Assert.True(ResponseSpeed(surround, 4).Checked);
            }
            finally
            {
                // Runs even when an assertion fails, so the shared speed goes back to the default.
                ResponseSpeed(surround, 2).PerformClick();
            }
        }

        [Fact]
        public void MovingTheFaderSetsTheLfeLevelAndItsLabel()
        {
            SurroundGui gui = MakeGui(parameters);
            Control fader = gui.Controls["lfeSlider"];

            // One wheel notch up from the bottom moves the fader by its SmallChange of 10.
            Mouse(fader, "OnMouseWheel", MouseButtons.None, Point.Empty, 120);

            // Through the AVFader stub, the notch gives 0 + 10 * 120 / 120 = 10, so the expected
            // gain is that of fader position 10 on a 0..3000 scale.
            double level = new Decibels(0, 3000).ValueFromSlider(10);
            Assert.Equal(level, parameters.LFELevel);
            Assert.Equal("LFE: " + Decibels.ToString(level) + " dB", gui.Controls["lfeLevelLabel"].Text);
        }

        [Fact]
        public void DecibelsMapFaderPositionsToGainsAndBack()
        {
            Decibels db = new Decibels(0, 3000);
            // Position 0 is silence: gain 0, shown as "-Inf".
            Assert.Equal(0, db.ValueFromSlider(0));
            Assert.Equal("-Inf", Decibels.ToString(db.ValueFromSlider(0)));
            Assert.Equal(1, db.ValueFromSlider(3000), 9);
            // Position 1200 of 3000 comes out at -32 dB.
            Assert.Equal(-32, Decibels.ToDb(db.ValueFromSlider(1200)), 6);

            Assert.Equal(0, db.ValueToSlider(0));
            // Gains outside 0..1 are clamped to the ends of the fader.
            Assert.Equal(0, db.ValueToSlider(-1));
            Assert.Equal(3000, db.ValueToSlider(1));
            Assert.Equal(3000, db.ValueToSlider(2));
            // A round trip may land one step off because of rounding.
            Assert.InRange(db.ValueToSlider(db.ValueFromSlider(600)), 599, 601);
            Assert.InRange(db.ValueToSlider(db.ValueFromSlider(2400)), 2399, 2401);
        }

        [Fact]
        public void ClickingTheLfeBoxSolosTheLfeSpeaker()
        {
            SurroundGui gui = MakeGui(parameters);
            // Speaker 2 is the LFE, so clicking its box solos that speaker.
            Raise(gui.Controls["lfeMuteSolo"], "OnClick", EventArgs.Empty);
            Assert.Equal(SpeakerState.Solo, parameters.GetSpeakerState(2));
        }

        [Fact]
        public void TheLockButtonTogglesTheLock()
        {
            Button lockStereo = (Button)MakeGui(parameters).Controls["lockStereo"];
            lockStereo.PerformClick();
            Assert.True(parameters.LockInputChannelsRelativePosition);
            lockStereo.PerformClick();
            Assert.False(parameters.LockInputChannelsRelativePosition);
        }

        [Fact]
        public void AThumbnailHidesTheControlsAndARightClickOpensTheProperties()
        {
            SurroundGui gui = MakeGui(parameters);
            // At thumbnail size, each of the listed controls is hidden.
            gui.Size = new Size(150, 150);
            foreach (string name in new string[] { "lfeSlider", "lfeLevelLabel", "lfeMuteSolo", "configurationName", "lockStereo" })
            {
                Assert.False(gui.Controls[name].Visible, name);
            }

            SurroundControl surround = Surround(gui);
            // At this size there is no context menu, and a right-click calls OpenProperties
            // instead.
            Mouse(surround, "OnMouseDown", MouseButtons.Right, Centre(surround));
            Assert.Null(surround.ContextMenu);
            Assert.True(parameters.propertiesOpened);
        }

        [Fact]
        public void UpdateAllFromTheHostsThreadUpdatesTheLabelOnTheControlsThread()
        {
            SurroundGui gui = MakeGui(parameters);
            using (Form form = Show(gui))
            {
                Control label = gui.Controls["lfeLevelLabel"];
                parameters.LFELevel = 0.5;
                // On the control's own thread, the label changes at once.
                gui.UpdateAll();
                Assert.Equal("LFE: " + Decibels.ToString(0.5) + " dB", label.Text);

                parameters.LFELevel = 0.25;
                Thread host = new Thread(gui.UpdateAll);
                host.Start();
                Assert.True(host.Join(5000));
                // Once the other thread has ended, the label still shows the old text, so the
                // update must be queued for the control's thread.
                Assert.Equal("LFE: " + Decibels.ToString(0.5) + " dB", label.Text);
                // Pumps messages for up to about a second until the queued update lands.
                for (int i = 0; i < 100 && label.Text != "LFE: " + Decibels.ToString(0.25) + " dB"; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal("LFE: " + Decibels.ToString(0.25) + " dB", label.Text);
            }
        }

        [Fact]
        public void TheTooltipNamesTheSpeakerUnderThePointerAndItsState()
        {
            // Center is soloed before the editor reads the parameters.
            parameters.SetSpeakerState(3, SpeakerState.Solo);
            SurroundGui gui = MakeGui(parameters);
            using (Form form = Show(gui))
            {
                SurroundControl surround = Surround(gui);
                // Moves the real pointer to the same point the faked move reports.
                Cursor.Position = surround.PointToScreen(CenterSpeaker(surround));
                Mouse(surround, "OnMouseMove", MouseButtons.None, CenterSpeaker(surround));

                // The tooltip is a private field, so it is read by reflection.
                ToolTip tip = (ToolTip)typeof(SurroundControl).GetField("toolTip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(surround);
                // Only the beginning is checked. The text may continue after the state.
                Assert.StartsWith("Center " + "speaker" + " [Soloed]", tip.GetToolTip(surround));
            }
        }
    }
}
