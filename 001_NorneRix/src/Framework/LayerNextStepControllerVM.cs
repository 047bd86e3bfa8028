/*
 * Drives the step shown after content finishes playing: it cancels any pending page logic, makes
 * the animation surface visible, and picks a prompt from whether the user is on the bet-maker team
 * and whether the bet is open. Each prompt goes through SelectOptionOrReplayAsync, which slides in
 * a Replay button and one action button and waits for a tap. Choosing the action runs the matching
 * betVM.Actions call (promote, perform or close), while the voter's Remind only shows a message. A
 * closed bet leads to the Promote prompt for every user.
 */
using System;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.Framework
{

	#region LayerController

	public class LayerNextStepControllerVM : LayerAbstractControllerVM
	{
		public LayerNextStepControllerVM(ContentViewModel contentVM, BetVM betVM) : base (contentVM, betVM)
		{
		}

		protected override async Task RunPageLogicAsync ()
		{
		}


		public override async Task RunAfterContentPlayedAsync ()
		{
			if (PageLogicTCS != null)
			{
				PageLogicTCS.Cancel();
			}

			// Only a fully transparent surface is faded in, over 1000 ms, so a surface already
			// showing is not animated again.
			if (AnimSurface.Opacity == 0)
			{
				var task = AnimSurface.AnimFadeTo(1, 1000);
				await Task.WhenAll(task);
			}

			// get content
			if (betVM.Helpers.IsUserOnTeamBetMaker) // I'm a bet maker
			{
				if (betVM.Helpers.IsBetOpen)    // is bet open
				{
					await BetMakerOpenAsync();
				}
				else  // is bet closed
				{
					await ShowReplayPromoteAsync();
				}
			}
			else
			{
				if (betVM.Helpers.IsBetOpen)    // is bet open
				{
					await VoterBetOpenAsync();
				}
				else  // is bet closed
				{
					await ShowReplayPromoteAsync();
				}
			}
		}

		#region bet maker

		async Task BetMakerOpenAsync ()
		{
			switch (betVM.Bet.Type)
			{
				case BetType.CrowdDare:
				// CrowdDare and any bet type not listed below get the Promote prompt.
				default:
				{
					var ans = await SelectOptionOrReplayAsync("Promote");
					if (ans == true)
					{
						await betVM.Actions.PromoteBetAsync();
					}
					break;
				}
				case BetType.CrowdVote:
				case BetType.FriendVote:
				{
					var text = "You have " + betVM.Content.RemaingAttempts;
					// Picks singular or plural, so 1 gives "You have 1 attempt left" and 3 gives
					// "You have 3 attempts left".
					text += betVM.Content.RemaingAttempts == 1 ? " attempt left" : " attempts left";
					var animView = AnimSurface.GetCenterLabel(text);
					await animView.FlyInFromLeft(1000);

					var ans = await SelectOptionOrReplayAsync("Perform");
					if (ans == true)
					{
						await betVM.Actions.PerformBetAsync();
					}
					break;
				}
				case BetType.Friendly:
				{
					var ans = await SelectOptionOrReplayAsync("Close");
					if (ans == true)
					{
						await betVM.Actions.CloseBetAsync();
					}
					break;
				}
			}
		}

		async Task BetMakerBetOpenAsync ()
		{
			var ans = await SelectOptionOrReplayAsync("Perform");
			if (ans == true)
			{
				await betVM.Actions.PerformBetAsync();
			}
		}

		#endregion
		// ---------------------------------


		#region bet voter

		async Task VoterBetOpenAsync ()
		{
			var text = "The bet maker has " + betVM.Content.RemaingAttempts;
			text += betVM.Content.RemaingAttempts == 1 ? " attempt left" : " attempts left";
			var animView = AnimSurface.GetCenterLabel(text);
			await animView.FlyInFromLeft(1000);

			var ans = await SelectOptionOrReplayAsync("Remind");
			if (ans == true)
			{
				await AppMain.ShowMessageAsync("Coming Soon", "\n Remind the betmaker to finish their bet", "GOT IT");
			}
		}

		async Task ShowReplayPromoteAsync ()
		{
			var ans = await SelectOptionOrReplayAsync("Promote");
			if (ans == true)
			{
				await betVM.Actions.PromoteBetAsync();
			}
		}

		#endregion

		// ---------------------------------


		async Task<bool> SelectOptionOrReplayAsync (string optionText)
		{
			var replayAnimView = AnimSurface.GetBottomButton("Replay", 3);
			var optionAnimView = AnimSurface.GetBottomButton(optionText, 5, true);

			var tcs = new TaskCompletionSource<bool> ();
			// Replay resolves the task with true and the action button with false; TrySetResult
			// ignores any tap after the first.
			replayAnimView.View.Command = new Command(_ => tcs.TrySetResult(true));
			optionAnimView.View.Command = new Command(_ => tcs.TrySetResult(false));

			// The fly-in animations are started but not awaited, so a tap can settle the choice
			// while they still run.
			var replayTask = replayAnimView.FlyInFromLeft();
			var optionTask = optionAnimView.FlyInFromRight();

			// True here means the action button was tapped.
			var isFirstOption = false == await tcs.Task;

			// Both commands are cleared so later taps do nothing, and only the button that was not
			// chosen is faded out and removed.
			replayAnimView.View.Command = null;
			optionAnimView.View.Command = null;

			if (isFirstOption == true)
			{
				replayAnimView.FadeAndRemoveView();
				replayAnimView = null;
			}
			else
			{
				optionAnimView.FadeAndRemoveView();
				optionAnimView = null;
			}
			return isFirstOption;
		}
	}


	#endregion
}
