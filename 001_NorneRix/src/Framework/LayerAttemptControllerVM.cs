/*
 * Shows a header that flies in, holds and fades out, then shows the attempt's result once the
 * content has played. RunPageLogicAsync creates the header label and keeps it in a field.
 * RunAfterContentPlayedAsync cancels that logic and picks one of three endings: a plain FAILED
 * screen, a vote summary for the bet maker's team, or a result and vote check for a voter. The
 * FAILED and voter endings remove the header label that the page logic stored.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin;

namespace NorneRix.Framework
{
    public class LayerAttemptControllerVM : LayerAbstractControllerVM
    {
        private string headerText;
        /// <summary>
        /// Set only by RunPageLogicAsync, so it is null if that method threw before GetHeaderLabel
        /// returned.
        /// </summary>
        private AnimatedView<FormsLabel> headerLabel;

        // ========================
        // Public/Internal Methods
        // ========================

        public LayerAttemptControllerVM(ContentViewModel contentVM, BetVM betVM, string headerText)
            : base(contentVM, betVM)
        {
            this.headerText = headerText;
        }

        // ========================
        // logics
        // ========================

        protected override async Task RunPageLogicAsync()
        {
            // Any exception is reported to Insights and swallowed, so a failed header animation
            // never faults the page task.
            try
            {
                headerLabel = AnimSurface.GetHeaderLabel(headerText);
                await headerLabel.FlyInFromRight();
                // Cancellation is checked after each awaited step, so a result shown early stops
                // the later wait and the fade to 0 from running over it.
                if (PageLogicTCS.IsCancellationRequested)
                {
                    return;
                }
                await AnimSurface.Wait(1800);
                if (PageLogicTCS.IsCancellationRequested)
                {
                    return;
                }
                await AnimSurface.AnimFadeTo(0);
            }
            catch (Exception e)
            {
                Insights.Report(e);
            }
        }

        public async override Task RunAfterContentPlayedAsync()
        {
            // Cancelling first stops the header sequence from fading the surface while the result
            // ending fades it back to 1. The final endings run only when this was the last
            // possible attempt and the bet is closed; every other case takes the FAILED path.
            if(PageLogicTCS != null)
            {
                PageLogicTCS.Cancel();
            }
            // DECIDE IF FAILED OR MAYBE FINAL
            if (betVM.Content.IsLastPossibleAttempt(contentVM) && !betVM.Helpers.IsBetOpen)
            {
                // IS FINAL ATTEMPT COLORING YOUR RAPID FIRE
                if(betVM.Helpers.IsUserOnTeamBetMaker)
                {
                    await FinalAttemptAsBetMaker();
                }

                // ELSE FINAL ATTMPT VOTING YOUR RAPIDFIRE
                else
                {
                    await FinalAttemptAsVoterAsync();
                }
            }

            // ELSE FAILED!
            else
            {
                await FailedAsync();
            }
        }

        // induces suspense prior to final page ----------------
        async Task FailedAsync()
        {
            var failedLabel = AnimSurface.GetCenterLabel("FAILED");
            // The label's fly-in and the surface fade run together, and the method continues only
            // after both finish.
            await Task.WhenAll(
                failedLabel.FlyInFromBottom(),
                AnimSurface.AnimFadeTo(1));
            await AnimSurface.Wait(750);
            // The removals are not awaited, so the method returns while the fades are still
            // running.
            failedLabel.FadeAndRemoveView();
            // The header label stays null if the page logic threw before creating it.
            if (headerLabel != null)
                headerLabel.FadeAndRemoveView();
        }

        // Final Page when chosing which team we believe In
        async Task FinalAttemptAsVoterAsync()
        {
            var finalWinSymbol = betVM.Helpers.DidBetMakerWin ? "SUCCESS" : "FAILED";
            var batmanAnim = AnimSurface.AnimFadeTo(1);
            var endLabel = AnimSurface.GetCenterLabel(finalWinSymbol);
            await endLabel.FlyInFromBottom(); 
            await AnimSurface.Wait(750);
            endLabel.FadeAndRemoveView();
            if (headerLabel != null)
                headerLabel.FadeAndRemoveView();
            // The bet maker's outcome row, then the user's vote row, then the verdict animate one
            // after another, because each Task.WhenAll is awaited before the next row is built.
            var resultLabel = AnimSurface.GetBetMakerTitle("The BetMaker:");
            var resultValue = betVM.Helpers.DidBetMakerWin
                ? AnimSurface.GetBetMakerOutcome(" SUCCESS", true, false)
                : AnimSurface.GetBetMakerOutcome(" FAILED", false, true);
            await Task.WhenAll(
                resultLabel.FlyInFromLeft(),
                resultValue.FlyInFromRight(1000, 333));

            var voteResultLabel = AnimSurface.GetYourVoteTitle("You voted:");
            var voteResultValue = betVM.Helpers.DidUserVoteForBetMaker
                ? AnimSurface.GetYourVoteOutcome(" FOR", true, false)
                : AnimSurface.GetYourVoteOutcome(" AGAINST", false, true);
            await Task.WhenAll(
                voteResultLabel.FlyInFromLeft(1000, 200),
                voteResultValue.FlyInFromRight(1000, 533)
            );

            // The user guessed right when the vote matches the outcome: a vote FOR with a win, or
            // a vote AGAINST with a loss.
            var finalResultSymbol = betVM.Helpers.DidBetMakerWin == betVM.Helpers.DidUserVoteForBetMaker ?
                AnimSurface.GetFinalOutcome("CONGRATUALTIONS!", true, false) :
                AnimSurface.GetFinalOutcome("SORRY, WRONG!!", false, true);
            await finalResultSymbol.FlyInFromRight(1000, 333);
        }

        async Task FinalAttemptAsBetMaker()
        {
            // Rounded share of all voters, with a zero guard against dividing by zero. For
            // example, 3 votes for out of 4 gives 3 / 4 × 100 = 75; with 0 voters the result is 0.
            var numberVotedForPercent = betVM.Helpers.TotalUsersVoted == 0 ? 0 : Math.Round((double)betVM.Helpers.TotalUsersVotedForBetMaker / (double)betVM.Helpers.TotalUsersVoted * 100.0);
            var numberVotedAgainstPercent = betVM.Helpers.TotalUsersVoted == 0 ? 0 : Math.Round((double)betVM.Helpers.TotalUsersVotedAgainstBetMaker / (double)betVM.Helpers.TotalUsersVoted * 100.0);

            var votedForPercentMessage = betVM.Helpers.TotalUsersVoted == 0 ? string.Empty : betVM.Helpers.DidBetMakerWin
                ? numberVotedForPercent.ToString()
                : numberVotedAgainstPercent.ToString() + "% nailed it.";
            var numberVotedFor = betVM.Helpers.TotalUsersVotedForBetMaker + " voted FOR you.";
            var numberVotedAgainst = betVM.Helpers.TotalUsersVotedAgainstBetMaker + " voted AGAINST you.";
            var resultLabel = AnimSurface.GetCenterLabel(betVM.Helpers.DidBetMakerWin ? "YOU SUCCEEDED" : "YOU FAILED");
            // Each count is followed by a newline, so the label shows the FOR line, then the
            // AGAINST line.
            var detailLabel = AnimSurface.GetCenterBottomLabel(numberVotedFor+"\n"+numberVotedAgainst+"\n");

            // while wee keep our opening batman coloring
            var batmanAnim = AnimSurface.AnimFadeTo(1);
            // All three animations start before any await, so they play at the same time and the
            // method waits for the slowest one.
            var resultAnim = resultLabel.FlyInFromRight();
            var detailAnim = detailLabel.FlyInFromBottom(length: 1666);


            await Task.WhenAll(
                batmanAnim,
                resultAnim,
                detailAnim
            );
            // The pause keeps the final screen up a little longer before the method returns.
            await AnimSurface.Wait(750);
        }
    }
}
