using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.ObjectModel;


namespace NorneRix.Framework
{
	/// <summary>
	/// Performs paging tasks
	/// </summary>
	public abstract class AbstractPagingVM<T> : INotifyPropertyChanged
	{
		private bool nextPageExists;
		private int lastPage;
		private bool isFetchingNextPage;

		/// <summary>
		/// Passed to every LoadPageAsync call; subclasses may override.
		/// </summary>
		protected virtual int PageSize {
			get {
				return 20;
			}
		}

		private GroupedCollection<T> _data;

		public GroupedCollection<T> Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
				OnPropertyChanged ();
			}
		}

		public Command PullToRefreshCommand;

		/// <summary>
		/// Called when the UI is refreshed from the PullToRefreshCommand
		/// </summary>
		public event EventHandler<EventArgs> OnUIRefreshed;

		/// <summary>
		/// Refresh must complete before Data holds items; it starts empty.
		/// </summary>
		public AbstractPagingVM ()
		{
			_data = new GroupedCollection<T> ();

			PullToRefreshCommand = new Command(async () => {
				// While a next page is loading, refresh is skipped but the screen is still told so
				// it can stop its spinner.
				if(isFetchingNextPage)
				{
					if(OnUIRefreshed != null)
						OnUIRefreshed(this, new EventArgs());
					return;
				}

				await Refresh();				
			});
		}
		/// <summary>
		/// Handles new item appearing. Checks if the next page should be fetched. Use to setup collection view pagination
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="appearingItem">Appearing item.</param>
		public void HandleItemAppearing(object sender, ItemVisibilityEventArgs appearingItem){
			// Group containers can appear as items; they are not T and are not in Data's index.
			if (appearingItem.Item as ObservableCollection<T> != null) {
				return;//doesn't matter about body containers
			}
			int index = Data.IndexOf ((T)appearingItem.Item);
			int surveysCount = Math.Max (1, (Data.Count - 3));
			// Fetches once the appearing item is within the last three; with four items or fewer
			// the threshold is index 1, e.g. Count 3 gives Max(1, 0) = 1.
			if (index >= surveysCount) {
				FetchNextPageAsync();				
			}
		}

		#region DataStuff

		/// <summary>
		/// Refreshs data
		/// </summary>
		/// <returns>The refresh.</returns>
		public async Task Refresh()
		{
			lastPage = 0;
			nextPageExists = false;
			isFetchingNextPage = false;
			GroupedCollection<T> initalVersion = await LoadPageAsync (lastPage, PageSize);//pagenum starts at 0
			if (initalVersion == null) {
				// A null page means the load failed; setting this lets a later scroll retry from
				// page 0 via FetchNextPageAsync.
				nextPageExists = true;//this is an error. want to be able to retry cmd
				if(OnUIRefreshed!=null)
					OnUIRefreshed(this, new EventArgs());
				return;
			}

			Data = initalVersion;
			lastPage = 0;
			// An empty first page means there is nothing more to page through.
			nextPageExists = initalVersion.Count != 0;

			if (OnUIRefreshed != null)
				OnUIRefreshed (this, new EventArgs ());
		}

		/// <summary>
		/// Fetchs the next collection page async.
		/// </summary>
		/// <returns>The next page async.</returns>
		public async Task FetchNextPageAsync()
		{
			if (isFetchingNextPage)
				return;
			
			if (!nextPageExists)
				return;
			
			isFetchingNextPage = true;
			GroupedCollection<T> nextPage = await LoadPageAsync (lastPage + 1, PageSize);
			if (nextPage == null) {
				isFetchingNextPage = false;

				if(OnUIRefreshed!=null)
					OnUIRefreshed(this, new EventArgs());
				return;
			}
			// An empty page marks the end; no further pages are requested until Refresh.
			if (nextPage.Count == 0) {
				nextPageExists = false;
				isFetchingNextPage = false;

				if(OnUIRefreshed!=null)
					OnUIRefreshed(this, new EventArgs());
				return;
			}

			//insert any new data
			var data = new GroupedCollection<T>();
			foreach (T d in Data) {
				data.Add (d);
			}
			foreach (T d in nextPage) {
				data.Add (d);
			}
			Data = data;
			// Advanced only after a successful append, so a failed load retries the same page.
			lastPage = lastPage + 1;
			isFetchingNextPage = false;


			//notify any ui. maybe not needed
			if (OnUIRefreshed != null)
				OnUIRefreshed (this, new EventArgs ());
		}

		#endregion

		#region INotify

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged ([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler != null) {
				handler (this, new PropertyChangedEventArgs (propertyName));
			}
		}
		#endregion

		/// <summary>
		/// Loads the page async.
		/// </summary>
		/// <returns>The page async.</returns>
		/// <param name="pageNum">Page number.</param>
		/// <param name="pageSize">Page size.</param>
		protected abstract Task<GroupedCollection<T>> LoadPageAsync (int pageNum, int pageSize);
	}

}
