/*
 * Side-menu page whose ListView takes its items, template, selection, row height and list height
 * from a MenuViewModel through bindings. Selecting an item runs the view model's
 * CellSelectedCommand. The handler is attached only while the page is visible. A static property
 * hands out the news feed page and caches it for reuse on iOS.
 */
using XLabs.Forms.Controls;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class MenuPage : ContentPage
	{
		private static NewsFeedPage _newsFeedPage;
		MainPage ParentPage;
		public MenuPage (MainPage parent)
		{
			ParentPage = parent;
			// Layout must run before the SetBinding calls below, because it is what creates
			// OptionsList.
			this.Layout ();
			BindingContext = new MenuViewModel();
			
			// Binding paths are resolved against the MenuViewModel set just above. SelectedItem is
			// two-way, so the list's selection flows back into the view model.
			OptionsList.SetBinding (ListView.ItemsSourceProperty, "ListItems");            
			OptionsList.SetBinding (ListView.ItemTemplateProperty, "CellDataTemplate");             
			OptionsList.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);        
			OptionsList.SetBinding (ListView.RowHeightProperty, "RowHeight");     
			OptionsList.SetBinding (ListView.HeightRequestProperty, "ListHeight");
			OptionsList.SeparatorColor = Color.White;
		}
		public void Sync()
		{
			Device.BeginInvokeOnMainThread (() => {
			});

		}
		/// <summary>
		/// A cached page whose Content has been cleared is discarded and rebuilt. Only iOS reuses a
		/// live cached instance; every other platform gets a new NewsFeedPage on each read.
		/// </summary>
		public static NewsFeedPage NewsFeedPageSingleton
		{
			get
			{
                if( _newsFeedPage != null && _newsFeedPage.Content == null )
                {
                    _newsFeedPage = null;
                }
				if (_newsFeedPage != null && Device.OS == TargetPlatform.iOS) {
					return _newsFeedPage;
				}
				_newsFeedPage = new NewsFeedPage ();
				return _newsFeedPage;
			}

		}
		#region Events
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			OptionsList.ItemSelected += OptionsList_ItemSelected;
		}

		protected override void OnDisappearing ()
		{	
			base.OnDisappearing ();
			OptionsList.ItemSelected -= OptionsList_ItemSelected;
		}

		/// <summary>
		/// The event arguments are ignored. The command runs with a null parameter and relies on
		/// the view model's own SelectedItem, updated by the two-way binding.
		/// </summary>
		protected void OptionsList_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			var vm = BindingContext as MenuViewModel;
			
			if (vm != null)
				vm.CellSelectedCommand.Execute (null);
		}
		#endregion

		protected ListView OptionsList { get; set; }
		#region UI
		public void Layout ()
		{   
			BackgroundColor = AppMasterStyle.NavigationBarBackgroundColor;
			OptionsList = new ListView {
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
			};

			// This inner background colour and the 70-unit top padding sit over the page's
			// BackgroundColor.
			Content = new StackLayout {
				BackgroundColor = Color.FromHex ("2C97DE"),
				Padding = new Thickness (0,70,0,0),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = {
					OptionsList,
				}
			};
		}
		#endregion
	}
}
