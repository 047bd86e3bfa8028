/*
 * Displays one sport event as a vertical stack of an away-team row, a home-team row and a time
 * row. Every value is filled by data binding against the view's BindingContext, so that context
 * must expose the paths used here, such as AwayTeam.FullName, Current.HomeSpread, Current.Total
 * and GameDate. GetRow assembles the stack. GetTeamRow fills an eight-column grid from GetGrid
 * with a logo, a name and two formatted boxes between separators. GetTimeRow pairs an icon with
 * the converted game date.
 */
using System;

using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class SportEventRow : ContentView
	{
		public SportEventRow()
		{
			Content = GetRow ();
		}

		View GetRow()
		{
			var layout = new StackLayout { 
				Orientation = StackOrientation.Vertical ,
				Spacing = 0,
				Padding = 0
			};

			// Both team rows bind the same Current.Total but prefix it differently, "o" for away
			// and "u" for home, so 45.5 shows as o45.5 and u45.5. The spread format shows 3.5 as
			// +3.5, -7 as -7 and 0 as 0.
			layout.Children.Add (GetTeamRow (NorneRix.App.AppMasterStyle.MediumBackgroundColor, "AwayTeam.LargeLogo.Url", "AwayTeam.FullName", "Current.AwaySpread","{0:+#.#;-#.#;0}", "Current.Total","o{0}"));
			layout.Children.Add (GetTeamRow(NorneRix.App.AppMasterStyle.LightBackgroundColor,"HomeTeam.LargeLogo.Url", "HomeTeam.FullName", "Current.HomeSpread","{0:+#.#;-#.#;0}", "Current.Total","u{0}"));
			layout.Children.Add (GetTimeRow ());

			return layout;
		}
			
		View GetTeamRow(Color bgColor, string logoBindingPath, string nameBindingPath, string box1BindingPath, string box1Format, string box2BindingPath, string box2Format)
		{
			var grid = GetGrid (bgColor);

			// Column indices match GetGrid: 0 is the logo, 2 the name, 4 and 6 the separators, and
			// 5 and 7 the boxes. Columns 1 and 3 stay empty as 12-unit gaps.
			grid.Children.Add (GetLogo(logoBindingPath), 0, 0);
			grid.Children.Add (GetTeamName(nameBindingPath), 2, 0);
			grid.Children.Add (new BoxView {BackgroundColor = NorneRix.App.AppMasterStyle.SeparatorDarkColor}, 4, 0);
			grid.Children.Add (GetRightBox (box1BindingPath, box1Format),5,0);
			grid.Children.Add (new BoxView {BackgroundColor = NorneRix.App.AppMasterStyle.SeparatorDarkColor}, 6, 0);
			grid.Children.Add (GetRightBox(box2BindingPath, box2Format),7,0);

			return grid;
		}

		Grid GetGrid(Color bgColor)
		{
			var grid = new Grid
			{
				HeightRequest = 58,
				BackgroundColor = bgColor,
				Padding = new Thickness(8,0,0,0),
				RowSpacing = 0,
				ColumnSpacing = 0,
			}; 

			// The star column takes whatever width remains after the 154 fixed units (36 + 12 + 12
			// + 1 + 46 + 1 + 46) and the 8-unit left padding.
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 36.0 });		// logo
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 12.0 });
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = new GridLength(1, GridUnitType.Star)});	// team name
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 12.0 });
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 1.0 });		// separator
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 46.0 });
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 1.0 });		// separator
			grid.ColumnDefinitions.Add (new ColumnDefinition () { Width = 46.0 });

			return grid;
		}
			
		View GetLogo(string logoBindingProperty)
		{
			// The fallback image is sized with ApproximateDpToPixels(18), which gives 36, or 54 on
			// an iOS 736 display, while the view itself requests 36 by 36.
			var image = new FormsImageView 
			{ 
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HeightRequest=36,
				WidthRequest=36,
				DefaultImage = new Image { 
					Source = ManagedViewModelManager.SportEventsViewModel.CurrentSportEventsDefaultLogoSource,
					HeightRequest = DeviceHelper.ApproximateDpToPixels(18),
					WidthRequest = DeviceHelper.ApproximateDpToPixels(18),
				},
				ImageShape = FormsImageView.ImageShapeType.RoundedRect
			};

			// A null or empty path leaves UrlProperty unbound, so only the default image is
			// configured.
			if(!String.IsNullOrEmpty(logoBindingProperty))
			{
				image.SetBinding(FormsImageView.UrlProperty, logoBindingProperty);  
			}

			return image;
		}

		FormsLabel GetTeamName(string teamNameBindingProperty)
		{
			var label = new FormsLabel
			{ 
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Font = NorneRix.App.AppMasterStyle.HeaderStyle2Font,
				TextColor = NorneRix.App.AppMasterStyle.TextColor1,
				LineCount=2
			};

			label.SetBinding(Label.TextProperty, teamNameBindingProperty);
			return label;
		}

		Label GetRightBox(string boxProperty, string format)
		{
			var label = new Label
			{
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Font = NorneRix.App.AppMasterStyle.SpanStyle1Font,
				TextColor = NorneRix.App.AppMasterStyle.TextColor1,
				XAlign = TextAlignment.Center
			};
			// The format string is passed as the binding's StringFormat, with no converter or
			// converter parameter.
			label.SetBinding (Label.TextProperty, new Binding(boxProperty, BindingMode.Default, null, null, format));

			return label;
		}


		Grid GetTimeRowGrid()
		{
			var grid = new Grid
			{
				BackgroundColor = NorneRix.App.AppMasterStyle.WhiteBackgroundColor,
				Padding = new Thickness(8,10,0,10), 
				RowSpacing = 0,
				ColumnSpacing = 6, 
			};

			// The Auto column fits the 14-unit icon, and the label takes the remaining width, 6
			// units to the icon's right.
			grid.ColumnDefinitions.Add (new ColumnDefinition(){ Width = GridLength.Auto });
			grid.ColumnDefinitions.Add (new ColumnDefinition(){ Width = new GridLength(1, GridUnitType.Star) });

			return grid;
		}

		Grid GetTimeRow()
		{
			// ResourceHelper resolves this to "bets_TimeIcon.png" on iOS and "bets_TimeIcon"
			// elsewhere.
			var onAir = new Image {
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = 14,
				HeightRequest = 14,
				Source = ImageSource.FromFile(ResourceHelper.GetImageName("bets", "TimeIcon"))
			};

			var label = new Label
			{ 
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Font = NorneRix.App.AppMasterStyle.SpanStyle1Font,
				TextColor = NorneRix.App.AppMasterStyle.DetailsTextColor
			};

			// GameDate passes through DateToStringConverter before it is shown as text.
			label.SetBinding(Label.TextProperty, "GameDate", converter:  new DateToStringConverter());

			var grid = GetTimeRowGrid();
			grid.Children.Add (onAir, 0, 0);
			grid.Children.Add (label, 1, 0);

			return grid;
		}

	}
}
