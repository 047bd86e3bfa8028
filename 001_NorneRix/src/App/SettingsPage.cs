using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.App
{
#pragma warning disable 1591

	/// <summary>
	/// Settings screen; the list's source, template, selection, row height and height all bind to
	/// SettingsViewModel, which the constructor sets as BindingContext.
	/// </summary>
	public class SettingsPage : ContentPage, INotifyPropertyChanged
	{
		public EventHandler OnSaved;
		protected FormsLabel VersionLabel = new FormsLabel { Text = string.Empty, VerticalOptions = LayoutOptions.End, HorizontalOptions = LayoutOptions.End, Style = AppMasterStyle.VersionStyle };

        public SettingsPage (Customer customer)
        {
			Title = "Settings";
			// Must run before the bindings below, since it creates OptionsList; the customer
			// argument is not used.
			LayoutPage ();
			BindingContext = new SettingsViewModel (this);
			OptionsList.SetBinding(ListView.ItemsSourceProperty, "ListItems");
			OptionsList.SetBinding(ListView.ItemTemplateProperty, "CellDataTemplate");
			// Two-way so the view model can clear SelectedItem after acting, letting the same row
			// be tapped again.
			OptionsList.SetBinding(ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
			OptionsList.SetBinding(ListView.RowHeightProperty, "RowHeight");
			OptionsList.SetBinding(Xamarin.Forms.ListView.HeightRequestProperty, "ListHeight");
			VersionLabel.SetBinding(Label.TextProperty, "VersionString");
        }

		public SettingsPage() : this(null) 
		{

		}

		bool hideLogOut;

		/// <summary>
		/// Takes the Log Out row (the last) off the list, for settings shown before the main page.
		/// </summary>
		public bool HideLogOut {
			get { return hideLogOut; }
			set {
				var items = ((SettingsViewModel) BindingContext).ListItems;
				if (value && !hideLogOut)
					items.RemoveAt (items.Count - 1);
				hideLogOut = value;
			}
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Subscribed only while visible and removed in OnDisappearing, so a page kept on the
			// stack never handles taps twice.
			OptionsList.ItemSelected += OptionsList_ItemSelected;
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			OptionsList.ItemSelected -= OptionsList_ItemSelected;
		}

		protected void OptionsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var viewModel = BindingContext as SettingsViewModel;
			if (viewModel  != null) {
				// Manually add logout, which I don't want to make a cell type for.
				if (!HideLogOut && e.SelectedItem == viewModel.ListItems [viewModel.ListItems.Count - 1]) {
					viewModel.LogoutCommand.Execute (null);
					// Clears the highlight here because logout does not go through Cell_Selected,
					// which normally resets it.
					OptionsList.SelectedItem = null;
				} else {
					viewModel.CellSelectedCommand.Execute (null);
				}
			}
		}

		/// <summary>
		/// Each setting is saved on its own page, so leaving the settings is when they are saved:
		/// with OnSaved set, Back raises it instead of going back.
		/// </summary>
		protected override bool OnBackButtonPressed ()
		{
			if (OnSaved == null)
				return base.OnBackButtonPressed ();
			OnSaved (this, EventArgs.Empty);
			return true;
		}

		protected ListView OptionsList { get; set;}

		public void LayoutPage()
		{
			OptionsList = new ListView {
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				SeparatorVisibility = SeparatorVisibility.None
			};
				
			Content = new StackLayout {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = { 
					OptionsList,
					new ContentView {
						Padding = new Thickness(15d,10d),
						Content = VersionLabel
					}
				}
			};
		}
	}

#pragma warning restore 1591

}
