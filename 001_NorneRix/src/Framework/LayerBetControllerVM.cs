/*
 * Runs the animated overlay for a bet: an intro sequence while the bet's content plays, then one
 * follow-up once it has played. RunPageLogicAsync fades in a header and a prompt, and after each
 * await it checks PageLogicTCS so it can leave early. RunAfterContentPlayedAsync cancels that
 * intro and picks a branch by the user's relation to the bet: a vote tally for the creator, a
 * reminder for a user who already voted, or a For/Against/Replay prompt for everyone else. The
 * headerLabel field is shared by all of these: the intro sets it, and whichever follow-up runs
 * fades it out and clears it. Votes go through betVM.Actions, while a replay choice only sets
 * ReplayBetRequest.
 */
namespace NorneRix.Framework
{
    using System;
    using System.Threading.Tasks;
    using NorneRix.Framework.Commands;
    using NorneRix.DataObjects;

    public class LayerBetControllerVM : LayerAbstractControllerVM
    {
        /// <summary>
        /// Set by the intro and kept so a later follow-up can remove it. It is null before the
        /// intro runs and again after a follow-up clears it, which is why each follow-up checks it
        /// for null.
        /// </summary>
        private AnimatedView<FormsLabel> headerLabel;

        public LayerBetControllerVM(ContentViewModel contentVM, BetVM betVM)
            :base (contentVM, betVM)
        {
        }

        protected override async Task RunPageLogicAsync()
        {
            try
            {
                // Clears any views left on the surface before the intro's labels are added.
                this.AnimSurface.RemoveAllAnimViews();

                // Set new AnimViews.
                this.headerLabel = this.AnimSurface.GetHeaderLabel(this.betVM.Shared.TitleText);
                // Users on the bet-maker's team see a vote-counting message; all other users are
                // asked to pick a side.
                string helperText = this.betVM.Helpers.IsUserOnTeamBetMaker ? "Let's count your VOTES..." : "Are you FOR or AGAINST?";
                var secondaryLabel = this.AnimSurface.GetCenterLabel(helperText);

                // Set initial animation states.
                Task anim1 = this.headerLabel.FlyInFromRight(1000);
                // All three tasks are created before any is awaited, so they run side by side. The
                // WhenAll below ends when the longest one, the 1200 ms label, is done.
                Task anim2 = secondaryLabel.FlyInFromBottom(1200);
                Task anim3 = this.AnimSurface.AnimFadeTo(1, 1000);

                // Start animations.
                await Task.WhenAll(new Task[]
                {
                    anim1,
                    anim2,
                    anim3
                });

                // Check if page is closed.
                if (this.PageLogicTCS.IsCancellationRequested)
                {
                    // If the page was closed, only the prompt label is faded out here, without
                    // awaiting. The header is left for the follow-up to remove.
                    secondaryLabel.FadeAndRemoveView();
                    return;
                }

                // Wait to read...
                await this.AnimSurface.Wait(1800);

                // Check if page is closed.
                if (this.PageLogicTCS.IsCancellationRequested)
                {
                    secondaryLabel.FadeAndRemoveView();
                    return;
                }

                // Fade out.
                await this.AnimSurface.AnimFadeTo(0, 1000);

                // Check if page is closed.
                if (this.PageLogicTCS.IsCancellationRequested)
                {
                    secondaryLabel.FadeAndRemoveView();
                    return;
                }

                // Remove label.
                secondaryLabel.RemoveFromParent();
            }
            catch (Exception ex)
            {
				// Any exception in the sequence is reported and swallowed, so the caller's await
				// still completes normally.
				Xamarin.Insights.Report (ex);
            }
        }

        public override async Task RunAfterContentPlayedAsync()
        {
            // Cancels the intro so it returns at its next check instead of animating over the
            // follow-up. The null check covers a source that was never set.
            if (this.PageLogicTCS != null)
                this.PageLogicTCS.Cancel();

            // The creator check comes first, so a creator is never treated as a voter. Only users
            // who are neither creator nor voter get the prediction prompt.
            if (this.betVM.Helpers.IsUserBetCreator)
            {
                await this.BetMakerReminder();
            }
            else if (this.betVM.Helpers.DidUserVote)
            {
                await this.UserVoteReminder();
            }
            else
            {
                await this.UserMakePrediction();
            }
        }

        /// <summary>
        /// Shows For, Against and Replay buttons plus a tip, waits for the first tap, then either
        /// records a vote or flags a replay.
        /// </summary>
        private async Task UserMakePrediction()
        {
            // These flags are set inside the button commands just before the shared
            // TaskCompletionSource completes. They are read after the await to tell which button
            // was tapped.
            bool requestFor = false;
            bool requestAgainst = false;
            bool requestReplay = false;

            // TrySetResult lets only the first tap complete the task; any later call returns false
            // instead of throwing.
            var makePredictionTCS = new TaskCompletionSource<bool>();

            // Add buttons.
            var forButton = this.AnimSurface.GetForButton("For");
            forButton.View.Command = new Xamarin.Forms.Command((o) =>
            {
                requestFor = true;
                makePredictionTCS.TrySetResult(true);
            });

            var againstButton = this.AnimSurface.GetAgainstButton("Against");
            againstButton.View.Command = new Xamarin.Forms.Command((o) =>
            {
                requestAgainst = true;
                makePredictionTCS.TrySetResult(true);
            });

            var playReplayButton = this.AnimSurface.GetTopButton("Replay", 5);
            playReplayButton.View.Command = new Xamarin.Forms.Command((o) =>
            {
                requestReplay = true;
                makePredictionTCS.TrySetResult(true);
            });

            var tipLabel = this.AnimSurface.GetBottomLabel("Tap 'For' if you think the betmaker will be successful, 'Against' if you think they will fail.");

            // Start animations.
            var anim1 = this.AnimSurface.AnimFadeTo(1, 1000);
            var anim2 = forButton.FlyInFromLeft(1000);
            var anim3 = againstButton.FlyInFromRight(1000);
            var anim4 = playReplayButton.FlyInFromRight(1000, 500);
            var anim5 = tipLabel.FlyInFromBottom(1000, 5000);


            // The fly-in tasks are never awaited. The method waits only for a tap, which can
            // arrive before the animations finish.
            await makePredictionTCS.Task;

            // Clearing the commands stops any further taps from running while the outgoing
            // animations play.
            forButton.View.Command = null;
            againstButton.View.Command = null;
            playReplayButton.View.Command = null;

            // The flags are checked in the order replay, For, Against. A replay removes every view
            // and returns without casting a vote.
            if (requestReplay)
            {
                // Flag replay request for client.
                this.ReplayBetRequest = true;

                // Animate buttons off screen.
                forButton.FadeAndRemoveView();
                againstButton.FadeAndRemoveView();
                playReplayButton.FadeAndRemoveView();
                tipLabel.FadeAndRemoveView();

                // Remove header label.
                if (this.headerLabel != null)
                    await this.headerLabel.FadeAndRemoveView();
                this.headerLabel = null;
                return;
            }

            // The For branch removes the Against button and the tip, submits the vote, and shows a
            // confirmation. Its WhenAll waits for the vote call as well as the animations before
            // the rest is faded out.
            if (requestFor)
            {
                var anim1_ = againstButton.FadeAndRemoveView();
                var anim2_ = tipLabel.FadeAndRemoveView();
                // True means a vote for the bet-maker and false a vote against, matching the
                // tapped button.
                var anim3_ = this.betVM.Actions.VoteForAgainstBetMaker(true);
                var label = this.AnimSurface.GetBottomLabel("You're rooting FOR the betmaker!");
                var anim4_ = label.FlyInFromLeft(1000);

                // Animate
                await Task.WhenAll(new Task[]
                    {
                        anim1_,
                        anim2_,
                        anim3_,
                        anim4_
                    });


                forButton.FadeAndRemoveView();
                label.FadeAndRemoveView();
            }
            else if (requestAgainst)
            {
                var anim1_ = forButton.FadeAndRemoveView();
                var anim2_ = tipLabel.FadeAndRemoveView();
                var anim3_ = this.betVM.Actions.VoteForAgainstBetMaker(false);
                var label = this.AnimSurface.GetBottomLabel("You're rooting AGAINST the betmaker!");
                var anim4_ = label.FlyInFromLeft(1000);

                // Animate
                await Task.WhenAll(new Task[]
                    {
                        anim1_,
                        anim2_,
                        anim3_,
                        anim4_
                    });

                againstButton.FadeAndRemoveView();
                label.FadeAndRemoveView();
            }
            
            // Reached after either vote branch. The remaining views and the header are faded out
            // without awaiting, so the method returns while they animate.
            playReplayButton.FadeAndRemoveView();
            tipLabel.FadeAndRemoveView();

            // Remove header label.
            if (this.headerLabel != null)
                this.headerLabel.FadeAndRemoveView();
            this.headerLabel = null;
        }

        /// <summary>
        /// Shows the side the user already chose, based on DidUserVoteForBetMaker, holds it for
        /// 2000 ms, then fades everything out.
        /// </summary>
        private async Task UserVoteReminder()
        {
            AnimatedView<Xamarin.Forms.Button> button;
            AnimatedView<FormsLabel> label;

            if (this.betVM.Helpers.DidUserVoteForBetMaker)
            {
                button = this.AnimSurface.GetForButton("For");
                var anim = button.FlyInFromLeft(1000);
                label = this.AnimSurface.GetBottomLabel("You're rooting FOR the betmaker!");
                var anim2 = label.FlyInFromLeft(1000, 200);

                // Animate buttons/labels.
                await Task.WhenAll(new Task[]
                {
                    anim,
                    anim2,
                    this.AnimSurface.AnimFadeTo(1, 1000)
                });
            }
            else
            {
                button = this.AnimSurface.GetAgainstButton("Against");
                var anim = button.FlyInFromRight(1000);
                label = this.AnimSurface.GetBottomLabel("You're rooting AGAINST the betmaker!");
                var anim2 = label.FlyInFromRight(1000, 200);

                // Animate buttons/labels.
                await Task.WhenAll(new Task[]
                {
                    anim,
                    anim2,
                    this.AnimSurface.AnimFadeTo(1, 1000)
                });
            }

            await this.AnimSurface.Wait(2000);

            button.FadeAndRemoveView();
            label.FadeAndRemoveView();
            if (this.headerLabel != null)
                this.headerLabel.FadeAndRemoveView();
            this.headerLabel = null;
        }

        /// <summary>
        /// Shows the bet creator a message chosen by TotalUsersVoted, holds it for 1000 ms, then
        /// fades it and the header out.
        /// </summary>
        private async Task BetMakerReminder()
        {
            var displayText = string.Empty;

            // Zero votes gets its own message, so tv is built only for a count of one or more.
            if (this.betVM.Helpers.TotalUsersVoted == 0)
                displayText = "You have ZERO votes. Yikes!";
            else
            {
                var tv = this.betVM.Helpers.TotalUsersVoted.ToString();
                // The count picks the message: 3 gives "You have 3 votes. Great! ", 30 gives "You
                // have 30 votes. ", and 1 gives "You have your first vote.", which doesn't use tv.
                tv += this.betVM.Helpers.TotalUsersVoted == 1 ? " vote" : " votes";

                if (this.betVM.Helpers.TotalUsersVoted == 1)
                    displayText = "You have your first vote.";
                else if (this.betVM.Helpers.TotalUsersVoted < 5)
                    displayText = "You have " + tv + ". Great! ";
                else if (this.betVM.Helpers.TotalUsersVoted < 10)
                    displayText = "You have " + tv + ". Amazing!";
                else if (this.betVM.Helpers.TotalUsersVoted < 25)
                    displayText = "You have " + tv + ". Fantastic!";
                else
                    displayText = "You have " + tv + ". ";
            }
            
            var helperLabel = this.AnimSurface.GetCenterLabel(displayText);

            var anim1 = helperLabel.FlyInFromRight(1000);
            var anim2 = this.AnimSurface.AnimFadeTo(1, 1000);

            await Task.WhenAll(new Task[]
            {
                anim1,
                anim2
            });

            // Read text...
            await this.AnimSurface.Wait(1000);

            // Proceed with animations to play bet.
            helperLabel.FadeAndRemoveView();

            // The header is faded without awaiting and then cleared, so a later follow-up won't
            // try to remove it again.
            if (this.headerLabel != null)
                this.headerLabel.FadeAndRemoveView();

            this.headerLabel = null;
        }
    }
}
