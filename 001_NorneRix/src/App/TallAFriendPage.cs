/*
 * Tell-a-friend page that shows a separator-free list. Its items, template, selection and sizes
 * come from a TellAFriendViewModel through bindings. Picking a row runs that view model's
 * CellSelectedCommand, and the handler is attached only while the page is visible.
 */
using System.ComponentModel;

using Xamarin.Forms;
using ImageCircle.Forms.Plugin.Abstractions;


using XLabs.Forms.Controls;


namespace NorneRix.App
{
	public class TallAFriendPage : ContentPage, INotifyPropertyChanged
	{
		public TallAFriendPage ()
		{ 	
			Title = "Tell A Friend";
			// LayoutPage creates OptionsList, so it must come before the SetBinding calls below.
			LayoutPage ();
			BindingContext = new TellAFriendViewModel();
			
			OptionsList.SetBinding (ListView.ItemsSourceProperty, "ListItems");            
			OptionsList.SetBinding (ListView.ItemTemplateProperty, "CellDataTemplate");             
			// The two-way binding writes the tapped row into the view model's SelectedItem, which
			// the command then relies on.
			OptionsList.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);        
			OptionsList.SetBinding (ListView.RowHeightProperty, "RowHeight");     
			OptionsList.SetBinding (ListView.HeightRequestProperty, "ListHeight");
			
		}
		#region Events    
		/// <summary>
		/// Subscribes on each appearance; the matching unsubscribe in OnDisappearing keeps the
		/// handler from being attached twice.
		/// </summary>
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
		/// The event arguments are not used; the command executes with a null parameter.
		/// </summary>
		protected void OptionsList_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			var vm = BindingContext as TellAFriendViewModel;
			
			if (vm != null)
				vm.CellSelectedCommand.Execute (null);
		}		
		#endregion
		
		protected ListView OptionsList { get; set; }
		#region UI
		public void LayoutPage ()
		{   
			OptionsList = new ListView {
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				SeparatorVisibility = SeparatorVisibility.None
			};
			
			Content = new StackLayout{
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
