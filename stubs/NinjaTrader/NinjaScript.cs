// Stand-in for NinjaTrader 8, the host program: the script base that NinjaScript indicators and drawing tools
// derive from, as the files under src/_bin/Custom call it. VendorLicense stands in for the licence server: it refuses.
using System;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using SharpDX.Direct2D1;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, Historical }

	public enum Calculate { OnBarClose }

	/// <summary>
	/// The licence server's answer to a VendorLicense call: refused, with what the call named.
	/// </summary>
	public class VendorLicenseRefusal
	{
		public VendorLicenseRefusal(string vendor, string product, string vendorUrl, string vendorEmail) {
			Vendor = vendor;
			Product = product;
			VendorUrl = vendorUrl;
			VendorEmail = vendorEmail;
		}

		public string Vendor { get; }
		public string Product { get; }
		public string VendorUrl { get; }
		public string VendorEmail { get; }
	}

	public abstract class NinjaScriptBase
	{
		public State State { get; private set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }

		public RenderTarget RenderTarget { get; set; }
		public ChartBars ChartBars { get; set; }
		public ChartPanel ChartPanel { get; set; }
		public Bars Bars { get; set; }
		public Instrument Instrument { get; set; }
		public double TickSize => Instrument.TickSize;

		/// <summary>
		/// Set by VendorLicense; null while the script has asked for no licence.
		/// </summary>
		public VendorLicenseRefusal LicenseRefusal { get; private set; }

		public void SetState(State state) {
			State = state;
			OnStateChange();
		}

		/// <summary>
		/// One paint of the chart that the host handed over.
		/// </summary>
		public void Render(ChartControl chartControl, ChartScale chartScale) {
			OnRender(chartControl, chartScale);
		}

		protected virtual void OnStateChange() {
		}

		protected virtual void OnBarUpdate() {
		}

		protected virtual void OnRender(ChartControl chartControl, ChartScale chartScale) {
		}

		/// <summary>
		/// This writes to the console here, whereas NinjaTrader prints to its NinjaScript Output
		/// window.
		/// </summary>
		public void Print(object value) {
			Console.WriteLine(value);
		}

		protected void VendorLicense(string vendor, string product, string vendorUrl, string vendorEmail, Func<bool> customLicense) {
			// the licence server cannot be had here: it refuses every licence, whatever it is given
			LicenseRefusal = new VendorLicenseRefusal(vendor, product, vendorUrl, vendorEmail);
		}
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public abstract class Indicator : NinjaScriptBase
	{
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class PriceLevel
	{
	}
}

namespace NinjaTrader.Cbi
{
	public class Instrument
	{
		public double TickSize { get; set; }
	}
}

namespace NinjaTrader.Data
{
	public class Bars
	{
		private readonly double[] closes;

		public Bars(params double[] closes) {
			this.closes = closes;
		}

		public int Count => closes.Length;

		public double GetClose(int index) {
			return closes[index];
		}
	}
}
