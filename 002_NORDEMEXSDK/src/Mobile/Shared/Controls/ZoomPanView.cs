/*
 * Provides a content view with a bindable ZoomFactor that defaults to 1.0 and resets to 1 whenever
 * its allocated size changes.
 */
using Xamarin.Forms;
using System.Linq.Expressions;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public class ZoomPanView : ContentView
	{
		public ZoomPanView ()
		{

		}

		public static readonly BindableProperty ZoomFactorProperty = BindableProperty.Create<ZoomPanView, double> (p => p.ZoomFactor, 1.0);

		public double ZoomFactor
		{
			get { return (double) GetValue (ZoomFactorProperty); }
			set { SetValue (ZoomFactorProperty, value); }
		}

		private double lastWidth;
		private double lastHeight;

		protected override void OnSizeAllocated (double width, double height)
		{
			base.OnSizeAllocated (width, height);

			// Repeated layouts at the same size keep the current zoom; the first allocation with a
			// nonzero size always resets it.
			if (lastWidth == width && lastHeight == height)
			{
				return;
			}

			lastWidth = width;
			lastHeight = height;

			ZoomFactor = 1;
		}
	}
}
