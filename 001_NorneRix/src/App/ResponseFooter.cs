/*
 * Exposes a response's footer state as bindable properties: comment, like and prize icons, counts
 * and tap commands, plus a menu command and an action button. The constructor binds most of these
 * properties by path to members of the binding context, so their values come from the view model
 * with no further code. The action button's text, command and colour are set in code instead.
 * OnBindingContextChanged subscribes to the PropertyChanged event of a ContentViewModel context,
 * and the handler rewrites those three properties whenever ShowPrize changes.
 */
namespace NorneRix.App
{
	using System;
	using System.ComponentModel;
	using System.Windows.Input;
	using Xamarin.Forms;
	using NorneRix.Framework;
	using NorneRix.DataObjects;

	public class ResponseFooter : View
	{
		/// <summary>
		/// Each property is one-way, so the view only reads from its source. Defaults are empty
		/// text, a null command, Transparent colour, or the string "0" for the counts.
		/// </summary>
		public static readonly BindableProperty ActionButtonTextProperty = BindableProperty.Create<ResponseFooter, string>(p => p.ActionButtonText, string.Empty, BindingMode.OneWay);
		public static readonly BindableProperty MenuActionProperty = BindableProperty.Create<ResponseFooter, ICommand>(p => p.MenuAction, default(ICommand), BindingMode.OneWay);
	    public static readonly BindableProperty ActionButtonActionProperty = BindableProperty.Create<ResponseFooter, ICommand>(p => p.ActionButtonAction, default(ICommand), BindingMode.OneWay);

	    public static readonly BindableProperty ActionButtonColorProperty = BindableProperty.Create<ResponseFooter, Color>(p => p.ActionButtonColor, Color.Transparent, BindingMode.OneWay);

		public static readonly BindableProperty CommentIconPathProperty = BindableProperty.Create<ResponseFooter, String>(p => p.CommentIconPath, string.Empty, BindingMode.OneWay);
		public static readonly BindableProperty CommentCountProperty = BindableProperty.Create<ResponseFooter, String>(p => p.CommentCount, "0", BindingMode.OneWay);
		public static readonly BindableProperty CommentClickedActionProperty = BindableProperty.Create<ResponseFooter, ICommand>(p => p.CommentClickedAction, default(ICommand), BindingMode.OneWay);

		public static readonly BindableProperty LikesIconPathProperty = BindableProperty.Create<ResponseFooter, String>(p => p.LikesIconPath, string.Empty, BindingMode.OneWay);
		public static readonly BindableProperty LikesCountProperty = BindableProperty.Create<ResponseFooter, String>(p => p.LikesCount, "0", BindingMode.OneWay);
		public static readonly BindableProperty LikesClickedActionProperty = BindableProperty.Create<ResponseFooter, ICommand>(p => p.LikesClickedAction, default(ICommand), BindingMode.OneWay);

		public static readonly BindableProperty WinnerIconPathProperty = BindableProperty.Create<ResponseFooter, String>(p => p.WinnerIconPath, string.Empty, BindingMode.OneWay);
		public static readonly BindableProperty WinnerClickedActionProperty = BindableProperty.Create<ResponseFooter, ICommand>(p => p.WinnerClickedAction, default(ICommand), BindingMode.OneWay);

		public ResponseFooter()
		{
		    // Paths are resolved against BindingContext once it is set. A path the context lacks
		    // leaves the property at its default, so a count shows "0" until the model supplies
		    // text.
		    this.SetBinding(MenuActionProperty, "DisplayActionSheetCommand");

			this.SetBinding(CommentCountProperty, "CommentsString");
			this.SetBinding(CommentClickedActionProperty, "TapCommentsCommand");
			this.SetBinding(CommentIconPathProperty, "CommentsIcon");


			this.SetBinding(LikesCountProperty, "LikesString");
			this.SetBinding(LikesClickedActionProperty, "LikeBetCommand");
			this.SetBinding(LikesIconPathProperty, "LikesIcon");


			this.SetBinding(WinnerClickedActionProperty, "TapPrizeCommand");
			this.SetBinding(WinnerIconPathProperty, "PrizeIcon");
		}

		/// <summary>
		/// The three action-button properties are not bound. Only the ShowPrize handler writes
		/// them, and it runs on change notifications, not when the context is first assigned.
		/// </summary>
		public string ActionButtonText
		{
			get { return GetValue(ActionButtonTextProperty) as string; }
			set { SetValue(ActionButtonTextProperty, value); }
		}
	    public ICommand MenuAction
	    {
	        get { return GetValue(MenuActionProperty) as ICommand; }
            set { SetValue(MenuActionProperty, value); }
	    }
        public ICommand ActionButtonAction
        {
            get { return GetValue(ActionButtonActionProperty) as ICommand; }
            set { SetValue(ActionButtonActionProperty, value); }
        }

	    public Color ActionButtonColor
	    {
            get { return (Color)GetValue(ActionButtonColorProperty); }
            set { SetValue(ActionButtonColorProperty, value); }
	    }

	    public string CommentIconPath
		{
			get { return GetValue(CommentIconPathProperty) as string; }
			set { SetValue(CommentIconPathProperty, value); }
		}
		public string CommentCount
		{
			get { return (string)GetValue(CommentCountProperty); }
			set { SetValue(CommentCountProperty, value); }
		}
		public ICommand CommentClickedAction
		{
			get { return GetValue(CommentClickedActionProperty) as ICommand; }
			set { SetValue(CommentClickedActionProperty, value); }
		}

		public string LikesIconPath
		{
			get { return GetValue(LikesIconPathProperty) as string; }
			set { SetValue(LikesIconPathProperty, value); }
		}
		public string LikesCount
		{
			get { return (string)GetValue(LikesCountProperty); }
			set { SetValue(LikesCountProperty, value); }
		}
		public ICommand LikesClickedAction
		{
			get { return GetValue(LikesClickedActionProperty) as ICommand; }
			set { SetValue(LikesClickedActionProperty, value); }
		}

		public string WinnerIconPath
		{
			get { return GetValue(WinnerIconPathProperty) as string; }
			set { SetValue(WinnerIconPathProperty, value); }
		}
		public ICommand WinnerClickedAction
		{
			get { return GetValue(WinnerClickedActionProperty) as ICommand; }
			set { SetValue(WinnerClickedActionProperty, value); }
		}

		/// <summary>
		/// Remembers the model this view is subscribed to, so the handler can be detached from it
		/// when the context changes. It is null when the context is not a ContentViewModel.
		/// </summary>
		private ContentViewModel _subscribedViewModel;

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

            // A context of another type gives null here: the old model is still detached and
            // nothing new is subscribed.
            var vm = BindingContext as ContentViewModel;
            if (_subscribedViewModel != null && _subscribedViewModel != vm)
                _subscribedViewModel.PropertyChanged -= vm_propertychanmged;
            _subscribedViewModel = vm;
            if (vm != null)
            {
                // Removing an absent handler has no effect, so removing before adding keeps a
                // single subscription when the same model is assigned again. Each change then runs
                // the handler once.
                vm.PropertyChanged -= vm_propertychanmged;
                vm.PropertyChanged += vm_propertychanmged;
            }
		}

	    private void vm_propertychanmged(object sender, PropertyChangedEventArgs e)
	    {
            // Notifications for other property names are ignored; only ShowPrize switches the
            // action button.
            if(e.PropertyName == "ShowPrize")
            {
                // Reads the current context at event time and ignores the change if it differs
                // from the sender.
                var vm = BindingContext as ContentViewModel;
                if (vm == null || !ReferenceEquals(vm, sender)) return;
                var showPrize = vm.ShowPrize;
                // When ShowPrize becomes true, the button gets the text "Prizes", the model's
                // TapPrizeCommand and the colour White. When it becomes false, the text is cleared
                // and the colour set to Green.
                if(showPrize)
                {
                    ActionButtonText = "Prizes";
                    ActionButtonAction = vm.TapPrizeCommand;
                    ActionButtonColor = Color.White;
                }
                else
                {
                    ActionButtonText = String.Empty;
                    ActionButtonColor = Color.Green;
                }
            }
	    }
    }
}
