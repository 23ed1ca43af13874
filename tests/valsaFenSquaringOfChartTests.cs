/*
 * Checks what the indicator does before any chart is painted. Its constructor already asks for a
 * vendor licence, which the script base refuses and records with the names it was given. Entering
 * the SetDefaults state then sets its name, calculation mode, overlay and scale options.
 */
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.valsaFen;
using Xunit;

namespace NinjaTrader.Custom.Tests
{
	public class valsaFenSquaringOfChartTests
	{
		[Fact]
		public void Creating_it_asks_for_the_vendor_licence_which_is_refused() {
			// No SetState call comes first, so the refusal shows that the licence request is made
			// during construction.
			VendorLicenseRefusal refusal = new valsaFenSquaringOfChart().LicenseRefusal;

			Assert.NotNull(refusal);
			Assert.Equal("ZalviBex", refusal.Vendor);
			Assert.Equal("valsaFenGannEmblem", refusal.Product);
			Assert.Equal("zalvibex.com", refusal.VendorUrl);
			Assert.Equal("tellania@zalvibex.com", refusal.VendorEmail);
		}

		[Fact]
		public void SetDefaults_leaves_its_defaults() {
			var indicator = new valsaFenSquaringOfChart();

			indicator.SetState(State.SetDefaults);

			Assert.Equal("valsaFen Squaring of Chart", indicator.Name);
			Assert.Equal(Calculate.OnBarClose, indicator.Calculate);
			Assert.True(indicator.IsOverlay);
			Assert.True(indicator.DrawOnPricePanel);
			Assert.Equal(ScaleJustification.Right, indicator.ScaleJustification);
			Assert.True(indicator.IsSuspendedWhileInactive);
		}
	}
}
