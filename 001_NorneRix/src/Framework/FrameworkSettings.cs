/*
 * Adds challenge behaviour to a BetVM (hit counting, comment paging, choosing a winner, joining)
 * and holds the static settings it reads. Hits logged through LogHit may raise the local total,
 * get recorded in HitCache, and put the bet into a small static pool shared by every instance. One
 * repeating timer polls HitProxy for the pooled bets' totals and only ever raises local counts.
 * Joining and responding call the proxies in sequence, show a HUD during the calls and hide it on
 * each return path, then refresh the BetVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorneRix.Framework;
using NorneRix.DataObjects;
using NorneRix.Proxies;

using System.Threading;
using System.Threading.Tasks;

namespace NorneRix.Framework
{

	public class RalviBexVM : AbstractBetVM
	{
		public RalviBexVM (BetVM betVM) : base(betVM)
		{
			RefreshOnBet ();
		}
		private CommentsPagingVM _commentsPagingVM;

		public override void RefreshOnBet ()
		{
		}

		public bool IsChallenge
		{
			get
			{
				if (betVM.Bet.ApplicationId.Equals(FrameworkSettings.ChallangedApplicationIdLive))
					return true;
				if (betVM.Bet.ApplicationId.Equals(FrameworkSettings.ChallangedApplicationIdDevelopment))
					return true;
				return false;
			}
		}

		public CommentsPagingVM CommentsPagingVM
		{
			get
			{
				// Created on first access and reused afterwards, so all callers share one paging
				// state per instance.
				if (_commentsPagingVM == null)
				{
					_commentsPagingVM = new CommentsPagingVM(betVM);
				}

				return _commentsPagingVM;
			}


		}


		/// <summary>
		/// Static, so it is shared by every instance. It holds the bets the timer polls, oldest
		/// first. Trimming happens once the count reaches autoRefreshPoolSize, so at most 3 entries
		/// remain: with 3 present, adding a fourth gives 4 and index 0 is dropped.
		/// </summary>
		private static readonly List<BetVM> autoRefreshPool = new List<BetVM>();
		private static readonly int autoRefreshPoolSize = 4; 

		/// <summary>
		/// Set once the polling timer starts. While it is set, later calls only update the pool
		/// instead of starting another timer.
		/// </summary>
		private static bool isPoolRunning;


		public string HitsString
		{
			get
			{
				return HitsCount.ToString();
			}
		}

		public long HitsCount
		{
			get
			{
				return betVM.Bet.Hits.Total;
			}
			// Private, so only this class changes the total. It raises change notifications for
			// both HitsCount and the derived HitsString.
			private set
			{
				betVM.Bet.Hits.Total = value;
				OnPropertyChanged("HitsCount");
				OnPropertyChanged("HitsString");
			}
		}

		/// <summary>
		/// Set by AutoPlay and cleared by the next PlayedToEnd, so playing to the end raises the
		/// local count only once per auto-play.
		/// </summary>
		private bool justPlayed;

		public void LogHit(BetHitType hitType)
		{
			bool increment = false;
			bool preserveInCache = false;
			bool autoRefreshHits = true;
			bool doHitLog = false;
			// Replayed, Shared, Viewed, Impression and AutoPlay are recorded in HitCache;
			// ResponsePosted, CommentPosted and Liked are not; PlayedToEnd is recorded and counted
			// only after an AutoPlay.
			switch (hitType)
			{
				case BetHitType.ResponsePosted:
					doHitLog = true;
					break;
				case BetHitType.CommentPosted:
					doHitLog = true;
					break;
				case BetHitType.Replayed:
					preserveInCache = true;
					doHitLog = true;
					break;
				case BetHitType.Shared:
					preserveInCache = true;
					doHitLog = true;
					break;
				case BetHitType.Viewed:
					preserveInCache = true;
					doHitLog = true;
					break;
				case BetHitType.Impression:
					preserveInCache = true;
					doHitLog = true;
					break;
				case BetHitType.PlayedToEnd:
					if(justPlayed)
					{
						justPlayed = false;
						preserveInCache = true;
						increment = true;
						doHitLog = true;
					}
					break;
				case BetHitType.AutoPlay:
					justPlayed = true;
					preserveInCache = true;
					doHitLog = true;
					break;
				case BetHitType.Liked:
					doHitLog = true;
					break;


				default:
					break;
			}

			if (increment)
			{
				this.HitsCount++;
			}

			if (preserveInCache)
			{
				HitCache.RecordBetHit(betVM.Bet.Id, hitType);
			}

			// autoRefreshHits is always true, so every hit type, even one not listed in the
			// switch, puts the bet into the polling pool.
			if (autoRefreshHits)
			{
				AutoRefreshHitCount (betVM);
			}


		}



		private static void AutoRefreshHitCount(BetVM betVM)
		{

			//add it to list
			if (autoRefreshPool.FirstOrDefault (x => x == betVM) != null) {
				autoRefreshPool.Remove (betVM);
				autoRefreshPool.Add (betVM);
				return;
			} else {
				//pool management
				autoRefreshPool.Add(betVM);

				if(autoRefreshPool.Count >= autoRefreshPoolSize)
				{
					autoRefreshPool.RemoveAt(0);
				}

				if (isPoolRunning)
				{
					return;
				}
				//end pool management
			}
			//end add it to list



			//environment notification
			isPoolRunning = true;

			// Removing before adding keeps a single subscription, so logout clears the pool once
			// however often this runs.
			AppMain.OnLogOut -= OnLogOut;
			AppMain.OnLogOut += OnLogOut;
			//end environment notification


			//recurring task
			Xamarin.Forms.Device.StartTimer (TimeSpan.FromSeconds(FrameworkSettings.HitsFetchInterval), () => {

				Xamarin.Forms.Device.BeginInvokeOnMainThread(async delegate
				                                             {
					if(autoRefreshPool.Count == 0)
					{
						return; 
					}

					// Works on a copy because the await below lets other main-thread code change
					// autoRefreshPool meanwhile.
					var localCopyPool = new List<BetVM>(autoRefreshPool);

					List<string> betIdList = new List<string>();
					foreach (var item in localCopyPool) {
						betIdList.Add(item.Bet.Id);
					}
					var response = await HitProxy.GetBetHitsAsync(betIdList);
					if(!response.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("HitProxy.GetBetHitsAsync", response);
					}
					else
					{
						foreach (var item in response.Result) {

							// Server entries are matched to snapshot bets by id; ids not in the
							// snapshot are skipped.
							var targetBetVM = localCopyPool.FirstOrDefault(x => (x.Bet.Id.Equals(item.Key)));
							if(targetBetVM != null)
							{

								//only accept higher value since local one may be incremented to 
								//be more real time
								if(item.Value.Total > targetBetVM.RalviBex.HitsCount)
								{
									// For example, a local 12 after a counted play stays 12 when
									// the server reports 11, and becomes 15 when it reports 15.
									targetBetVM.RalviBex.HitsCount = item.Value.Total;
								}
							}
						}
					}
					
				});


                return true;
			});

		}

		private static void OnLogOut()
		{
			autoRefreshPool.Clear ();
		}

		/// <summary>
		/// Answering No makes no call. The HUD is hidden whether or not SetWinnerAsync succeeds,
		/// and the local bet is not updated here.
		/// </summary>
		public async Task SelectWinningResponse(BetResponse winningResponse)
		{
			//confirm
			if (await AppMain.ShowMessageAsync ("Select Winner", "Is this the winning video?", "Yes", "No"))
			{
				var hudService = Xamarin.Forms.DependencyService.Get<IHudService>();
				hudService.ShowHud("Loading...");


		 		var response = await BetResponseProxy.SetWinnerAsync (winningResponse.Id);
				if(!response.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("BetResponseProxy.SetWinnerAsync", response, winningResponse.Id);
					hudService.HideHud();
					return;
				}
				hudService.HideHud();

			}
		}

		public async Task JoinChallengeAsync()
		{

			// Does nothing once the user has joined. An invited user only accepts the invitation.
			// Anyone else joins as a confirmed member of a new Opponent team, and then the bet is
			// reloaded so the view shows that team.
			if (!betVM.Helpers.IsUserInJoinedState)
			{
				var hudService = Xamarin.Forms.DependencyService.Get<IHudService>();
				hudService.ShowHud("Loading...");


				if(betVM.Helpers.IsUserInInvitededState)
				{
					var response = await BetProxy.AcceptAsync (betVM.Bet.Id);
					if(!response.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("BetProxy.AcceptAsync", response, betVM.Bet.Id);
					}
					hudService.HideHud();
					return;
				}
					
					var team = new BetTeam()
					{
						BetId = betVM.Bet.Id, 
						Side = BetTeamSide.Opponent,
					};
					
					team.Members.Add(new BetMember()
					                 {
						Customer = AppMain.Customer,
						CustomerId = AppMain.Customer.Id,
						Status = BetMemberStatus.Confirmed
					});
					var response2 = await BetTeamProxy.SetTeamAsync (betVM.Bet.Id, team);
					
					if (!response2.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("BetTeamProxy.SetTeamAsync", response2, betVM.Bet.Id);
						hudService.HideHud();
						return;
					}

				
					// A failed reload is only logged, and the local bet keeps its older data.
					var response3 = await BetProxy.GetAsync (betVM.Bet.Id);
					
					if (!response3.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", response3, betVM.Bet.Id);
					}
					else
					{
						betVM.SetBet(response3.Result);
					}
					
					
					hudService.HideHud();
					return;
			}
		}

		public async Task UploadResposneAndJoinChallenge(CachedContent content)
		{
			var hudService = Xamarin.Forms.DependencyService.Get<IHudService>();
			hudService.ShowHud("Loading...");

			// The response refers to the uploaded content, so the post waits for the upload to
			// finish. Local counters change only after the server accepts the response.
			await content.WaitUntilUploadedAsync();

			var response = new BetResponse()
			{
				CustomerId = AppMain.Customer.Id,
				Content = content,
			};

			var response2 = await BetResponseProxy.SetBetResponse (betVM.Bet.Id, response);
			
			if (!response2.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetResponseProxy.SetBetResponse", response2, betVM.Bet.Id);
				hudService.HideHud();
				return;
			}

			betVM.Bet.Title = content;
			betVM.Bet.Hits.Responses ++;
			betVM.Bet.EdgeData.ResponsesCount ++;
			betVM.SetBet (betVM.Bet);

			// JoinChallengeAsync shows and hides its own HUD and does nothing if the user has
			// already joined; the outer HUD is hidden afterwards.
			await JoinChallengeAsync ();

			hudService.HideHud();


		}
	}

	/// <summary>
	/// HitsFetchInterval is the polling period, in seconds, of the hit refresh timer above.
	/// </summary>
	public static class FrameworkSettings
	{
		public static bool DebugUsingAppleHLSFile = false;
		public static bool DisableLocalCacheForVideoPlayback = true;

		public static readonly string ChallangedApplicationIdLive = "RALVIBEX_ID_LIVE";
		public static readonly string ChallangedApplicationIdDevelopment = "RALVIBEX_ID_DEVELOPMENT";


		public static int HitsPushInterval = 5;

		public static int HitsFetchInterval = 2;


		public static int Timeout = 60;
		public static int RetryCount = 2; 


	}


}
