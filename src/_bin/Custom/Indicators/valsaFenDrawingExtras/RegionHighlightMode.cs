#region Using declarations
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Cbi;
using NinjaTrader.Gui.Chart;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// Represents the <see cref="Gui.NinjaScript.DrawingTools.RegionHighlightX"/> highlight mode
	/// </summary>
	internal enum RegionHighlightMode
	{
		/// <summary>
		/// Defines Time as the type of the highlight
		/// </summary>
		Time = 0,
		/// <summary>
		/// Defines Price as the type of the highlight
		/// </summary>
		Price = 1
	}
}
