// Plays NinjaTrader 8's part for valsaFenSquaringOfChart: creates it, and only when its licence is granted
// sets it going and paints one chart through it, as the host does for a licensed script.
using System;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.valsaFen;
using SharpDX.Direct2D1;
using SharpDX.WIC;

namespace Example
{
	public static class Program
	{
		public static int Main() {
			var indicator = new valsaFenSquaringOfChart();
			// Creating the indicator already asks for its licence, so a refusal is known here,
			// before any state change or paint.
			VendorLicenseRefusal refusal = indicator.LicenseRefusal;
			if (refusal != null) {
				Console.WriteLine($"{refusal.Product} by {refusal.Vendor} is not licensed on this machine ({refusal.VendorUrl}, {refusal.VendorEmail}): the indicator does not run.");
				return 1;
			}
			// The states are stepped through in the host's order, and the paint below comes only
			// after Historical.
			indicator.SetState(State.SetDefaults);
			indicator.SetState(State.Configure);
			indicator.SetState(State.Historical);

			// The panel, scale and control all use 800 by 600, matching the bitmap. 100 bars give
			// 8-pixel slots, so bar 0 sits at x 4, and a price of 4050 sits at y 300.
			indicator.ChartBars = new ChartBars { FromIndex = 0, ToIndex = 99 };
			indicator.ChartPanel = new ChartPanel { W = 800, H = 600 };
			var chartScale = new ChartScale { MinValue = 4000, MaxValue = 4100, Width = 800, Height = 600 };
			var chartControl = new ChartControl { Width = 800, Height = 600 };
			using (var factory = new SharpDX.Direct2D1.Factory())
			using (var imagingFactory = new ImagingFactory())
			using (var bitmap = new SharpDX.WIC.Bitmap(imagingFactory, 800, 600, SharpDX.WIC.PixelFormat.Format32bppPBGRA, BitmapCreateCacheOption.CacheOnLoad))
			using (var renderTarget = new WicRenderTarget(factory, bitmap, new RenderTargetProperties())) {
				indicator.RenderTarget = renderTarget;
				// OnRender draws through RenderTarget, so Direct2D requires the call to sit
				// between BeginDraw and EndDraw.
				renderTarget.BeginDraw();
				indicator.Render(chartControl, chartScale);
				renderTarget.EndDraw();
			}
			return 0;
		}
	}
}
