using System.Threading.Tasks;
using NorneRix.DataFilters;
using NorneRix.Framework;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// Pages through the responses of a bet in one of three orders: most popular, on the rise or
	/// newest. The header's three buttons pick the order; the picked one gets the selected style.
	/// </summary>
	public class ResponsesPagingVM : AbstractPagingVM<IChallangeContent>
	{
		const string MostPopular = "Hits DESC";
		const string OnTheRise = "LastUpdated DESC";
		const string Newest = "Created DESC";

		readonly BetVM betVM;
		string sortOrder = Newest;

		public ResponsesPagingVM(BetVM betVM)
		{
			this.betVM = betVM;
			MostPopularCommand = new Command(() => SortBy(MostPopular));
			OnTheRiseCommand = new Command(() => SortBy(OnTheRise));
			NewestCommand = new Command(() => SortBy(Newest));
			Device.BeginInvokeOnMainThread(async () => await Refresh());
		}

		public Command MostPopularCommand { get; private set; }
		public Command OnTheRiseCommand { get; private set; }
		public Command NewestCommand { get; private set; }

		public Style MostPopularStyle { get { return StyleFor(MostPopular); } }
		public Style OnTheRiseStyle { get { return StyleFor(OnTheRise); } }
		public Style NewestStyle { get { return StyleFor(Newest); } }

		Style StyleFor(string order)
		{
			return order == sortOrder ? AppMasterStyle.ResponsesHeaderButtonStyle : AppMasterStyle.ResponsesHeaderUnselectedButtonStyle;
		}

		/// <summary>
		/// Picking another order reloads the list from the first page.
		/// </summary>
		void SortBy(string order)
		{
			if (order == sortOrder)
				return;
			sortOrder = order;
			OnPropertyChanged("MostPopularStyle");
			OnPropertyChanged("OnTheRiseStyle");
			OnPropertyChanged("NewestStyle");
			Refresh();
		}

		protected override async Task<GroupedCollection<IChallangeContent>> LoadPageAsync(int pageNum, int pageSize)
		{
			var filter = new BetResponseListFilter { BetId = betVM.Bet.Id };
			var response = await BetResponseProxy.GetAsync(filter, pageNum, pageSize, sortOrder);
			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetResponseProxy.GetAsync", response, betVM.Bet.Id);
				return null;
			}

			var result = new GroupedCollection<IChallangeContent> { Title = "Responses" };
			foreach (var betResponse in response.Result.Items)
				result.Add(new ContentViewModel(betResponse, betVM));
			return result;
		}
	}
}
