using System;
using NorneRix.Framework;
using VideoRecorderEventArgs = NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder.VideoRecorderEventArgs;

namespace NorneRix.App
{
	/// <summary>
	/// Records the user's response to a challenge on the challenge recorder; when the recording is
	/// done the response is uploaded and posted, the user joins the challenge and goes back.
	/// </summary>
	public class PreCreateResponseChallengePage : PreCreateChallengePage
	{
		readonly RalviBexVM ralviBex;

		public PreCreateResponseChallengePage(RalviBexVM ralviBex)
			: base(new CreateChallengeViewModel())
		{
			this.ralviBex = ralviBex;
		}

		protected override async void HandleOnRecordCompleted(object sender, VideoRecorderEventArgs e)
		{
			var content = ViewModel.VideoContent;
			content.RecordingDidStop();
			content.Text = ViewModel.Title;
			await ralviBex.UploadResposneAndJoinChallenge(content);
			await NavigationHelper.PopDetailPageAsync();
		}
	}
}
