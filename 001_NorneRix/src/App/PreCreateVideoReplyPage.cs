using System;
using System.Collections.Generic;
using NorneRix.DataObjects;
using NorneRix.Framework;
using NorneRix.Proxies;
using VideoRecorderEventArgs = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs;
using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// Records a private video message to the creator of a response (or of the bet when there is no
	/// response) on the challenge recorder; when the recording is done it is uploaded and sent in a
	/// new message thread with that customer.
	/// </summary>
	public class PreCreateVideoReplyPage : PreCreateChallengePage
	{
		readonly string recipientId;

		public PreCreateVideoReplyPage(BetVM betVM, BetResponse response)
			: base(new CreateChallengeViewModel())
		{
			recipientId = response != null ? response.CustomerId : betVM.Bet.CustomerId;
		}

		protected override async void HandleOnRecordCompleted(object sender, VideoRecorderEventArgs e)
		{
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");
			try
			{
				var content = ViewModel.VideoContent;
				content.RecordingDidStop();
				content.Text = ViewModel.Title;
				if (!await content.WaitUntilUploadedAsync())
					return;

				var thread = await MessageProxy.CreateAsync(new MessageThread { CustomerIds = new List<string> { AppMain.Customer.Id, recipientId } });
				if (!thread.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("MessageProxy.CreateAsync", thread, recipientId);
					return;
				}

				var message = new Message { ThreadId = thread.Result.Id, CustomerId = AppMain.Customer.Id, Customer = AppMain.Customer.ToLightObject(), Content = content };
				var sent = await MessageProxy.CreateAsync(message);
				if (!sent.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("MessageProxy.CreateAsync", sent, thread.Result.Id);
					return;
				}
			}
			finally
			{
				hud.HideHud();
			}
			await NavigationHelper.PopDetailPageAsync();
		}
	}
}
