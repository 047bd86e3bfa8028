/*
 * Builds a 40-unit-high group header with an expand/collapse image and the group's name, bound to
 * a PropertiesGroup. Tapping the image flips IsExpanded on that group. A one-way binding through
 * BoolToTupleValueConverter then swaps the image between the minus and plus resources. The tap
 * recognizer is attached in OnAppearing and detached in OnDisappearing.
 */
using System;
using Xamarin.Forms;
using System.Linq.Expressions;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public class PropertyGroupHeaderCell : ViewCell
	{
		Label label;
		Image image;
		TapGestureRecognizer tapGesture;

		public PropertyGroupHeaderCell()
		{
			Height = 40;

			image = new Image{ WidthRequest = 25 };
			// The command expects BindingContext to be a PropertiesGroup and toggles its
			// IsExpanded, which the image binding below picks up.
			tapGesture = new TapGestureRecognizer { Command = new Command ((_) => { var con = (BindingContext as PropertiesGroup); con.IsExpanded = !con.IsExpanded; }) };

			var rn = DependencyService.Get<IResourceNaming> ();
			var basePath = Device.OnPlatform ("NORDEMEX.SDK.iOSUnified.Resources.Controls.VizList.", "NORDEMEX.SDK.Android.Resources.", string.Empty);

			// Only the file name goes through FormatResourceName, and basePath is prepended
			// afterwards; the tuple parameter maps true to minus and false to plus.
			var binding = Binding.Create<PropertiesGroup> (
				(item) => item.IsExpanded, 
				BindingMode.OneWay,
				new BoolToTupleValueConverter (), 
				Tuple.Create<object,object> (ImageSource.FromResource (string.Format("{0}{1}", basePath, rn.FormatResourceName ("VizList_minus.png"))),ImageSource.FromResource (string.Format("{0}{1}", basePath, rn.FormatResourceName ("VizList_plus.png")))));

			image.SetBinding (Image.SourceProperty, binding);

			label = new Label();
			label.TextColor = Color.Black;
			label.YAlign = TextAlignment.Center;

			label.SetBinding (Label.TextProperty, "GroupName", BindingMode.Default, null);


			// FromRgba with integer parts divides by 255, so alpha 153 gives 0.6 opacity.
			View = new StackLayout { 
				BackgroundColor = Color.FromRgba(117, 137, 191, 153), 
				Orientation = StackOrientation.Horizontal,
				Children = {
					image,
					label,
				},
			};
		}

		protected override void OnAppearing()
		{
			Console.WriteLine ("Appearing: " + (BindingContext as PropertiesGroup).GroupName);
			base.OnAppearing ();
			// Clearing before adding leaves exactly one tap recognizer, even if OnAppearing runs
			// twice without OnDisappearing.
			image.GestureRecognizers.Clear ();
			image.GestureRecognizers.Add (tapGesture);
		}

		protected override void OnDisappearing()
		{
			Console.WriteLine ("Disappearing: " + (BindingContext as PropertiesGroup).GroupName);
			base.OnDisappearing ();
			image.GestureRecognizers.Remove (tapGesture);
		}
	}

	public class BoolToTupleValueConverter : IValueConverter
	{
		public BoolToTupleValueConverter ()
		{
		}

		#region IValueConverter implementation

		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Expects a bool value and a Tuple<object,object> parameter; ConvertBack throws, so
			// this fits only one-way bindings.
			var flag = (bool)value;
			var colTuple=(Tuple<object,object>)parameter; 
			return flag ? colTuple.Item1 : colTuple.Item2;
		}

		public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException ();
		}

		#endregion
	}
}
