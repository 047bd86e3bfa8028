using System.Threading.Tasks;
using NorneRix.DataFilters;
using NorneRix.Framework;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// Pages through a customer's challenges, or through the challenges the customer responded to
	/// when ShowEntries is set.
	/// </summary>
	public class ProfileViewPagingVM : AbstractPagingVM<BetVM>
	{
		readonly CustomerViewModel customerVM;
		bool showEntries;

		public ProfileViewPagingVM(CustomerViewModel customerVM)
		{
			this.customerVM = customerVM;
			// The first load is queued on the main thread, so the constructor returns at once.
			Device.BeginInvokeOnMainThread(async () => await Refresh());
		}

		/// <summary>
		/// Switching the list reloads it from the first page.
		/// </summary>
		public bool ShowEntries
		{
			get { return showEntries; }
			set
			{
				if (value == showEntries)
					return;
				showEntries = value;
				Refresh();
				OnPropertyChanged("ShowEntries");
			}
		}

		protected override async Task<GroupedCollection<BetVM>> LoadPageAsync(int pageNum, int pageSize)
		{
			BetListFilter filter;
			if (ShowEntries)
				filter = new BetListFilter { WithMember = new MemberFilter { CustomerId = customerVM.Id, HasPostedResponse = true } };
			else
				filter = new MyChallengesFilter(customerVM.Customer) { OnlyPosted = true };

			var response = await BetProxy.GetAsync(filter, pageNum, pageSize, BetHelperVM.StortByBackendRequest);
			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", response, customerVM.Id);
				return null;
			}

			var result = new GroupedCollection<BetVM>();
			foreach (var bet in response.Result.Items)
				result.Add(new BetVM(bet));
			return result;
		}
	}
}
