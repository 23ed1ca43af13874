#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Cbi;
using NinjaTrader.Gui.Chart;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
    /// <summary>
    /// Represents the <see cref="Gui.NinjaScript.DrawingTools.TextFixed"/> position
    /// </summary>
    [TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
    public enum TextPosition
    {
        /// <summary>
        /// The text will be displayed in the lower-left corner.
        /// </summary>
       BottomLeft,
        /// <summary>
        /// The text will be displayed in the lower-right corner.
        /// </summary>
        BottomRight,
        /// <summary>
        /// The text will be displayed in the center.
        /// </summary>
        Center,
        /// <summary>
        /// The text will be displayed in the upper-left corner.
        /// </summary>
        TopLeft,
        /// <summary>
        /// The text will be displayed in the upper-right corner.
        /// </summary>
        TopRight
    }
}
