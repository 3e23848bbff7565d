/*
 * An IZoom test double that stores a time range and vertical top and bottom bounds. Whenever one
 * of them changes, it asks the navigator control to repaint by calling Invalidate.
 */
using System.Windows.Forms;

namespace zalbeLia
{
    public class MockZoom : IZoom
    {
        Control theNavigator;
        /// <summary>
        /// The control must not be null, because every setter of XRange, Top and Bottom calls
        /// Invalidate on it.
        /// </summary>
        public MockZoom(Control n)
        {
            this.theNavigator = n;
        }

        public void RefreshParent() {
        }

        ITimeUnitSpan xRange;
        public ITimeUnitSpan XRange { 
            get { return xRange; } 
            set {
                xRange = value;
                theNavigator.Invalidate();
            } 
        }

        public double GetRelativeHeight(IChannelHeight chHeight)
        {
            return 1;
        }

        double top;
        public double Top
        {
            get { return top; }
            set
            {
                top = value;
                theNavigator.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the visible length: the new range starts at t. Throws if XRange was never set.
        /// </summary>
        public void SetLeftAndMaintainZoom(ITimeUnit t)
        {
            XRange = new MTimeUnitSpan(t, t.Add(xRange.Length));
        }

        public void SetTopAndMaintainZoom(double _top)
        {
            // Keeps the span between the bounds: top 10 and bottom 30 moved to 50 give bottom 70.
            // The fields are written directly, so the control is invalidated once rather than
            // twice.
            double deltaHeight = bottom - top;
            top = _top;
            bottom = top + deltaHeight;
            theNavigator.Invalidate();
        }

        double bottom;
        public double Bottom
        {
            get { return bottom; }
            set {
                bottom = value;
                theNavigator.Invalidate();            
            }
        }

        private double totalHeight;
        /// <summary>
        /// Only this class has the setter, not IZoom, so the total height must be set on the
        /// concrete type.
        /// </summary>
        public double TotalHeight { 
            get { return totalHeight; }
            set { totalHeight = value; }
        }

        public void ZoomIn() { }
        public void ZoomOut() { }
        public void ZoomAll() { }
    }
}
