namespace NorneRix.App
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using NorneRix.Framework;
	using NorneRix.Proxies;
	using Xamarin.Forms;

	/// <summary>
	/// The private video messages sent to the user, newest first, one square video cell each.
	/// Opening it clears the inbox badge of the menu.
	/// </summary>
	public class InboxPage : ContentPage
	{
		const int PageSize = 20;

		readonly ListView list;

		public InboxPage()
		{
			Title = "Inbox";
			list = new ListView { SeparatorVisibility = SeparatorVisibility.None, BackgroundColor = Color.Transparent };
			Content = list;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			MainPage.SetBadge(false);

			var messages = await LoadMessagesAsync();
			if (messages == null)
				return;

			if (messages.Count == 0)
			{
				list.ItemTemplate = new DataTemplate(() => new NoChallengeCell('I', true, false));
				list.ItemsSource = new object[] { this };
				return;
			}
			list.RowHeight = (int)Width;
			list.ItemTemplate = new DataTemplate(() => new ViewCell { View = new InboxVideoCell(Width) });
			list.ItemsSource = messages;
		}

		/// <summary>
		/// The messages of the newest threads; null when the server could not be read.
		/// </summary>
		static async Task<List<VideoReplyViewModel>> LoadMessagesAsync()
		{
			var threads = await MessageProxy.GetMessageThreadsAsync(0, PageSize, "Created DESC", null);
			if (!threads.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("MessageProxy.GetMessageThreadsAsync", threads);
				return null;
			}

			var messages = new List<DataObjects.Message>();
			foreach (var thread in threads.Result.Items)
			{
				var page = await MessageProxy.GetMessagesAsync(thread.Id, 0, PageSize, "Created DESC", null);
				if (!page.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("MessageProxy.GetMessagesAsync", page, thread.Id);
					continue;
				}
				messages.AddRange(page.Result.Items);
			}
			return messages.OrderByDescending(m => m.Created).Select(m => new VideoReplyViewModel(m)).ToList();
		}
	}
}
