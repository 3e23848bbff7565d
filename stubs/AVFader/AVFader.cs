// Stand-in for the outside AVFader fader control that SurroundGui's designer file uses; the real
// control is not part of this project. A plain vertical fader with only the members that are used.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AVFader
{
    /// <summary>
    /// Vertical fader with Minimum at the bottom. Mouse and wheel moves raise ValueChanged; Value
    /// set from code is kept within Minimum..Maximum and raises nothing.
    /// </summary>
    public class AVFader : Control
    {
        private const int thumbHeight = 10;
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private int smallChange = 1;
        private int tickFrequency = 10;
        private Color tickColor = Color.Gray;

        public event EventHandler ValueChanged;

        public AVFader()
        {
            DoubleBuffered = true;
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(minimum, Math.Min(maximum, value));
                Invalidate();
            }
        }

        public int SmallChange
        {
            get { return smallChange; }
            set { smallChange = value; }
        }

        public int TickFrequency
        {
            get { return tickFrequency; }
            set { tickFrequency = value; Invalidate(); }
        }

        public Color TickColor
        {
            get { return tickColor; }
            set { tickColor = value; Invalidate(); }
        }

        /// <summary>
        /// Height of the track in pixels, between half a thumb from the top and from the bottom.
        /// </summary>
        private int TrackHeight
        {
            get { return Math.Max(1, Height - thumbHeight); }
        }

        private int ValueToY(int v)
        {
            if (maximum == minimum)
                return Height / 2;
            return thumbHeight / 2 + (int)((long)(maximum - v) * TrackHeight / (maximum - minimum));
        }

        private int YToValue(int y)
        {
            return maximum - (int)Math.Round((double)(y - thumbHeight / 2) * (maximum - minimum) / TrackHeight);
        }

        private void MoveByUser(int newValue)
        {
            int old = value;
            Value = newValue;
            if (value != old && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                MoveByUser(YToValue(e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                MoveByUser(YToValue(e.Y));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            MoveByUser(value + smallChange * e.Delta / SystemInformation.MouseWheelScrollDelta);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width / 2;
            using (Pen tickPen = new Pen(tickColor))
            {
                for (int v = minimum; tickFrequency > 0 && v <= maximum; v += tickFrequency)
                {
                    int y = ValueToY(v);
                    e.Graphics.DrawLine(tickPen, 2, y, Width - 3, y);
                }
            }
            e.Graphics.DrawLine(Pens.DarkGray, x, ValueToY(maximum), x, ValueToY(minimum));
            Rectangle thumb = new Rectangle(3, ValueToY(value) - thumbHeight / 2, Width - 7, thumbHeight - 1);
            e.Graphics.FillRectangle(Brushes.SlateGray, thumb);
            e.Graphics.DrawRectangle(Pens.DimGray, thumb);
        }
    }
}
