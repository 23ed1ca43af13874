/*
 * Declares TrendLevel, a drawing tool that inherits every member and behaviour from PriceLevel,
 * whose constructor runs its base constructor with nothing else added.
 */
#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Net.Configuration;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core;

#endregion

namespace NinjaTrader.NinjaScript.DrawingTools {
	public class TrendLevel : PriceLevel {
		public TrendLevel() : base() {
			
		}

	}
}
