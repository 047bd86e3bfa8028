/*
 * Reuses the challenge-creation view model to edit an existing bet. Deletion is always allowed and
 * the button labels change. Submitting sets the expiry from the chosen duration and resends the
 * bet with its video as the title. For a private challenge, the first submit only opens the invite
 * page and the next one sends. Deletion asks for confirmation, cancels the bet, then marks it
 * deleted, stopping at the first failed call. Retake stores the current video's LocalId before
 * returning to the pre-create page, so submit can compare it.
 */
using System;
using NorneRix.Framework;
using Xamarin.Forms;
using NorneRix.Proxies;
using ModernHttpClient;
using NorneRix.DataObjects;
using NorneRix.Communication;
using NorneRix.App.Validation;

using NorneRix.App.Converters;
using NorneRix.DataFilters;

namespace NorneRix.App
{
	public class EditChallengeViewModel : CreateChallengeViewModel
	{		
		
		/// <summary>
		/// Holds the video LocalId from before the last retake, and stays null until RetakeAction
		/// runs.
		/// </summary>
		protected string PreviousLocalID { get; set; }

		
		public EditChallengeViewModel (BetVM betVM) : base(betVM)
		{
			
		}

		public override bool CanDelete
		{
			get
			{
				return true;
			}
		}

		public override string CreateButtonText
		{
			get
			{
				// A private challenge's first submit only opens the invite page, so its button
				// reads Next.
				return IsPrivate ? "Next" : "Update";
			}
		}
		
		public override string CreatePrivateButtonText
		{
			get
			{
				return "Update Challenge & Send Invites";
			}
		}
		
		protected async override void CreateBetAction ()
		{
			// The invite page gets this view model after the push, and setting CanCreatePrivate
			// makes the next call send the bet.
			if (IsPrivate && !CanCreatePrivate)
			{
				var v = new PostPrivateChallengePage();
				await this.Page.Navigation.PushAsync(v);
				v.ViewModel = this;
				this.CanCreatePrivate = true;
				
				return;
			}
			
			
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");
			
			// Expiry counts from the current UTC time: Week gives now plus 7 days, Month a fixed
			// 30 days, and None keeps the bet's existing value.
			switch (Duration)
			{
				case ChallengeDuration.None:
					//defaults
					break;
				case ChallengeDuration.Day:
					BetVM.Bet.Expires = DateTime.Now.ToUniversalTime().AddDays(1);
					break;
				case ChallengeDuration.Week:
					BetVM.Bet.Expires = DateTime.Now.ToUniversalTime().AddDays(7);
					break;
				case ChallengeDuration.Month:
					BetVM.Bet.Expires = DateTime.Now.ToUniversalTime().AddDays(30);
					break;
				default:
					throw new ArgumentException("Unknow duration.");
			}
			
			Response<Bet> res = null;
			
			
			if (VideoContent != null && !string.IsNullOrWhiteSpace(PreviousLocalID) && PreviousLocalID != VideoContent?.LocalId)
			{
				VideoContent.Text = Title;
				BetVM.Bet.Title = VideoContent;
				BetVM.Bet.Title.Type = ContentType.Video;
				
				res = await BetVM.CreateBetActions.SendBetAsync();
			}
			else
			{
				VideoContent.Text = Title;
				BetVM.Bet.Title = VideoContent;
				BetVM.Bet.Title.Type = ContentType.Video;
				
				res = await BetVM.CreateBetActions.SendBetAsync();
			}
					
			
			hud.HideHud();
			
			if (res.IsSuccessStatusCode)
			{
				await Page.DisplayAlert("Success", "Successfully updated", "OK");
				await NavigationHelper.SetDetailPageAsync(new ChallengesPage(), NavTransitionStyle.Swap);
			}
		}

		protected async override void DeleteBetAction()
		{
			
			var res = await this.Page.DisplayAlert("Delete", "Are you sure you want to delete this challenge ?", "Delete", "Cancel");
			
			if (!res)
				return;
			
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");

			string id = this.BetVM.Bet.Id;
			// Cancel must succeed before the status is set to Deleted; each failure is logged with
			// the bet id and leaves the user on this page.
			var c = await BetProxy.CancelAsync(id);
			
			if (!c.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.CancelAsync", c, this.BetVM.Bet.Id);
				hud.HideHud();
				return;
			}
			
			id = this.BetVM.Bet.Id;
			var del = BetStatus.Deleted;
			var betRes = await BetProxy.SetStatusAsync (id, del);
			hud.HideHud();

			if (!betRes.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.SetStatusAsync", betRes, this.BetVM.Bet.Id);
				return;
			}
			
			await NavigationHelper.SetDetailPageAsync(new ChallengesPage(), NavTransitionStyle.Swap);
		}
		
		protected override async void RetakeAction()
		{
			this.PreviousLocalID = this.VideoContent?.LocalId;
			
			var page = new PreCreateChallengePage((CreateChallengeViewModel)this);
			await NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
		}
	}
}
