/*
 * Holds the zoom and scroll state of a view, with a time range across and top and bottom bounds up
 * and down. It has operations that move a bound while keeping the visible span, or that change the
 * zoom level.
 */
namespace zalbeLia
{
    public interface IZoom
    {
        ITimeUnitSpan XRange
        {
            get;
            set;
        }

        double Top
        {
            get;
            set;
        }

        double Bottom
        {
            get;
            set;
        }

        void SetTopAndMaintainZoom(double top);

        void SetLeftAndMaintainZoom(ITimeUnit theTime);
        
        double TotalHeight 
        {
            get;
        }

        void ZoomIn();

        void ZoomOut();

        void ZoomAll();

        double GetRelativeHeight(IChannelHeight chHeight);

        void RefreshParent();
    }
}
