/*
 * Draws, on every chart render, a horizontal and a vertical measuring line that both start at the
 * first visible bar at the mid-price of the visible scale, then shades the rectangle they span.
 * OnRender calls DrawHorizontal and then DrawVertical; each draws its line, writes its pixel
 * length through DrawText and returns its two end points, which OnRender turns into the rectangle.
 * The fill is lime when width and height agree to two decimals in hundreds of pixels, otherwise
 * red. OnBarUpdate does nothing, so the picture depends only on the visible bar range and price
 * scale. The other helpers draw diagonals, close-price markers or scale diagnostics.
 */
#region Using declarations
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using System;
using System.Windows.Media;
using Color = SharpDX.Color;
using SolidColorBrush = SharpDX.Direct2D1.SolidColorBrush;

#endregion

namespace NinjaTrader.NinjaScript.Indicators.valsaFen
{
	public class valsaFenSquaringOfChart : Indicator
	{
		public valsaFenSquaringOfChart() {
			// Registers a vendor license check when the indicator is constructed.
			VendorLicense("ZalviBex", "valsaFenGannEmblem", "zalvibex.com", "tellania@zalvibex.com", null);
		}

		protected override void OnStateChange() {
			// Only SetDefaults assigns anything; the Configure and Historical branches are empty.
			if (State == State.SetDefaults) {
				Name = "valsaFen Squaring of Chart";
				Calculate = Calculate.OnBarClose;
				IsOverlay = true;
				DisplayInDataBox = true;
				DrawOnPricePanel = true;
				DrawHorizontalGridLines = true;
				DrawVerticalGridLines = true;
				PaintPriceMarkers = true;
				ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				//See Help Guide for additional information.
				IsSuspendedWhileInactive = true;
			} else if (State == State.Configure) {
			} else if (State == State.Historical) {
				// You can draw on historical data.
			}
		}

		/// <summary>
		/// Left empty because all output is produced in OnRender from the current view, not from
		/// bar data.
		/// </summary>
		protected override void OnBarUpdate() {

		}

		protected override void OnRender(ChartControl chartControl, ChartScale chartScale) {
			// Order matters only for the tuple contents: p1 holds the left and right ends of the
			// horizontal line, p2 the top and bottom of the vertical one.
			Tuple<System.Windows.Point, System.Windows.Point> p1 = DrawHorizontal(chartControl, chartScale, 10);
			Tuple<System.Windows.Point, System.Windows.Point> p2 = DrawVertical(chartControl, chartScale, 10);
			// Both lines start at the same point (first visible bar, mid-price), and the vertical
			// one runs downward, so that point is the rectangle's top-left corner.
			Vector2 topLeft = p1.Item1.ToVector2();
			float width = (float)(p1.Item1 - p1.Item2).Length;
			float height = (float)(p2.Item1 - p2.Item2).Length;
			RectangleF rect = new RectangleF(topLeft.X, topLeft.Y, width, height);
			// Compares width and height in hundreds of pixels rounded to two decimals, so they
			// must agree to about one pixel; e.g. 250.3 and 249.8 both give 2.50 (lime), while
			// 250.3 and 251.0 give 2.50 and 2.51 (red).
			if (Math.Round(width / 100f, 2) != Math.Round(height / 100f, 2)) {
				using (SolidColorBrush brush = new SolidColorBrush(RenderTarget, Color.Red)) {
					RenderTarget.FillRectangle(rect, brush);
				}
			} else {
				// The Stroke is bound to the current RenderTarget so BrushDX can be created for
				// it, and the using block disposes that brush after the fill.
				using (var brushDxLime = new NinjaTrader.Gui.Stroke(Brushes.Lime) { RenderTarget = RenderTarget, Opacity = 25 }.BrushDX) {
					RenderTarget.FillRectangle(rect, brushDxLime);
				}
			}
		}

		/// <summary>
		/// Draws a vertical line from the mid-price downward by heightInPoints × modifier price
		/// units, where modifier grows with the visible price range so the line stays a usable
		/// length.
		/// </summary>
		private Tuple<System.Windows.Point,System.Windows.Point> DrawVertical(ChartControl chartControl, ChartScale chartScale, double heightInPoints) {
			double min = chartScale.MinValue;
			double diff = chartScale.MaxValue - chartScale.MinValue;
			double modifier = 0;
			// The checks run from largest to smallest threshold, so the last one that matches
			// wins; e.g. a range of 300 passes the 10000, 5000, 1000 and 500 checks and stops at
			// 5, giving 10 × 5 = 50 price units. A range of 10000 or more leaves modifier at 0 and
			// the line has zero length.
			if (diff < 10000) modifier = 100;
			if (diff < 5000) modifier = 50;
			if (diff < 1000) modifier = 10;
			if (diff < 500) modifier = 5;
			if (diff < 250) modifier = 2.5;
			if (diff < 100) modifier = 1;
			if (diff < 50) modifier = .5;
			if (diff < 1) modifier = .01;
			if (diff < .1) modifier = .001;

			// Halfway between the visible minimum and maximum; the same value is computed in
			// DrawHorizontal, which is why the two lines meet.
			double middle = min + diff / 2;
			float y_middle = chartScale.GetYByValue(middle);

			int slot_start = ChartBars.FromIndex;
			float x_start = chartControl.GetXByBarIndex(ChartBars, slot_start);

			// A lower price maps to a larger y, so the bottom point is below the mid-price on
			// screen.
			double my_lowBottom = middle - (heightInPoints * modifier);
			var yAtBottom = chartScale.GetYByValue(my_lowBottom);

			var Point_my_top1 = new System.Windows.Point(x_start, y_middle);
			var Point_my_low_bottom1 = new System.Windows.Point(x_start, yAtBottom);

			using (var brush = new SolidColorBrush(RenderTarget, Color.Lime)) {
				RenderTarget.DrawLine(Point_my_top1.ToVector2(), Point_my_low_bottom1.ToVector2(), brush);
			}

			// The label shows the pixel length of the line, not a price distance.
			var text = $"Height {(Point_my_top1 - Point_my_low_bottom1).Length:0.0}";
			var stroke = new NinjaTrader.Gui.Stroke(Brushes.Aqua);
			DrawText(chartControl, chartScale, text, stroke, Point_my_low_bottom1.X, Point_my_low_bottom1.Y);

			return Tuple.Create(Point_my_top1, Point_my_low_bottom1);
		}

		/// <summary>
		/// Draws a horizontal line at the mid-price from the first visible bar across one tenth of
		/// the visible bars, and labels its pixel length.
		/// </summary>
		private Tuple<System.Windows.Point, System.Windows.Point> DrawHorizontal(ChartControl chartControl, ChartScale chartScale, int widthInSlots=10) {
			double min = chartScale.MinValue;
			double diff = chartScale.MaxValue - chartScale.MinValue;

			double middle = min + diff / 2;
			float y_middle = chartScale.GetYByValue(middle);

			int slot_start = ChartBars.FromIndex;
			float x_start = chartControl.GetXByBarIndex(ChartBars, slot_start);
			// Integer division: with FromIndex 100 and ToIndex 199, (199 − 100) / 10 = 9, so the
			// line ends at bar 109.
			int slot_end = slot_start + (ChartBars.ToIndex - ChartBars.FromIndex) / 10;
			float x_end = chartControl.GetXByBarIndex(ChartBars, slot_end);

			
			var Point_one = new System.Windows.Point(x_start, y_middle);
			var Point_two = new System.Windows.Point(x_end, y_middle);

			using (var brush = new SolidColorBrush(RenderTarget, Color.Yellow)) {
				RenderTarget.DrawLine(Point_one.ToVector2(), Point_two.ToVector2(), brush);
			}

			var text = $"Width {(Point_one - Point_two).Length:0.0}";
			var stroke = new NinjaTrader.Gui.Stroke(Brushes.Aqua);
			DrawText(chartControl, chartScale, text, stroke, Point_two.X, Point_two.Y);

			return Tuple.Create(Point_one, Point_two);
		}


		/// <summary>
		/// Writes the visible price range in points and in ticks at pixel position (0, 25).
		/// </summary>
		private void WritePriceRange(ChartControl chartControl, ChartScale chartScale) {
			double max = chartScale.MaxValue;
			double min = chartScale.MinValue;
			double diff = chartScale.MaxValue - chartScale.MinValue;
			double points = diff;

			var text = $"Range on chart: \nPoints {points:#,##0.00}";
			// Ticks are the point range divided by TickSize; e.g. a range of 50 with TickSize 0.25
			// gives 200 ticks.
			text += $"\nTicks  {points / TickSize:n}";

			var stroke = new NinjaTrader.Gui.Stroke(Brushes.Aqua);
			DrawText(chartControl, chartScale, text, stroke, 0, 25);
		}

		/// <summary>
		/// Draws the two diagonals of the chart panel in orange.
		/// </summary>
		private void DrawMainDiagonals() {
			var Point_startBL = new System.Windows.Point(ChartPanel.X, ChartPanel.H);
			var Point_toTopR = new System.Windows.Point(ChartPanel.W, ChartPanel.Y);
			var Point_startTL = new System.Windows.Point(0, 0);
			var Point_toBottomR = new System.Windows.Point(ChartPanel.W, ChartPanel.H);

			using (var brush = new SolidColorBrush(RenderTarget, Color.Orange)) {
				RenderTarget.DrawLine(Point_startBL.ToVector2(), Point_toTopR.ToVector2(), brush);
				RenderTarget.DrawLine(Point_startTL.ToVector2(), Point_toBottomR.ToVector2(), brush);
			}
		}

		/// <summary>
		/// Draws one text string with its top-left corner at the given pixel position, using a
		/// default SimpleFont and a layout 100 pixels wide that does not wrap.
		/// </summary>
		protected void DrawText(ChartControl chartControl, ChartScale chartScale, string myString, NinjaTrader.Gui.Stroke myStroke, double drawAtX, double drawAtY) {
			SimpleFont labelFont = new SimpleFont();
			TextFormat myTextF = labelFont.ToDirectWriteTextFormat();
			myTextF.TextAlignment = TextAlignment.Leading;
			myTextF.WordWrapping = WordWrapping.NoWrap;
			float maxWidth = 100f;
			TextLayout textLayout = new TextLayout(Globals.DirectWriteFactory, myString, myTextF, maxWidth, myTextF.FontSize);

			// BrushDX is created for whichever RenderTarget is set, so the target must be assigned
			// before the brush is read.
			myStroke.RenderTarget = RenderTarget;

			RenderTarget.DrawTextLayout(new SharpDX.Vector2((float)drawAtX, (float)drawAtY), textLayout, myStroke.BrushDX, DrawTextOptions.NoSnap);
			// The format, the layout and the stroke's brush are all disposed after each call, so
			// every caller passes a newly created Stroke.
			myTextF.Dispose();
			textLayout.Dispose();
			myStroke.BrushDX.Dispose();
		}

		/// <summary>
		/// Draws a circle with a 5-pixel radius at the close of each visible bar, from FromIndex to
		/// ToIndex inclusive; it returns early when there are no bars.
		/// </summary>
		private void ExampleOnLoopingThroughPaintedBars(ChartControl chartControl, ChartScale chartScale) {
			if (Bars == null || Bars.Count == 0)
				return;

			int firstIndex = ChartBars.FromIndex;
			int lastIndex = ChartBars.ToIndex;
			for (int i = firstIndex; i <= lastIndex; i++) {
				float x = chartControl.GetXByBarIndex(ChartBars, i);
				float y = chartScale.GetYByValue(Bars.GetClose(i));
				using (var brush = Brushes.Magenta.ToDxBrush(RenderTarget)) {
					RenderTarget.DrawEllipse(new Ellipse(new SharpDX.Vector2(x, y), 5, 5), brush);
				}
			}
		}

		/// <summary>
		/// Draws a red line from the bottom-left of the panel to the point 10 slots to the right
		/// and 10 price units higher.
		/// </summary>
		private void DrawLine_from_BottomLeft(ChartControl chartControl, ChartScale chartScale) {
			var Point_Bottom = new System.Windows.Point(0, ChartPanel.H);
			var Point_TopRight = new System.Windows.Point((int)ChartPanel.W, 0);

			// Converts the panel's bottom pixel to a price and back, so the start y is the pixel
			// of that price on the scale.
			double valueAtBottomHeight = chartScale.GetValueByY(ChartPanel.H);
			int y_atBottom = chartScale.GetYByValue(valueAtBottomHeight);
			Point_Bottom.Y = y_atBottom;
			// The slot under x = 0, plus 10 slots, is converted to a time and then to an x pixel
			// for the line's end.
			double x_index = chartControl.GetSlotIndexByX(0);
			double x_index_next = x_index + 10;
			DateTime time_X_next = chartControl.GetTimeBySlotIndex(x_index_next);
			double x_next = chartControl.GetXByTime(time_X_next);
			// value
			double yAt = valueAtBottomHeight + 10;
			// value -> y
			var yPix = chartScale.GetYByValue(yAt);
			// drawing line
			Point_TopRight.Y = yPix;
			var point_help = new System.Windows.Point(100, (int)yPix);
			// The end point combines the x pixel 10 slots to the right with the y pixel 10 price
			// units above the bottom.
			Point_TopRight.X = x_next;
			using (var brush = new SolidColorBrush(RenderTarget, Color.Red)) {
				RenderTarget.DrawLine(Point_Bottom.ToVector2(), Point_TopRight.ToVector2(), brush);
			}
		}
		/// <summary>
		/// Draws a lime line from the panel origin to the bar 10 slots after the first painted
		/// time, dropping by the pixel height of 10 price units.
		/// </summary>
		private void DrawLine_from_TopLeft(ChartControl chartControl, ChartScale chartScale) {
			var Point_TopLeft = new System.Windows.Point(0, 0);

			// conversion to pixel count

			var jump = chartScale.GetPixelsForDistance(10);

			// The slot index of the first painted time is used as a bar index, offset by 10 and
			// truncated to an int.
			double TopIsAt = chartControl.GetSlotIndexByTime(chartControl.FirstTimePainted);
			double Right_toSlotIndex = TopIsAt + 10;
			double Right_PixelValue = chartControl.GetXByBarIndex(ChartBars, (int)Right_toSlotIndex);
			var Point_LogicDistance = new System.Windows.Point(Right_PixelValue, Point_TopLeft.Y + jump);
			using (var brush = new SolidColorBrush(RenderTarget, Color.Lime)) {
				RenderTarget.DrawLine(Point_TopLeft.ToVector2(), Point_LogicDistance.ToVector2(), brush);
			}
		}

		/// <summary>
		/// Prints scale and axis dimensions to the NinjaScript output window.
		/// </summary>
		private void VariousCalculations_PrintToOutput(ChartControl chartControl, ChartScale chartScale) {
			Print(@"----------------------------------------------");
			float pixelForDistance = chartScale.GetPixelsForDistance(1);
			Print(@"pixelForDistance: " + pixelForDistance);
			Print(chartControl.AxisXHeight + @" Axis " + chartControl.AxisYRightWidth);
			Print(chartControl.Height + @" hxw" + chartControl.Width);
			Print(chartScale.Height + @" h" + chartScale.Width + @" w");
			Print(@"Max Value: " + chartScale.MaxValue);
		}

		/// <summary>
		/// Builds a multi-line list of scale and slot metrics and draws it in pink in a rectangle
		/// starting 50 pixels from the top of the panel.
		/// </summary>
		private void VariousCalculations_PrintToScreen(ChartControl chartControl, ChartScale chartScale) {
			var myColor = new NinjaTrader.Gui.Stroke(Brushes.Pink);
			myColor.RenderTarget = RenderTarget;
			NinjaTrader.Gui.Tools.SimpleFont alertFont = chartControl.Properties.LabelFont ?? new NinjaTrader.Gui.Tools.SimpleFont();
			TextFormat textFormat = alertFont.ToDirectWriteTextFormat();
			var rect = new RectangleF(0, 50, ChartPanel.W, ChartPanel.H);
			var br = myColor.BrushDX;
			float pixelForDistance = chartScale.GetPixelsForDistance(10);
			String text = "";
			text += "\n chartScale.MaxValue " + chartScale.MaxValue;
			text += "\n chartScale.MinValue " + chartScale.MinValue;
			text += "\n chartScale.Height " + chartScale.Height;
			text += "\n chartScale.Width " + chartScale.Width;
			text += "\n Pixels Per Distance (10) Points " + pixelForDistance;
			text += "\n Max-Min in Points " + (chartScale.MaxValue - chartScale.MinValue);
			// Pixels per price unit is the scale height divided by the visible range; e.g. 400
			// pixels over a range of 20 gives 20 pixels per unit.
			text += "\n Pixels per price unit " + (chartScale.Height / (chartScale.MaxValue - chartScale.MinValue));
			text += "\n First Time painted " + chartControl.FirstTimePainted;
			text += "\n Slot Index of first Time painted " + chartControl.GetSlotIndexByTime(chartControl.FirstTimePainted);
			text += "\n Slot Index of lastSlot painted " + chartControl.LastSlotPainted;
			text += "\n Last Time painted " + chartControl.LastTimePainted;
			text += "\n Slots painted " + chartControl.SlotsPainted;
			// Pixels per slot is the scale width divided by the number of painted slots.
			text += "\n Pixels of width per slot " + (chartScale.Width / chartControl.SlotsPainted);
			var widthPS = chartScale.Width / chartControl.SlotsPainted;
			var priceUnitPixel = chartScale.Height / (chartScale.MaxValue - chartScale.MinValue);
			// Divides pixels per price unit by pixels per slot, giving how many slot widths one
			// price unit spans vertically.
			var ratioHeightWidth = priceUnitPixel / widthPS;
			text += "\n Ratio of height/width pixels " + ratioHeightWidth;
			var barPaintWidth = chartControl.GetBarPaintWidth(chartControl.BarsArray[0]);
			text += "\n Bar Paint Width " + barPaintWidth;
			// Bar Width
			var bWidth = chartControl.BarWidth;
			var pixelsPerPriceUnit = chartScale.Height / (chartScale.MaxValue - chartScale.MinValue);
			text += "\n \n ";
			text += "\n Pixels per price unit " + (chartScale.Height / (chartScale.MaxValue - chartScale.MinValue));
			text += "\n BarWidth " + bWidth;
			text += "\n Ratio " + (pixelsPerPriceUnit / bWidth);

			TextLayout textLayout = new TextLayout(Globals.DirectWriteFactory, text ?? string.Empty, textFormat, 100, textFormat.FontSize);
			textLayout.MaxWidth = textLayout.Metrics.Width;
			textLayout.MaxHeight = textLayout.Metrics.Height;
			// The text is drawn straight from the format into the rectangle; afterwards the
			// format, the layout and the brush are all disposed.
			RenderTarget.DrawText(text, textFormat, rect, br);
			textFormat.Dispose();
			textLayout.Dispose();
			br.Dispose();
		}
	}
}
