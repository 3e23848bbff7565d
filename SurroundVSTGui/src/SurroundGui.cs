/*
 * Shows a surround panner beside an LFE fader, LFE level label, LFE mute/solo picture,
 * configuration link and stereo-lock button, keeping all of them in step with one
 * ISurroundParameters object. After construction, SetSurroundParameters has to be called to hand
 * the parameters to the panner and sync every widget. UpdateAll refreshes the widgets later and
 * moves itself onto the UI thread when needed. When the control's smaller side drops under 200
 * pixels, it collapses to a thumbnail showing only the panner, and every resize checks this again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using zalbeLia;

namespace SurroundVSTGui
{
    public partial class SurroundGui : UserControl
    {
        /// <summary>
        /// Shared with surroundControl1; every widget here reads its state from this object and
        /// writes user changes back to it.
        /// </summary>
        ISurroundParameters surroundParameters;

        /// <summary>
        /// Init matches neither layout, so the first ShowAsThumbnail call always applies one of
        /// them in full.
        /// </summary>
        private enum ShowingAsThumbnail { Init, Thumbnail, Normal };
        ShowingAsThumbnail showingAsThumbnail = ShowingAsThumbnail.Init;

        private delegate void VoidDelegate();
        Decibels db;

        /// <summary>
        /// The Decibels helper is built after InitializeComponent because it takes its range from
        /// lfeSlider, which exists only once the designer code has run.
        /// </summary>
        public SurroundGui(ISurroundParameters surroundParameters)
        {
            this.surroundParameters = surroundParameters;

            InitializeComponent();

            // Setup Decibels helper
            db = new Decibels(lfeSlider.Minimum, lfeSlider.Maximum);
        }

        /// <summary>
        /// Order matters: the lock button's visibility must be set before UpdateLockStereo, which
        /// skips a hidden button, and ShowAsThumbnail comes last so the layout is applied once the
        /// widgets hold current values.
        /// </summary>
        public void SetSurroundParameters()
        {
            surroundControl1.SetSurroundParameters(surroundParameters);
            ShowHideLockStereo();
            UpdateLockStereo();
            UpdateLFE();
            UpdateConfiguration();
            ShowAsThumbnail();
        }

        void ShowHideLockStereo()
        {
            if (surroundParameters.NumInputs <= 1 || IsThumbnail)
            {
                lockStereo.Visible = false;
                return;
            }

            lockStereo.Visible = true;
        }

        void UpdateConfiguration()
        {
            configurationName.Text = surroundParameters.CurrentSurroundType.Name;
        }

        /// <summary>
        /// A hidden control is not refreshed at all. A call from another thread is queued with
        /// BeginInvoke, so the caller returns before the refresh happens.
        /// </summary>
        public void UpdateAll()
        {
            if (!Visible)
                return;

            if (InvokeRequired) {
                BeginInvoke(new VoidDelegate(UpdateAll));
                return;
            }

            surroundControl1.UpdateAll();

            UpdateLFE();
            UpdateConfiguration();
            UpdateLockStereo();
        }

        /// <summary>
        /// For example, the designer size 408x356 is normal, while 150x300 is a thumbnail because
        /// its smaller side, 150, is under 200.
        /// </summary>
        bool IsThumbnail
        {
            get { return (Math.Min(Height, Width) < 200); }
        }

        /// <summary>
        /// In normal layout a strip as wide as the LFE fader is left on the right. At width 408
        /// with the 27-pixel fader, the panner gets 381.
        /// </summary>
        void PositionSurroundControl()
        {
            if (IsThumbnail) {
                surroundControl1.Top = 0;
                surroundControl1.Left = 0;
                surroundControl1.Width = Width - 2;
                surroundControl1.Height = Height;

            } else {
                surroundControl1.Top = 0;
                surroundControl1.Left = 0;
                surroundControl1.Width = Width - lfeSlider.Width;
                surroundControl1.Height = Height;
            }

        }

        /// <summary>
        /// The state check toggles visibility only on a change between layouts, but the panner is
        /// repositioned on every call.
        /// </summary>
        void ShowAsThumbnail()
        {
            if (IsThumbnail) {

                if (showingAsThumbnail != ShowingAsThumbnail.Thumbnail) {

                    lfeSlider.Visible = false;
                    lfeLevelLabel.Visible = false;
                    lfeMuteSolo.Visible = false;
                    configurationName.Visible = false;
                    ShowHideLockStereo();

                    showingAsThumbnail = ShowingAsThumbnail.Thumbnail;
                }


            } else {

                if (showingAsThumbnail != ShowingAsThumbnail.Normal) {

                    lfeSlider.Visible = true;
                    lfeLevelLabel.Visible = true;
                    lfeMuteSolo.Visible = true;

                    configurationName.Visible = true;
                    ShowHideLockStereo();
                    UpdateLockStereo();

                    showingAsThumbnail = ShowingAsThumbnail.Normal;
                }

            }

            PositionSurroundControl();
        }


        private void SurroundGui_Resize(object sender, EventArgs e)
        {
            ShowAsThumbnail();
            surroundControl1.Invalidate();
        }



        #region LFE
        /// <summary>
        /// Converts the fader position into an LFE level through the Decibels helper.
        /// </summary>
        double LFECurrentLevel()
        {
            return db.ValueFromSlider(lfeSlider.Value);
        }

        /// <summary>
        /// The new level is stored first, and then the label and fader are redrawn from the stored
        /// value rather than from the fader. As a result, they show whatever the parameters object
        /// kept.
        /// </summary>
        private void lfeSlider_ValueChanged(object sender, EventArgs e)
        {
            surroundParameters.LFELevel = LFECurrentLevel();
            UpdateLFELabel();
            UpdateLFESlider();
        }

        void UpdateLFESlider()
        {
            lfeSlider.Value = db.ValueToSlider(surroundParameters.LFELevel);
        }

        void UpdateLFELabel()
        {
            lfeLevelLabel.Text = "LFE: " + Decibels.ToString(surroundParameters.LFELevel) + " dB"; 
        }

        void UpdateLFE()
        {
            UpdateLFESlider();
            UpdateLFELabel();
            UpdateLFEMuteSolo();
        }
        #endregion

        #region Configuration
        void DoShowConfiguration()
        {
            surroundParameters.SurroundConfiguration();
        }
        #endregion

        /// <summary>
        /// Only forces a repaint; the picture itself is drawn in lfeMuteSolo_Paint from the
        /// panner's speaker image.
        /// </summary>
        void UpdateLFEMuteSolo()
        {
            lfeMuteSolo.Invalidate();
        }

        private void configurationName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// A speaker index of -1 means the current surround type has no LFE speaker, so the click
        /// does nothing.
        /// </summary>
        private void lfeMuteSolo_Click(object sender, EventArgs e)
        {
            int speaker = surroundParameters.CurrentSurroundType.LFESpeaker;

            if (speaker == -1)
                return;

            surroundControl1.UpdateSpeakerState(speaker);
        }

        /// <summary>
        /// Draws the panner's image for the LFE speaker, turned by π/2 and centred in the box.
        /// Nothing is drawn when there is no LFE speaker.
        /// </summary>
        private void lfeMuteSolo_Paint(object sender, PaintEventArgs e)
        {
            int speaker = surroundParameters.CurrentSurroundType.LFESpeaker;

            if (speaker == -1)
                return;

            Image image = surroundControl1.GetSpeakerImage(speaker);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            SurroundControl.DrawBitmapWithAngle(e.Graphics, image, (Math.PI / 2), new PointF(lfeMuteSolo.Width / 2, lfeMuteSolo.Height / 2), 0.3f);
        }

        /// <summary>
        /// Skipped while the button is hidden. ShowAsThumbnail calls this again when returning to
        /// the normal layout, so the icon is set then.
        /// </summary>
        void UpdateLockStereo()
        {
            if (!lockStereo.Visible)
                return;

            if (surroundParameters.LockInputChannelsRelativePosition) {
                lockStereo.Image = ResourceStrings.lockStereo;
            } else {
                lockStereo.Image = ResourceStrings.unlockStereo;
            }
        }

        private void lockStereo_Click(object sender, EventArgs e)
        {
            surroundParameters.LockInputChannelsRelativePosition = !surroundParameters.LockInputChannelsRelativePosition;
            UpdateLockStereo();
        }

        private void configurationName_MouseUp(object sender, MouseEventArgs e)
        {
            // Have to call it thru BeginInvoke because we get problems if the
            // Configuration() method MessageBox.Shows and mouse is still over the 
            // configurationName link label goes white
            BeginInvoke(new VoidDelegate(DoShowConfiguration));
        }
    }
}
