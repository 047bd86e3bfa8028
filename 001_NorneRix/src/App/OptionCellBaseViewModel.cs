/*
 * View model for one menu-style list cell. It holds a label, an icon file name, a badge flag and
 * the action to run when the cell is chosen; subclasses may supply a NextPage.
 */
using System;
using XLabs.Platform;
using NorneRix.Framework;
using XLabs.Ioc;

using Xamarin.Forms;

namespace NorneRix.App
{
	public class OptionCellBaseViewModel : BaseViewModel
	{
		protected string _label;
		protected string _icon;
		protected bool _hasBadge;
		
		public OptionCellBaseViewModel (string text, Action callbackAction)
		{
			this.CallbackAction = callbackAction;
			this.Label = text;
		}
		
		public Action CallbackAction { get; protected set; }
		public string Label {
			get
			{ 
				return this._label;
			} 
			set
			{
				this._label = value;
				this.OnPropertyChanged("Label");
			}
		}
		
		public string Icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
				// Raises "IconSource" rather than "Icon", so views bound to the computed image
				// refresh.
				this.OnPropertyChanged("IconSource");       
			}
		}
		public ImageSource IconSource
		{
			get
			{
				// Builds a new ImageSource from the file name on each read.
				return ImageSource.FromFile(this._icon);
			}
		}
		
		public bool HasBadge
		{
			get{
				return _hasBadge;
			}
			set
			{
				// Only a cell whose Label is exactly "Inbox" keeps the badge. The flag is not
				// recomputed if Label changes later.
				_hasBadge = value && this.Label == "Inbox";
				this.OnPropertyChanged("HasBadge");       
			}
		}
		public virtual Page NextPage
		{
			get{ return null;  }
		}
	}
}
