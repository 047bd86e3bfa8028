using System;

using NorneRix.DataObjects;
using System.Collections.Generic;
using System.Linq;
using PCLStorage;

namespace NorneRix.Framework
{
	/// <summary>
	/// View model that turns one bet into playable content: a fixed video play order, the creator
	/// of each video, attempts left and last-attempt checks.
	/// </summary>
	public class BetContentVM : AbstractBetVM
	{
		#region Content View Models

		ContentViewModel _previewVideoContentVM;
		ContentViewModel _titleVideoContentVM;
		ContentViewModel _termsVideoContentVM;
		ContentViewModel _payUpVideoContentVM;
		ContentViewModel _attempt1VideoContentVM;
		ContentViewModel _attempt2VideoContentVM;
		ContentViewModel _attempt3VideoContentVM;
		ContentViewModel _victoryVideoContentVM;
		Queue<ContentViewModel> contentQueue = new Queue<ContentViewModel>();

		#endregion

		/// <summary>
		/// The base constructor runs first, so fields initialised here are not yet usable in any
		/// override it calls; RefreshOnBet is repeated here once construction is done.
		/// </summary>
		public BetContentVM(BetVM betVM) : base(betVM)
		{
			// we have to have refresh here cuz overloaded refresh can be called from base constructor before we exit here!
			RefreshOnBet();
		}

		public override void RefreshOnBet()
		{
			// With no title video there is nothing to refresh; the responses are left unwrapped
			// until a title video exists.
			if (TitleVideoContentVM == null) return;
			EstablishPreviewVideo();
			// need to set the content of each response to cached content (so we can download it)
			foreach( var response in betVM.Bet.Responses)
			{
				// Wraps only responses not already CachedContent, so repeated refreshes never wrap
				// a response twice.
				if ((response.Content as CachedContent) == null) response.Content = new CachedContent(response.Content);
			}
			// Swaps in the bet's own Customer instance when the ids match, so the title creator
			// and the bet share one object.
			if (betVM.Bet.Customer != null && TitleVideoContentVM.Creator.Id == betVM.Bet.Customer.Id) TitleVideoContentVM.Creator = betVM.Bet.Customer;
			OnPropertyChanged("Title");
			OnPropertyChanged("Terms");
			OnPropertyChanged("RemainingAttemptsText");
			// Both attempt properties are raised because RemainingAttemptsText is derived from
			// RemaingAttempts.
			OnPropertyChanged("RemaingAttempts");
		}

		public Content Title
		{
			get { return betVM.Bet.Title; }
			private set
			{
				betVM.Bet.Title = value;
				OnPropertyChanged("Title");
			}
		}

		public Content Terms
		{
			get { return betVM.Bet.Terms; }
			private set
			{
				betVM.Bet.Terms = value;
				OnPropertyChanged("Terms");
			}
		}




		#region ContentVM Queue

		/// <summary>
		/// Works on a freshly built queue, so the playback queue in contentQueue is not consumed.
		/// Returns false for an empty queue, and for a null argument only when the queue is empty.
		/// </summary>
		public bool ContentVMQueueIsLastEntry(ContentViewModel contentVM)
		{
			var cvmQueue = GetContentQueue();
			if (cvmQueue == null) return false;
			ContentViewModel tmp = null;
			while (cvmQueue.Count > 0)
			{
				tmp = cvmQueue.Dequeue();
			}
			// Compares by reference, so the argument must be the same instance the lazy getters
			// return.
			if (tmp == contentVM) return true;
			return false;
		}

		public int ContentVMQueueTotal
		{
			get
			{
				// Rebuilt on each read, so it counts every available video, not what is left to
				// play.
				return GetContentQueue().Count;
			}
		}

		/// <summary>
		/// Once the queue is drained it refills from the start, so playback loops instead of
		/// stopping. Returns null only when no video exists at all.
		/// </summary>
		public ContentViewModel ContentVMQueueGetNext()
		{
			if (contentQueue.Count == 0) contentQueue = GetContentQueue();
			if (contentQueue.Count > 0) return contentQueue.Dequeue();
			return null;
		}

		public void ContentVMQueueReset()
		{
			// used from bet player page to reset the Content VM
			// after a refresh of the bet
			contentQueue = GetContentQueue();
		}


		/// <summary>
		/// Play order is title, terms, attempts 1 to 3, victory, then pay-up; missing videos are
		/// skipped. Example: title plus two attempts gives a queue of 3.
		/// </summary>
		Queue<ContentViewModel> GetContentQueue()
		{
			var list = new Queue<ContentViewModel>();
			if (TitleVideoContentVM != null) list.Enqueue(TitleVideoContentVM);
			if (TermsVideoContentVM != null) list.Enqueue(TermsVideoContentVM);
			if (Attempt1VideoContentVM != null) list.Enqueue(Attempt1VideoContentVM);
			if (Attempt2VideoContentVM != null) list.Enqueue(Attempt2VideoContentVM);
			if (Attempt3VideoContentVM != null) list.Enqueue(Attempt3VideoContentVM);
			if (VictoryVideoContentVM != null) list.Enqueue(VictoryVideoContentVM);
			if (PayUpVideoContentVM != null) list.Enqueue(PayUpVideoContentVM);
			return list;
		}

		#endregion



		/// <summary>
		/// Used by the NewsFeed to determine if content is available for playback. Right now it is restricted to videos only
		/// </summary>
		/// <value><c>true</c> if this instance is valid for newsfeed; otherwise, <c>false</c>.</value>
		public bool IsValidForNewsfeed
		{
			get
			{
				// Attempt videos are not checked here, so a bet whose only videos are attempts is
				// not valid for the newsfeed.
				if (PayUpVideoContentVM?.Content.Type == ContentType.Video) return true;
				if (VictoryVideoContentVM?.Content.Type == ContentType.Video) return true;
				if (TermsVideoContentVM?.Content.Type == ContentType.Video) return true;
				if (TitleVideoContentVM?.Content.Type == ContentType.Video) return true;
				// if this point is reached there is no valid content for the newsfeed
				return false;
			}
		}


		public ContentViewModel PreviewVideoContentVM { get { return _previewVideoContentVM; } }
		/// <summary>
		/// Preview falls back from title to terms to pay-up; attempt and victory videos are never
		/// used as the preview.
		/// </summary>
		void EstablishPreviewVideo()
		{
			var temp = TitleVideoContentVM;
			if (temp == null) temp = TermsVideoContentVM;
			if (temp == null) temp = PayUpVideoContentVM;
			if (temp != _previewVideoContentVM)
			{
				_previewVideoContentVM = temp;
			}
		}

		/// <summary>
		/// The Title is the original content piece from the bet maker
		/// </summary>
		/// <value>The title.</value>
		public ContentViewModel TitleVideoContentVM
		{
			get
			{
				// Built lazily and cached; once set it is never rebuilt on refresh, so later
				// changes to the bet's Title do not reach it.
				if (_titleVideoContentVM == null)
				{
					// only create the vm if there's content
					var creator = CustomerFromId(betVM.Bet.CustomerId); //customer of the bet
					// Needs a video title and a known creator; if either is missing this stays
					// null and is checked again on the next read.
					if (betVM.Bet.Title != null && betVM.Bet.Title.Type == ContentType.Video && creator != null)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						_titleVideoContentVM = new ContentViewModel(betVM.Bet.Title, betVM.Shared.TitleText)
						{
							SubHeader = "CHALLENGE BY ",
							Creator = creator,
						};
						if (betVM.Bet.TeamFamily == BetTeamFamily.Solo) _titleVideoContentVM.SubHeader = "SOLO CHALLENGE BY ";
					}
				}
				return _titleVideoContentVM;
			}
		}


		/// <summary>
		/// The Terms are a content piece from the bet maker
		/// </summary>
		/// <value>The terms.</value>
		public ContentViewModel TermsVideoContentVM
		{
			get
			{
				// Same lazy caching and creation rules as the title video.
				if (_termsVideoContentVM == null)
				{
					var creator = CustomerFromId(betVM.Bet.CustomerId); //customer of the bet
					// Uses the shared title text as the caption, the same as the title video.
					if (betVM.Bet.Terms != null && betVM.Bet.Terms.Type == ContentType.Video && creator != null)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						_termsVideoContentVM = new ContentViewModel(betVM.Bet.Terms, betVM.Shared.TitleText)
						{
							SubHeader = "CHALLENGE BY ",
							Creator = creator,
						};
						if (betVM.Bet.TeamFamily == BetTeamFamily.Solo) _termsVideoContentVM.SubHeader = "SOLO CHALLENGE BY ";
					}
				}
				return _termsVideoContentVM;
			}
		}

		public bool IsPayUpPosted { get { return PayUps.Count > 0; } }
		public bool IsVictoryPosted { get { return Victories.Count > 0; } }

		/// <summary>
		/// Optional - PayUp content
		/// </summary>
		/// <value>The payup content response.</value>
		public ContentViewModel PayUpVideoContentVM
		{
			get
			{
				// Only the first pay-up response is used; a non-video first pay-up means no pay-up
				// video even if later ones are videos.
				if (_payUpVideoContentVM == null)
				{
					// only create the vm if there's content
					if (PayUps.Count > 0 && PayUps[0].Content.Type == ContentType.Video)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						var customer = CustomerFromId(PayUps[0].CustomerId);
						var vm = new ContentViewModel(PayUps[0].Content, betVM.Shared.TitleText)
						{
							SubHeader = "PAYUP BY ",
							Creator = customer,
						};
						_payUpVideoContentVM = vm;
					}
				}
				return _payUpVideoContentVM;
			}
		}


		/// <summary>
		/// Optional - first try content
		/// </summary>
		/// <value>The attempt1 content response.</value>
		public ContentViewModel Attempt1VideoContentVM
		{
			get
			{
				// Attempts are taken in response order, so index 0 is the first attempt; a null
				// Creator is possible if the customer id matches nobody.
				if (_attempt1VideoContentVM == null && Attempts.Count > 0)
				{
					var response = Attempts[0];
					// only create the vm if there's content
					if (response != null && response.Content.Type == ContentType.Video)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						var customer = CustomerFromId(response.CustomerId);
						var vm = new ContentViewModel(response.Content, betVM.Shared.TitleText)
						{
							SubHeader = "1ST ATTEMPT BY ",
							Creator = customer,
						};
						_attempt1VideoContentVM = vm;
					}
				}
				return _attempt1VideoContentVM;
			}
		}


		/// <summary>
		/// Optional - second try content
		/// </summary>
		/// <value>The attempt2 content response.</value>
		public ContentViewModel Attempt2VideoContentVM
		{
			get
			{
				// Needs at least two attempts, and index 1 becomes the second attempt.
				if (_attempt2VideoContentVM == null && Attempts.Count > 1)
				{
					var response = Attempts[1];
					if (response != null && response.Content.Type == ContentType.Video)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						var customer = CustomerFromId(response.CustomerId);
						var vm = new ContentViewModel(response.Content, betVM.Shared.TitleText)
						{

							SubHeader = "2ND ATTEMPT BY ",
							Creator = customer,
						};
						_attempt2VideoContentVM = vm;
					}
				}
				return _attempt2VideoContentVM;
			}
		}


		/// <summary>
		/// Optional - third attempt content
		/// </summary>
		/// <value>The attempt3 content response.</value>
		public ContentViewModel Attempt3VideoContentVM
		{
			get
			{
				// Needs at least three attempts; any attempts after the third never get a view
				// model.
				if (_attempt3VideoContentVM == null && Attempts.Count > 2)
				{
					var response = Attempts[2];
					if (response != null && response.Content.Type == ContentType.Video)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						var customer = CustomerFromId(response.CustomerId);
						ContentViewModel vm = new ContentViewModel(response.Content, betVM.Shared.TitleText)
						{
							SubHeader = "3RD ATTEMPT BY ",
							Creator = customer,
						};
						_attempt3VideoContentVM = vm;
					}
				}
				return _attempt3VideoContentVM;
			}
		}

		/// <summary>
		/// Optional - victory content
		/// </summary>
		/// <value>The victory content response.</value>
		public ContentViewModel VictoryVideoContentVM
		{
			get
			{
				// Only the first victory response is considered.
				if (_victoryVideoContentVM == null)
				{
					// only create the vm if there's content
					if (Victories.Count > 0 && Victories[0].Content.Type == ContentType.Video)
					{
						// content comes from the bet, customer needs to be merged here with all the responses too (customers need to be proper instanced across the bet)
						var customer = CustomerFromId(Victories[0].CustomerId);
						// Unlike the other videos, no title text is passed here.
						ContentViewModel vm = new ContentViewModel(Victories[0].Content)
						{
							SubHeader = "VICTORY BY ",
							Creator = customer,
						};
						_victoryVideoContentVM = vm;
					}
				}
				return _victoryVideoContentVM;
			}
		}

		#region Responses

		/// <summary>
		/// Optional - pay up response if any is set
		/// This returns the 0 index pay up
		/// For more than one pay up, grab them in the bet itself
		/// </summary>
		/// <value>The pay ups.</value>
		List<BetResponse> PayUps { get { return betVM.Bet.Responses.Where(b => b.Label == BetResponseLabel.PayUpTestimony).ToList(); } }

		/// <summary>
		/// Optional - victory response if any is set
		/// This returns the 0 index victory
		/// For more than one victory, grab them in the bet itself
		/// </summary>
		/// <value>The victories.</value>
		List<BetResponse> Victories { get { return betVM.Bet.Responses.Where(b => b.Label == BetResponseLabel.VictorySpeech).ToList(); } }
		/// <summary>
		/// Optional try attempts responses
		/// The amount of attempts in a bet are set to a maximum of three
		/// All trys are returned in a list
		/// </summary>
		/// <value>The attempts.</value>
		public List<BetResponse> Attempts { get { return betVM.Bet.Responses.Where(b => b.Label == BetResponseLabel.Attempt).ToList(); } }

		#endregion

		/// <summary>
		/// Based on the total amount of attempts and the amount of max attempts - this number reflect how many attempt the user has left to win
		/// </summary>
		public int RemaingAttempts
		{
			get
			{
				// Attempts are recounted from the responses on each read.
				int current = Attempts.Count;
				int remaining = betVM.Bet.MaxAttempts - current;
				// Clamped at zero, so attempts beyond MaxAttempts never give a negative count.
				// Example: max 3 with 4 attempts gives 0.
				remaining = remaining > 0 ? remaining : 0;
				return remaining;
			}
		}

		public string RemainingAttemptsText
		{
			get
			{
				string text = RemaingAttempts == 0 ? "Perform your bet" : betVM.Content.RemaingAttempts == 1 ? "This is your LAST attempt!\nPerform your bet" : "You have " + betVM.Content.RemaingAttempts + " attempts left!\nPerform your bet";
				return text;
			}
		}

		/// <summary>
		/// An attempt counts as last when its resource id matches the final entry in the attempt
		/// list; an unknown attempt gives false.
		/// </summary>
		public bool IsLastPossibleAttempt(ContentViewModel contentVM)
		{
			if (contentVM == null || betVM.Content.Attempts == null) return false;
			int index = betVM.Content.Attempts.FindIndex(r => r.Content.ResourceId.Equals(contentVM.Content.ResourceId));
			if (index == -1) return false;
			if (index == betVM.Content.Attempts.Count - 1) return true;
			return false;
		}

		/// <summary>
		/// Only the last attempt is treated as the winning one, and only once the bet maker has
		/// won.
		/// </summary>
		public bool DidAttemptSucceed(ContentViewModel contentVM)
		{
			if (!betVM.Helpers.DidBetMakerWin) return false;
			return IsLastPossibleAttempt(contentVM);
		}


		/// <summary>
		/// Looks first at the bet's own customer, then at bet-maker, opponent and audience members.
		/// The audience team may be missing; the bet-maker and opponent teams are expected to
		/// exist. Returns null if nobody matches.
		/// </summary>
		CustomerLight CustomerFromId(string customerId)
		{
			//sometimes they can actually be the same thing don't you think?
			if (betVM.Bet.Customer != null && betVM.Bet.Customer.Id.Equals(customerId)) return betVM.Bet.Customer;
			var teams = betVM.Bet.GetTeamBySide(BetTeamSide.BetMaker).Members.Concat(betVM.Bet.GetTeamBySide(BetTeamSide.Opponent).Members).ToList();
			if (betVM.Bet.GetTeamBySide(BetTeamSide.Audience) != null) teams = teams.Concat(betVM.Bet.GetTeamBySide(BetTeamSide.Audience).Members).ToList();
			var customer = teams.FirstOrDefault(x => x.CustomerId.Equals(customerId));
			return customer?.Customer;
		}

		public string PayUpVideoId
		{
			get
			{
				return null;
			}
			set
			{
				if (Equals(value, PayUpVideoId)) return;
			}
		}
	}
}
