/*
 * Pages through the posts attached to one bet response and wraps each post in a ContentViewModel.
 * The constructor stores the response and queues the first Refresh on the main thread, so loading
 * starts after construction and the caller does not wait for it.
 */
using NorneRix.Communication;
using System;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using Xamarin.Forms;
using NorneRix.Proxies;

namespace NorneRix.Framework
{
	public class ResponseCommentsPagingVM : AbstractPagingVM<ContentViewModel>
	{
		BetResponse betResponse;

		public ResponseCommentsPagingVM(BetResponse response)
		{
			betResponse = response;
			Device.BeginInvokeOnMainThread(async () =>
			{
				await Refresh();
			});
		}

		protected override async Task<GroupedCollection<ContentViewModel>> LoadPageAsync(int pageNum, int pageSize)
		{
			var response = await PostProxy.GetBetResponsePostsAsync(betResponse.Id, pageNum, pageSize);
			if (!response.IsSuccessStatusCode)
			{
				// The warning includes the bet response id, and the page comes back as null.
				EventLogHelper.ProxyFailedWarning("PostProxy.GetBetResponsePostsAsync", response, betResponse.Id);
				return null;
			}

			var lst = response.Result.Items;

			var collection = new GroupedCollection<ContentViewModel>();

			foreach (var it in lst)
			{
				var vm = new ContentViewModel(it);
				collection.Add(vm);
			}

			return collection;
		}
	}
}
