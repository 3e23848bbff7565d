/*
 * A Windows Forms control that draws a surround field as a circle, with speaker icons around its
 * edge and microphone cursors for the input channels, all placed from polar coordinates read from
 * an ISurroundParameters object. The circle and the speakers are rendered into a cached background
 * bitmap, along with a snapshot of every speaker's state. OnPaint then draws that bitmap, the
 * optional gain labels and the microphones, through the paint Graphics held in the field g for the
 * length of the call. Left-dragging a microphone writes new coordinates back to the parameters,
 * clicking a speaker toggles mute or solo and rebuilds the background, and a context menu sets the
 * response speed and whether labels show. Resizing drops the background and the cached cursor
 * images, and both are rebuilt at the new size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using zalbeLia;

namespace SurroundVSTGui
{
    public class SurroundControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// Index into responseSpeeds for the checked menu entry. It is static, so every instance
        /// shares it and a new control pushes the last chosen speed to its parameters; the default
        /// 2 selects speed 1.
        /// </summary>
        private static int responseLast = 2;

        /// <summary>
        /// Key for cachedCursors: one rendered cursor image per input channel and mute state.
        /// </summary>
        private struct CursorID
        {
            public int channel;
            public bool mute;
            public CursorID(int channel, bool mute)
            {
                this.channel = channel;
                this.mute = mute;
            }
        }
        /// <summary>
        /// Gap between the circle and the control edge for a 300-pixel control, scaled with size;
        /// see surroundArea.
        /// </summary>
        private const float margin = 22;
        private PointF cursorPosition = new PointF(0, 0);
        /// <summary>
        /// Indexed 0 to 4 from very slow to very fast, matching the numbers the menu handlers pass
        /// to SetResponseSpeed.
        /// </summary>
        private double[] responseSpeeds = new double[] {0.1,0.4,1,10,100};

        private ISurroundParameters surroundParameters;
        /// <summary>
        /// Speaker states as of the last background render, keyed by speaker index.
        /// SpeakerCacheValid compares them with the current states to decide whether the background
        /// must be redrawn.
        /// </summary>
        private Dictionary<int, SpeakerState> speakerStatesCache = new Dictionary<int,SpeakerState>();

        private Image speakerImage;
        private Image speakerImageSolo;
        private Image speakerImageMute;
        private Dictionary<CursorID, Image> cachedCursors = new Dictionary<CursorID, Image>();
        private Image cursorImageLeft;
        private Image cursorImageRight;
        private Image cursorImageSmall;

        private MenuItem showVol;

        /// <summary>
        /// Paint surface of the current OnPaint call and null otherwise; the helpers that take no
        /// Graphics argument draw through it, so they only work inside OnPaint.
        /// </summary>
        private Graphics g;
        private Bitmap background;

        private int numInputChannels = 2;

        private bool cursorVisible = true;
        /// <summary>
        /// Below this DialogSizeScale the small cursor image is used. For example, a shorter side
        /// of 256 pixels gives a 219-pixel circle, a scale of about 0.995.
        /// </summary>
        private const float CursorImageThreshold = 1.0f;

        /// <summary>
        /// Drag state: a left click on a microphone sets it, MouseMove reads it through
        /// UpdatePosition, and mouse up clears it. currentChannel is the dragged input and
        /// mouseCursorDelta the offset from the cursor centre to the grab point.
        /// </summary>
        private bool moving = false;
        private int currentChannel;
        private PointF mouseCursorDelta = new PointF();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenu contextMenu1;

        /// <summary>
        /// Converts polar coordinates, with the radius as a fraction of the circle's radius, to and
        /// from client pixels using the parent's current size, so one polar position moves on
        /// screen when the control is resized.
        /// </summary>
        private class SurroundPosition
        {
            private SurroundControl parent;
            public PolarCoordinates polar;
            public SurroundPosition(SurroundControl parent)
            {
                this.parent = parent;
            }

            /*Our definition of alpha is a bit weird. It is the clockwise rotation angle from the vertical speaker, 
             * even though it is "horizontal" ( in the sense that 0.5 would exclude all combinations of surround with  surround back)
             */
            public PointF Cartesian
            {
                get
                {
                    //Important: +pi/2 because we setup 0 as up, not right
                    double alpha = Math.PI / 2 + polar.Alpha;
                    // Example: Alpha 0 with R 1 gives angle π/2, a point one full radius above the
                    // centre; Alpha π/2 gives angle π, a point on the circle's left edge.
                    double fRadius = parent.surroundArea.Width / 2 * polar.R;
                    float x = (float)(fRadius * Math.Cos(alpha));
                    float y = (float)(fRadius * Math.Sin(alpha));

                    //the screen coordinate system and the cartesian coordinate systems induce a reflection around the x axis

                    return new PointF(x + parent.Width / 2, parent.Height / 2 - y);
                }
                set
                {
                    // Inverse of the getter: y is flipped back to point up, R is the distance from
                    // the centre over the circle radius, and Alpha lands in (-3π/2, π/2] because
                    // Atan2 returns (-π, π].
                    double dx = value.X - parent.Width/2;
                    double dy = parent.Height / 2 - value.Y;
                    polar.R = Math.Sqrt(dx * dx + dy * dy) / (parent.surroundArea.Width / 2);
                    polar.Alpha = Math.Atan2(dy, dx) - Math.PI / 2;
                }

            }
        }
        private void OnSurroundConfiguration(object sender, EventArgs e)
        {
            surroundParameters.SurroundConfiguration();
        }
        /// <summary>
        /// Stores the index, pushes the matching speed to the parameters and rebuilds the menu so
        /// the check mark moves; an index outside 0 to 4 throws.
        /// </summary>
        private void SetResponseSpeed(int speed)
        {
            responseLast = speed;
            surroundParameters.SetResponseSpeed(responseSpeeds[responseLast]);
            CreateContextMenu();
        }
        private void OnResponseVeryFast(object sender, EventArgs e)
        {
            SetResponseSpeed(4);
        }
        private void OnResponseFast(object sender, EventArgs e)
        {
            SetResponseSpeed(3);
        }

        private void OnResponseNormal(object sender, EventArgs e)
        {
            SetResponseSpeed(2);
        }

        private void OnResponseSlow(object sender, EventArgs e)
        {
            SetResponseSpeed(1);
        }

        private void OnResponseVerySlow(object sender, EventArgs e)
        {
            SetResponseSpeed(0);
        }

        /// <summary>
        /// Only flips the check and repaints; OnPaint reads showVol.Checked to decide whether
        /// labels are drawn.
        /// </summary>
        private void OnShowVolumes(object sender, EventArgs e)
        {
            showVol.Checked = !showVol.Checked;
            Invalidate();
        }
        /// <summary>
        /// Read live from the parameters; when true, dragging one input shifts all the others by
        /// the same polar change.
        /// </summary>
        private bool LockInputChannelsRelativePosition
        {
            get
            {
                return surroundParameters.LockInputChannelsRelativePosition;
            }
        }
        public SurroundControl()
        {
            // Runs first because it creates contextMenu1 and toolTip1, which SetSurroundParameters
            // reaches through SetResponseSpeed and CreateContextMenu.
            InitializeComponent();

            DoubleBuffered = true;

            speakerImage = ResourceStrings.testSpeakerBig;
            speakerImageSolo = ResourceStrings.testSpeakerSolo;
            speakerImageMute = ResourceStrings.testSpeakerMute;
            cursorImageRight = ResourceStrings.micBigRight;
            cursorImageLeft = ResourceStrings.micBigDefaultLeft;
            cursorImageSmall = ResourceStrings.mic;

            toolTip1.SetToolTip(this, "");
            // Placeholder parameters, so the control can draw before a host passes the real ones
            // through SetSurroundParameters.
            SetSurroundParameters(new MockSurroundParameters());
            CreateContextMenu();
        }
        /// <summary>
        /// Rebuilt from scratch on every call; the new showVol keeps the state of the one it
        /// replaces, e.g. after a response speed change, and starts checked.
        /// </summary>
        private void CreateContextMenu()
        {
            this.contextMenu1.MenuItems.Clear();
            this.contextMenu1.MenuItems.Add(new MenuItem(ResourceStrings.surroundConfiguration, OnSurroundConfiguration));
            bool showVolumes = showVol == null || showVol.Checked;
            showVol = new MenuItem(ResourceStrings.showVolumes, new EventHandler(OnShowVolumes));
            showVol.Checked = showVolumes;
            this.contextMenu1.MenuItems.Add(showVol);

            //leave this on the bottom since it adds all the submenu items
            MenuItem responseSpeedMenu = new MenuItem("Response speed");
            contextMenu1.MenuItems.Add(responseSpeedMenu);

            MenuItem res = new MenuItem(ResourceStrings.responseVeryFast, new EventHandler(OnResponseVeryFast));
            res.Checked = (responseLast == 4);
            responseSpeedMenu.MenuItems.Add(res);
            res = new MenuItem(ResourceStrings.responseFast, new EventHandler(OnResponseFast));
            res.Checked = (responseLast == 3);
            responseSpeedMenu.MenuItems.Add(res);
            res = new MenuItem(ResourceStrings.responseNormal, new EventHandler(OnResponseNormal));
            res.Checked = (responseLast == 2);
            responseSpeedMenu.MenuItems.Add(res);
            res = new MenuItem(ResourceStrings.responseSlow, new EventHandler(OnResponseSlow));
            res.Checked = (responseLast == 1);
            responseSpeedMenu.MenuItems.Add(res);
            res = new MenuItem(ResourceStrings.responseVerySlow, new EventHandler(OnResponseVerySlow));
            res.Checked = (responseLast == 0);
            responseSpeedMenu.MenuItems.Add(res);

            ContextMenu = contextMenu1;
        }
        /// <summary>
        /// Pushes the stored speed to the new parameters, whichever index is stored.
        /// </summary>
        public void SetSurroundParameters(ISurroundParameters surroundParameters)
        {
            this.surroundParameters = surroundParameters;
            SetResponseSpeed(responseLast);
        }

        /// <summary>
        /// Below 200 pixels on the shorter side, no dashed lines or gain labels are drawn, a
        /// non-left click opens the properties, and the tooltip offers to enlarge.
        /// </summary>
        private bool IsThumbnail
        {
            get
            {
                return Math.Min(Height, Width) < 200;
            }
        }
        protected RectangleF GetRectangleCenteredOn(PointF p, float width, float height)
        {
            return new RectangleF(p.X - width / 2, p.Y - height / 2, width, height);
        }
        /// <summary>
        /// Overload whose box is 1.5 times wider than it is tall.
        /// </summary>
        protected RectangleF GetRectangleCenteredOn(PointF p, float side)
        {
            float width = side * 1.5f;
            return new RectangleF(p.X - width / 2, p.Y - side / 2, width, side);
        }

        /// <summary>
        /// Scales the image, rotates it about its own centre by angle radians in a temporary
        /// bitmap, and draws that bitmap centred on center. GDI+ degrees turn clockwise on screen,
        /// so callers pass -Alpha to turn the image with its position around the circle.
        /// </summary>
        public static void DrawBitmapWithAngle(Graphics g, Image image, double angle, PointF center, float scale)
        {
            int newWidth = (int)(image.Width * scale);
            int newHeight = (int)(image.Height * scale);
            // A scale that truncates either side to zero pixels draws nothing, since a zero-sized
            // Bitmap can't be created.
            if (newWidth == 0 || newHeight == 0)
            {
                return;
            }
            Bitmap targetBitmap = new Bitmap(newWidth, newHeight);
            Graphics imageG = Graphics.FromImage(targetBitmap);
            imageG.Clear(Color.Transparent);
            imageG.SmoothingMode = SmoothingMode.HighQuality;
            imageG.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Matrix trans = new Matrix();

            float toDraw = (float)(angle * 180 / Math.PI);
            trans.RotateAt(toDraw, new PointF(targetBitmap.Width / 2, targetBitmap.Height / 2));
            imageG.Transform = trans;

            imageG.DrawImage(image, 0, 0, targetBitmap.Width, targetBitmap.Height);

            g.DrawImage(targetBitmap, new PointF(center.X - targetBitmap.Width / 2, center.Y - targetBitmap.Height / 2));

            trans.Dispose();
            imageG.Dispose();
            targetBitmap.Dispose();
        }

        /// <summary>
        /// Any state other than Mute or Solo gets the normal icon.
        /// </summary>
        public Image GetSpeakerImage(int speakerOrder)
        {
            switch(surroundParameters.GetSpeakerState(speakerOrder))
            {
                case SpeakerState.Mute:
                    return speakerImageMute;
                case SpeakerState.Solo:
                    return speakerImageSolo;
                default:
                    return speakerImage;
            }
        }
        private void DrawSpeaker(int speakerOrder, ISurroundSpeaker spk, Graphics g)
        {
            // Recorded before the LFE check, so the cache has an entry for every speaker and its
            // count can match the speaker count in SpeakerCacheValid.
            speakerStatesCache[speakerOrder] = surroundParameters.GetSpeakerState(speakerOrder);
            if (spk.IsLFE)
            {
                return;
            }
                SurroundPosition speakerpos = new SurroundPosition(this);
                speakerpos.polar = spk.Coordinates;

                SurroundPosition middlePos = new SurroundPosition(this);
                // Radius 0 is the centre of the circle, where the dashed guide line starts.
                middlePos.polar.R = 0;
                if (!IsThumbnail)
                {
                    Pen dashedPen = new Pen(Brushes.DarkGray, 0.5f);
                    dashedPen.DashStyle = DashStyle.Dash;
                    dashedPen.DashPattern = new float[] { 1.3F, 1.5F, 1.3F, 1.5F };
                    g.DrawLine(dashedPen, middlePos.Cartesian, speakerpos.Cartesian);
                    dashedPen.Dispose();
                }
                // The icon sits 3% further out than the end of the guide line.
                speakerpos.polar.R *= 1.03;

                DrawBitmapWithAngle(g, GetSpeakerImage(speakerOrder), -speakerpos.polar.Alpha, speakerpos.Cartesian, 0.25f * this.DialogSizeScale);
         }

        /// <summary>
        /// Writes one gain label per input under the speaker, 11 pixels apart (channel 0 at +11,
        /// channel 1 at +22); with more than two inputs the stack shifts right and up with the
        /// dialog scale. It draws through the field g, so it only runs during OnPaint.
        /// </summary>
        private void DrawSpeakerVolume(ISurroundSpeaker spk, int speakerOrder)
        {
            SurroundPosition speakerpos = new SurroundPosition(this);
            speakerpos.polar = spk.Coordinates;
            PointF speakerPos = speakerpos.Cartesian;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            Font font = new Font("Arial", 6);

            for (int channel = 0; channel < this.NumInputs; channel++)
            {
                PointF volumePosition = new PointF(speakerPos.X, speakerPos.Y + 11 * (1 + channel));
                if (NumInputs > 2)
                {
                    volumePosition.X += 18 * DialogSizeScale;
                    volumePosition.Y -= 20 * DialogSizeScale;
                }
                // The gain is formatted as a linear ratio: 0 shows as -Inf and 0.5 as -6.0.
                g.DrawString(Decibels.ToString(surroundParameters.GetGain(channel,speakerOrder)), font, Brushes.Black, volumePosition, format);
            }
            font.Dispose();
            format.Dispose();
        }
        private void DrawSpeakers(Graphics g)
        {
            if (surroundParameters == null || surroundParameters.CurrentSurroundType == null)
            {
                return;
            }
            // Counts every speaker, LFE included, so the index matches the order GetSpeakerState
            // uses.
            int speaker = 0;
            foreach (ISurroundSpeaker spk in surroundParameters.CurrentSurroundType.Speakers)
            {
                DrawSpeaker(speaker++, spk, g);
            }
        }

        private void DrawSpeakersVolumes()
        {
            if (surroundParameters == null || surroundParameters.CurrentSurroundType == null)
            {
                return;
            }
            int speaker = 0;
            foreach (ISurroundSpeaker spk in surroundParameters.CurrentSurroundType.Speakers)
            {
                if (!spk.IsLFE)
                {
                    DrawSpeakerVolume(spk, speaker); 
                }
                ++speaker;
            }
        }
        /// <summary>
        /// Equals 1.0 when the circle is 220 pixels wide; icon sizes, hit boxes and label offsets
        /// scale with it.
        /// </summary>
        protected float DialogSizeScale
        {
            get
            {
                return surroundArea.Width / 220f;
            }
        }

        private RectangleF surroundArea
        {
            get
            {
                // Square circle area centred in the control. For example, 300x400 gives size 300,
                // scale 1, 300 − 44 = 256, and a rectangle at (22, 72).
                int size = Math.Min(Width, Height);
                float scale = size / 300.0f;
                size -= (int)( 2 * margin * scale );
                int xOffset = (this.Width - size) / 2;
                int yOffset = (this.Height - size) / 2;
                return new RectangleF(xOffset, yOffset, size, size);
            }
        }
        /// <summary>
        /// Renders the gradient circle, its border and the speaker icons into a control-sized
        /// bitmap, and refills speakerStatesCache through DrawSpeakers. The cache is cleared first
        /// so that entries from an older speaker layout don't linger.
        /// </summary>
        private void CreateBackground()
        {
            speakerStatesCache.Clear();
            RectangleF circleRectangle = surroundArea;
            
            // A zero width or height, as in a collapsed control, ends the render with an exception
            // that propagates out of OnPaint, and background stays null.
            if (surroundArea.Width == 0 || surroundArea.Height == 0)
            {
                throw new InvalidConstraintException();
            }

            background = new Bitmap(Width, Height);

            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(circleRectangle);

            PathGradientBrush fBrush = new PathGradientBrush(path);
            fBrush.CenterColor = Color.White;
            fBrush.CenterPoint = new PointF(circleRectangle.X + circleRectangle.Width / 2, circleRectangle.Y + circleRectangle.Height / 2);
            Color[] surroundColors = { Color.SlateGray };
            fBrush.SurroundColors = surroundColors;

            Graphics bgCircle = Graphics.FromImage(background);
            bgCircle.SmoothingMode = SmoothingMode.HighQuality;
            bgCircle.InterpolationMode = InterpolationMode.HighQualityBicubic;

            bgCircle.FillEllipse(fBrush, circleRectangle);
            bgCircle.DrawEllipse(Pens.DarkGray, surroundArea);

            DrawSpeakers(bgCircle);

            bgCircle.Dispose();
            fBrush.Dispose();
            path.Dispose();
        }

        //draws the background. Expensive, so we want to draw the background only once.
        private void DrawBackground()
        {
            // Built lazily on the first paint after RedrawBackground or a resize has dropped it.
            if (background == null)
            {
                CreateBackground();
            }

            if (background == null)
            {
                return;
            }
            g.DrawImageUnscaled(background, new Point(0, 0));
        }

        /// <summary>
        /// False when the speaker count changed or when any speaker's state differs from the one
        /// baked into the background.
        /// </summary>
        protected bool SpeakerCacheValid()
        {
            int speaker_count = surroundParameters.CurrentSurroundType.Speakers.Count;
            if(speaker_count != speakerStatesCache.Count)
            {
                return false;
            }
            for(int s = 0;s<speaker_count;++s)
            {
                if(speakerStatesCache[s] != surroundParameters.GetSpeakerState(s))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Speaker icons are baked into the background, so a speaker-state change needs it rebuilt;
        /// anything else is drawn on each paint and only needs Invalidate.
        /// </summary>
        public void UpdateAll()
        {
            if (!SpeakerCacheValid())
            {
                RedrawBackground();
            }
            else
            {
                Invalidate();
            }
        }
        /// <summary>
        /// Disposes and drops the bitmap, so the next OnPaint rebuilds it through DrawBackground.
        /// </summary>
        private void RedrawBackground()
        {
            if (background != null)
            {
                background.Dispose();
            }
            background = null;
            Invalidate();
        }
        /// <summary>
        /// Label drawn on a microphone: none for a single input, L and R for channels 0 and 1, and
        /// the number otherwise, e.g. 2 for channel 2.
        /// </summary>
        private string GetInputsChannelDescription(int channel)
        {
            if (NumInputs == 1)
            {
                return "";
            }

            if (channel == 0)
            {
                return "L";
            }

            if (channel == 1)
            {
                return "R";
            }

            return channel.ToString();
        }

        /// <summary>
        /// The small image is drawn at no less than 0.7 and the large image at a fifth of the
        /// dialog scale; scale 0.5 gives 0.7 and scale 2 gives 0.4.
        /// </summary>
        private float CursorImageRatio
        {
            get
            {
                if (CursorUseSmall)
                {
                    return Math.Max(0.7f, DialogSizeScale);
                }
                return 0.2f*DialogSizeScale;
            }
        }
        private bool CursorUseSmall
        {
            get
            {
                return DialogSizeScale < CursorImageThreshold;
            }
        }
        /// <summary>
        /// Replaces each fully opaque pixel with the integer mean of its channels, e.g. (255, 0, 0)
        /// becomes (85, 85, 85); partly transparent pixels keep their colour.
        /// </summary>
        private static void ToGrayScale(Bitmap b)
        {
            int height = b.Height;
            int width = b.Width;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixelColor = b.GetPixel(x, y);
                    if (pixelColor.A >= 255)
                    {
                        b.SetPixel(x, y, Color.FromArgb((pixelColor.R + pixelColor.G + pixelColor.B) / 3, (pixelColor.R + pixelColor.G + pixelColor.B) / 3, (pixelColor.R + pixelColor.G + pixelColor.B) / 3));
                    }
                }
            }
        }
        /// <summary>
        /// Builds an input's cursor image, labelled and greyed when muted, and caches it per
        /// channel and mute state. The cache is cleared on resize because the choice of small or
        /// large base image depends on size.
        /// </summary>
        private Image GetImageForInput(int channel)
        {
            bool mute = surroundParameters.GetInputState(channel) == SpeakerState.Mute;
            if (cachedCursors.ContainsKey(new CursorID(channel, mute)))
            {
                return cachedCursors[new CursorID(channel, mute)];
            }

            String description = GetInputsChannelDescription(channel);

            Image image;
            if (CursorUseSmall)
            {
                    image = cursorImageSmall;
            }
            else
            {
                image = channel == 0 ? cursorImageLeft : cursorImageRight;
            }

            // An unlabelled, unmuted input uses the shared resource image directly and leaves it
            // out of the cache, so the disposal in SurroundControl_SizeChanged never reaches it.
            if (description.Length == 0 && !mute)
            {
                return image;
            }
            Bitmap modifiedImage = new Bitmap(image);
            Graphics gr = Graphics.FromImage(modifiedImage);
            Font labelFont = new Font("Arial", modifiedImage.Height / 6);
                    
            // The label sits at 60% of the width and 75% of the height, red for channel 0 and
            // green for the rest; greyscale runs after it, so a muted input's label turns grey
            // too.
            gr.DrawString(description, labelFont, channel == 0 ? Brushes.Red : Brushes.Green, new PointF(modifiedImage.Width - modifiedImage.Width / 2.5f, modifiedImage.Height - modifiedImage.Height / 4.0f));
            if (mute)
            {
                ToGrayScale(modifiedImage);
            }

            labelFont.Dispose();
            gr.Dispose();
            cachedCursors.Add(new CursorID(channel, mute), modifiedImage);

            return modifiedImage;
        }
        private void DrawMicrophones()
        {
            SurroundPosition curpos = new SurroundPosition(this);
            for (int channel = 0; channel < NumInputs; channel++)
            {
                // Inputs are tied to speakers by index: an input beyond the speaker count, or one
                // whose same-numbered speaker is LFE, gets no cursor.
                if (channel >= surroundParameters.CurrentSurroundType.Speakers.Count || surroundParameters.CurrentSurroundType.Speakers[channel].IsLFE)
                {
                    continue;
                }
                curpos.polar = surroundParameters.GetCoordinates(channel);

                DrawBitmapWithAngle(g, GetImageForInput(channel), -curpos.polar.Alpha, curpos.Cartesian, CursorImageRatio);
            }
        }

       // We do our drawing here.
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Stored for the helpers that draw through the field; the finally block clears it even
            // when drawing throws.
            g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            try
            {
                // The call order sets the layering: background first, then gain labels, then
                // microphones on top.
                DrawBackground();
                if (!IsThumbnail && showVol.Checked)
                {
                    DrawSpeakersVolumes();
                }
                DrawMicrophones();
            }
            finally
            {
                base.OnPaint(pe);
                g = null;                //we shouldn't use that object outside the righfull scope
            }
        }

        private int NumInputs
        {
            get
            {
                return surroundParameters.NumInputs;
            }
            set
            {
                numInputChannels = value;
            }
        }

        /// <summary>
        /// Subtracting the grab offset keeps the cursor from jumping to centre itself under the
        /// mouse; the point is then converted to polar and stored for the dragged channel.
        /// </summary>
        private void UpdatePosition(PointF inputCursor)
        {
            PointF p = new PointF();
            p.X = inputCursor.X - mouseCursorDelta.X;
            p.Y = inputCursor.Y - mouseCursorDelta.Y;

            SurroundPosition newPosition = new SurroundPosition(this);
            PolarCoordinates formerPosition = surroundParameters.GetCoordinates(currentChannel);
            newPosition.Cartesian = p;

            PolarCoordinates newCoordinates = newPosition.polar;
            surroundParameters.SetCoordinates(currentChannel, newCoordinates);

            // formerPosition now holds the change in angle and radius, e.g. 0.3 for an Alpha moved
            // from 0.2 to 0.5. With the lock on, each other input gets the same change, so the
            // group keeps its arrangement.
            formerPosition.Alpha = newCoordinates.Alpha - formerPosition.Alpha;
            formerPosition.R = newCoordinates.R - formerPosition.R;

            if (LockInputChannelsRelativePosition)
            {
                for (int channel = 0; channel < NumInputs; channel++)
                {
                    if (channel != currentChannel)
                    {
                        PolarCoordinates oldC = surroundParameters.GetCoordinates(channel);
                        oldC.Alpha += formerPosition.Alpha;
                        oldC.R += formerPosition.R;
                        surroundParameters.SetCoordinates(channel, oldC);
                    }
                }
            }
            Invalidate();
        }

        private bool IsPointOnSpeaker(ISurroundSpeaker spk, Point cPoint)
        {
            if (spk.IsLFE)
            {
                return false;
            }
            PointF p = new PointF(cPoint.X, cPoint.Y);

            SurroundPosition speakerpos = new SurroundPosition(this);
            speakerpos.polar = spk.Coordinates;
            // The hit box is a 25-pixel square at scale 1, centred on the speaker position itself
            // rather than on the icon drawn 3% further out.
            if (GetRectangleCenteredOn(speakerpos.Cartesian, DialogSizeScale * 25, DialogSizeScale * 25).Contains(p))
            {
                return true;
            }

            return false;
        }
        private Point lastTooltipPosition;
        /// <summary>
        /// Does nothing while the mouse stays at the point where the tooltip text was last set.
        /// </summary>
        private void ToolTipMove()
        {
            Point pClient = PointToClient(Cursor.Position);
            if (pClient == lastTooltipPosition)
            {
                return;
            }
            // The index counts LFE speakers too, so it matches GetSpeakerState order; the first
            // speaker hit wins.
            int speaker = 0;
            foreach (ISurroundSpeaker spk in surroundParameters.CurrentSurroundType.Speakers)
            {
                if (IsPointOnSpeaker(spk, pClient))
                {
                    toolTip1.Active = true;
                    string toolString = spk.Name + " " + ResourceStrings.stringSpeaker;
                    SpeakerState state = surroundParameters.GetSpeakerState(speaker);
                    if (state == SpeakerState.Mute)
                    {
                        toolString += " [Muted]";
                    }
                    else if (state == SpeakerState.Solo)
                    {
                        toolString += " [Soloed]";                        
                    }
                    toolString += "\n" + "\n";
                    toolString += ResourceStrings.stringMouseHelp;                    
                    SetTooltipText(toolString, pClient);
                    return;
                }
                speaker++;
            }
            if (IsThumbnail)
            {
                SetTooltipText(ResourceStrings.rightClickToEnlarge, pClient);
            }
            else
            {
                // lastTooltipPosition isn't updated here, so each further move in an empty area
                // runs the search again.
                toolTip1.SetToolTip(this, "");
                toolTip1.Active = false;
            }

        }

        private void SetTooltipText(string toolString, Point pClient)
        {
            toolTip1.SetToolTip(this, toolString);
            lastTooltipPosition = pClient;
        }

        private void SurroundControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!moving)
            {
                ToolTipMove();
                return;
            }
            UpdatePosition(new PointF(e.X, e.Y));

        }

        private bool CursorVisible
        {
            get
            {
                return cursorVisible;
            }
            // The equality guard keeps Cursor.Show and Cursor.Hide calls paired; the system counts
            // them, so an extra Hide would leave the pointer hidden.
            set
            {
                if (cursorVisible == value)
                {
                    return;
                }
                cursorVisible = value;
                if (value == true)
                {
                    Cursor.Show();
                }
                else
                {
                    Cursor.Hide();
                }
            }
        }
        private void SurroundControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Restored on every button release, also when no drag was running.
            CursorVisible = true;

            if (!moving)
            {
                return;
            }
            moving = false;
            this.Capture = false;
        }

        private void SurroundControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any non-left button in thumbnail size detaches the menu and opens the properties; at
            // full size nothing happens here.
            if (e.Button != MouseButtons.Left)
            {
                if (IsThumbnail)
                {
                    ContextMenu = null;
                    surroundParameters.OpenProperties();
                }
                return;
            }

            PointF inputCursor = new PointF(e.X, e.Y);
            int channel;
            // Microphones are tested before speakers and in channel order, so the lowest
            // overlapping channel takes the click; each hit box is a 20-pixel square at scale 1.
            for (channel = 0; channel < NumInputs; channel++)
            {
                
                SurroundPosition curpos = new SurroundPosition(this);
                curpos.polar = surroundParameters.GetCoordinates(channel);
                if (GetRectangleCenteredOn(curpos.Cartesian, 20 * DialogSizeScale, 20 * DialogSizeScale).Contains(inputCursor))
                {
                    if ((ModifierKeys & Keys.Control) != 0)
                    {
                        // Ctrl flips the input state between the SpeakerState values numbered 0
                        // and 1, and any higher value maps by (value + 1) % 2. The drag still
                        // starts below.
                        surroundParameters.SetInputState(channel, (SpeakerState)(((int)(surroundParameters.GetInputState(channel)) + 1) % 2));
                        Invalidate();
                    }
                    currentChannel = channel;
                    // UpdatePosition subtracts this offset, so this first call sends the cursor's
                    // own position back and the cursor doesn't jump.
                    mouseCursorDelta.X = inputCursor.X - curpos.Cartesian.X;
                    mouseCursorDelta.Y = inputCursor.Y - curpos.Cartesian.Y;
                    UpdatePosition(inputCursor);
                    moving = true;

                    // Capture keeps MouseMove and MouseUp arriving while the pointer is outside
                    // the control, and the pointer is hidden for the length of the drag.
                    this.Capture = true;
                    CursorVisible = false;
                    return;
                }
            }

            //hadn't been taken care of in the loop = it's a speaker
            int speaker = 0;
            Point cPoint = new System.Drawing.Point(e.X, e.Y);

            foreach (ISurroundSpeaker spk in surroundParameters.CurrentSurroundType.Speakers)
            {
                if(IsPointOnSpeaker(spk,cPoint))
                {
                    // Speaker icons live in the background bitmap, so the state change needs that
                    // bitmap rebuilt, not just a repaint.
                    UpdateSpeakerState(speaker);
                    RedrawBackground();
                    return;
                }
                speaker++;
            }
        }

        //toggles the cycle mute/solo/nothing or valley mute/solo/nothing, depending on which key was pressed.
        public void UpdateSpeakerState(int speaker)
        {
            SpeakerState speakerState = surroundParameters.GetSpeakerState(speaker);
            // Ctrl toggles between Mute and Normal, and a plain click between Solo and Normal; a muted
            // speaker clicked without Ctrl becomes Solo.
            if ((ModifierKeys & Keys.Control) != 0)
            {
                speakerState = speakerState == SpeakerState.Mute ? SpeakerState.Normal : SpeakerState.Mute;
            }
            else
            {
                speakerState = speakerState == SpeakerState.Solo ? SpeakerState.Normal : SpeakerState.Solo;
            }
            // Only updates the parameters; the caller must redraw, as SurroundControl_MouseDown
            // does with RedrawBackground.
            surroundParameters.SetSpeakerState(speaker, speakerState);
        }

        /// <summary>
        /// Both the background and the cursor images depend on the control size, so they are
        /// released here and rebuilt lazily on the next paint.
        /// </summary>
        private void SurroundControl_SizeChanged(object sender, EventArgs e)
        {
            if (background != null)
            {
                background.Dispose();
            }
            background = null;
            foreach (Image cursor in cachedCursors.Values)
            {
                cursor.Dispose();
            }
            cachedCursors = new Dictionary<CursorID, Image>();
        }

        /// <summary>
        /// components owns toolTip1, so the tooltip is disposed along with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tooltip and the menu and wires the mouse and resize handlers; the
        /// constructor calls it before anything touches toolTip1 or contextMenu1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.SuspendLayout();
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SurroundControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SurroundControl_MouseUp);
            this.SizeChanged += new System.EventHandler(this.SurroundControl_SizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SurroundControl_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
