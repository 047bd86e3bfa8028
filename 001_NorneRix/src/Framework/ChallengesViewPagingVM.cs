/*
 * Loads pages of challenge items for one of three list modes, picked by a one-character code. The
 * same code chooses the backend filter, the cell template and the view model that wraps each item.
 * Setting ButtonSelected to a new code calls Refresh and then raises the property change.
 * LoadPageAsync reads the code on every call, so 'C' and 'J' get their own types and any other
 * value gets the pending variant.
 */
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public class ChallengesViewPagingVM : AbstractPagingVM<IChallangeContent>
	{
		char _currentListType;

		public ChallengesViewPagingVM()
		{
			// The field starts as '\0', so assigning 'C' differs from it and passes through the
			// setter, which runs Refresh and change notification during construction.
			this.ButtonSelected = 'C';
		}

		public char ButtonSelected
		{
			get { return _currentListType; }
			set
			{
				// Assigning the code that is already current does nothing, so there is no reload
				// and no notification.
				if (value == _currentListType)
					return;

				this._currentListType = value;
				Refresh();
				this.OnPropertyChanged("ButtonSelected");
			}
		}

		public DataTemplate CellDataTemplate
		{
			get
			{
				// Any code other than 'C' or 'J' gets the pending cell, which matches the final
				// else branch in LoadPageAsync.
				if (ButtonSelected == 'C')
					return new DataTemplate(typeof(NorneRix.App.MyChallengeCell));
				if (ButtonSelected == 'J')
					return new DataTemplate(typeof(NorneRix.App.JoinedChallengeCell));

				else return new DataTemplate(typeof(NorneRix.App.PendingChallengeCell));
			}
		}

		protected override async Task<GroupedCollection<IChallangeContent>> LoadPageAsync(int pageNum, int pageSize)
		{
			BetListFilter filter = null;
			if (ButtonSelected == 'C')
			{
				filter = new MyChallengesFilter(AppMain.Customer);
				filter.OnlyPosted = true;
				filter.OnlyAccepted = false;
			}
			else if (ButtonSelected == 'J')
			{
				filter = new JoinedChallengesFilter(AppMain.Customer);
				filter.OnlyPosted = false;
				filter.OnlyAccepted = true;
			}
			else
			{
				filter = new PendingChallengesFilter(AppMain.Customer);
				filter.OnlyPosted = false;
				filter.OnlyAccepted = false;

				// Only the pending mode also asks for public entries.
				filter.IncludePublic = true;
			}

			var response = await BetProxy.GetAsync(filter, pageNum, pageSize, BetHelperVM.StortByBackendRequest);
			var result = new GroupedCollection<IChallangeContent>();

			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", response);
				// A failed call returns null, while an empty page returns an empty collection
				// after logging a count of 0, so callers can tell the two cases apart.
				return null;
			}
			else if (response.Result.Items == null || response.Result.Items.Count == 0)
			{
				EventLogHelper.WarningEventAsync("BetProxy.GetAsync", new System.Collections.Generic.KeyValuePair<string, string>("count", "0"));
				return result;
			}

			foreach (var it in response.Result.Items)
			{
				if(ButtonSelected == 'C')
					result.Add(new MyChallengeVM(it));
				else if(ButtonSelected == 'J')
					result.Add(new JoinedChallengeVM(it));
				else
					result.Add(new PendingChallengeVM(it));
			}

			return result;
		}
	}
}
