using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A view model of live data that ManagedViewModelManager refreshes: RefreshIfNeeded refreshes
	/// once the foreground or background rate has passed since the last successful refresh.
	/// </summary>
	public abstract class ManagedViewModel : INotifyPropertyChanged
	{
		protected virtual TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan(0, 0, 1, 0);

		protected virtual TimeSpan BackgroundRefreshRate { get; set; } = new TimeSpan(0, 0, 5, 0);

		/// <summary>
		/// UTC time of the last successful refresh; MinValue until the first one.
		/// </summary>
		protected DateTime lastRefreshSucceeded = DateTime.MinValue;

		protected bool refreshIsInProgress;

		public bool IsInForground { get; set; }

		/// <summary>
		/// Set by the page showing this view model, to redraw when the data changes shape.
		/// </summary>
		public Command RefreshUICommand { get; set; }

		/// <summary>
		/// The bet cells this view model has loaded, one per bet.
		/// </summary>
		public ObservableCollection<BetCellViewModel> ChildViewModels { get; } = new ObservableCollection<BetCellViewModel>();

		public virtual void Reset()
		{
			lastRefreshSucceeded = DateTime.MinValue;
			ChildViewModels.Clear();
		}

		protected abstract Task RefreshAysnc();

		/// <summary>
		/// A call while a refresh runs does nothing.
		/// </summary>
		public async Task Refresh()
		{
			if (refreshIsInProgress)
				return;
			refreshIsInProgress = true;
			try
			{
				await RefreshAysnc();
			}
			finally
			{
				refreshIsInProgress = false;
			}
		}

		public Task RefreshIfNeeded()
		{
			var rate = IsInForground ? ForgroundRefreshRate : BackgroundRefreshRate;
			if (DateTime.UtcNow - lastRefreshSucceeded < rate)
				return Task.CompletedTask;
			return Refresh();
		}

		protected void RefreshDidSucceed(bool success)
		{
			if (success)
				lastRefreshSucceeded = DateTime.UtcNow;
		}

		/// <summary>
		/// A cell of a bet already loaded takes the new bet instead of being added twice.
		/// </summary>
		protected void AddChildViewModel(BetCellViewModel viewModel)
		{
			var existing = ChildViewModels.FirstOrDefault(c => c.Bet.Id == viewModel.Bet.Id);
			if (existing != null)
				existing.SetBet(viewModel.Bet);
			else
				ChildViewModels.Add(viewModel);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
