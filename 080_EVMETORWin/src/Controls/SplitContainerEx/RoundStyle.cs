/*
 * Lists corner-rounding choices, including single bottom corners; the values run from zero through
 * seven in declaration order.
 */
using System.Drawing.Drawing2D;

namespace EVMETOR.Win.Controls.SplitContainerEx
{
    public enum RoundStyle          
    {
        None,     
        All,      
        Left,     
        Right,    
        Top,      
        Bottom,   
        BottomLeft,
        BottomRight
    }
}
