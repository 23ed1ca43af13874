// Stand-in for NinjaTrader 8, the host program: the chart that it hands to an indicator's OnRender,
// as the files under src/_bin/Custom call it. Prices map linearly to y over the scale's height, MaxValue at the top.
using System;
using System.Collections.Generic;
using NinjaTrader.Gui.Tools;

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Right }

	public class ChartBars
	{
		public int FromIndex { get; set; }
		public int ToIndex { get; set; }
	}

	public class ChartPanel
	{
		public int X { get; set; }
		public int Y { get; set; }
		public int W { get; set; }
		public int H { get; set; }
	}

	public class ChartScale
	{
		public double MaxValue { get; set; }
		public double MinValue { get; set; }
		public int Height { get; set; }
		public int Width { get; set; }

		public int GetYByValue(double value) {
			return (int)Math.Round((MaxValue - value) * Height / (MaxValue - MinValue));
		}

		public double GetValueByY(float y) {
			return MaxValue - y * (MaxValue - MinValue) / Height;
		}

		public float GetPixelsForDistance(double distance) {
			return (float)(distance * Height / (MaxValue - MinValue));
		}
	}

	public class ChartControlProperties
	{
		public SimpleFont LabelFont { get; set; }
	}

	/// <summary>
	/// The painted bars of the ChartBars given share the width of the chart, one slot each.
	/// Its time and slot lookups are not kept here: nothing on OnRender's path calls them.
	/// </summary>
	public class ChartControl
	{
		public double Height { get; set; }
		public double Width { get; set; }
		public int AxisXHeight { get; set; }
		public int AxisYRightWidth { get; set; }
		public double BarWidth { get; set; }
		public List<ChartBars> BarsArray { get; } = new List<ChartBars>();
		public ChartControlProperties Properties { get; } = new ChartControlProperties();
		public DateTime FirstTimePainted { get; set; }
		public DateTime LastTimePainted { get; set; }
		public int LastSlotPainted { get; set; }
		public int SlotsPainted { get; set; }

		public int GetXByBarIndex(ChartBars chartBars, int barIndex) {
			double slotWidth = Width / (chartBars.ToIndex - chartBars.FromIndex + 1);
			return (int)Math.Round((barIndex - chartBars.FromIndex + 0.5) * slotWidth);
		}

		public double GetSlotIndexByX(int x) {
			throw new NotSupportedException("not in the NinjaTrader 8 stand-in");
		}

		public DateTime GetTimeBySlotIndex(double slotIndex) {
			throw new NotSupportedException("not in the NinjaTrader 8 stand-in");
		}

		public int GetXByTime(DateTime time) {
			throw new NotSupportedException("not in the NinjaTrader 8 stand-in");
		}

		public double GetSlotIndexByTime(DateTime time) {
			throw new NotSupportedException("not in the NinjaTrader 8 stand-in");
		}

		public int GetBarPaintWidth(ChartBars chartBars) {
			throw new NotSupportedException("not in the NinjaTrader 8 stand-in");
		}
	}
}
