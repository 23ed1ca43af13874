// Stand-in for NinjaTrader 8, the host program: its WPF to Direct2D helpers and fonts,
// as the files under src/_bin/Custom call them.
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.Mathematics.Interop;

namespace NinjaTrader.Gui
{
	/// <summary>
	/// NinjaTrader's SimpleFont.ToDirectWriteTextFormat builds the format from the font's own
	/// family and size, but this stub always gives Arial at 12.
	/// </summary>
	public class Stroke
	{
		public Stroke(System.Windows.Media.Brush brush) {
			Brush = brush;
		}

		private RenderTarget renderTarget;
		private int opacity = 100;

		public System.Windows.Media.Brush Brush { get; set; }

		/// <summary>
		/// Assigning it creates BrushDX on it, which the caller disposes.
		/// </summary>
		public RenderTarget RenderTarget {
			get { return renderTarget; }
			set {
				renderTarget = value;
				BrushDX = Brush.ToDxBrush(renderTarget);
				Opacity = opacity;
			}
		}

		/// <summary>
		/// In percent.
		/// </summary>
		public int Opacity {
			get { return opacity; }
			set {
				opacity = value;
				if (BrushDX != null)
					BrushDX.Opacity = (float)Brush.Opacity * opacity / 100f;
			}
		}

		public SharpDX.Direct2D1.Brush BrushDX { get; private set; }
	}

	public static class DxExtensions
	{
		public static Vector2 ToVector2(this System.Windows.Point point) {
			return new Vector2((float)point.X, (float)point.Y);
		}

		public static SharpDX.Direct2D1.Brush ToDxBrush(this System.Windows.Media.Brush brush, RenderTarget renderTarget) {
			System.Windows.Media.Color color = ((System.Windows.Media.SolidColorBrush)brush).Color;
			var colorDX = new RawColor4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
			return new SharpDX.Direct2D1.SolidColorBrush(renderTarget, colorDX) { Opacity = (float)brush.Opacity };
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public TextFormat ToDirectWriteTextFormat() {
			return new TextFormat(Core.Globals.DirectWriteFactory, "Arial", 12f);
		}
	}
}

namespace NinjaTrader.Core
{
	public static class Globals
	{
		public static SharpDX.DirectWrite.Factory DirectWriteFactory { get; } = new SharpDX.DirectWrite.Factory();
	}
}
