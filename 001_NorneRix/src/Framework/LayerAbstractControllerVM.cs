/*
 * Base for per-item controllers that run page logic once for a bet item in a newsfeed. The
 * constructor takes the item's animated surface and listens for two property changes: a new
 * surface or Play turning true triggers RunPageLogic. The first time Play is true, RunPageLogic
 * creates a new cancellation source, waits on the surface if there is one, then starts the
 * subclass's RunPageLogicAsync. Exceptions raised while starting are reported through Insights.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin;

namespace NorneRix.Framework
{
	public abstract class LayerAbstractControllerVM
	{
		protected CancellationTokenSource PageLogicTCS;
		/// <summary>
		/// Set before the first await, so a second trigger during the wait does not start the logic
		/// again.
		/// </summary>
		private bool hasRanPageLogic = false;

		/// <summary>
		/// The replay bet request.
		/// </summary>
		public bool ReplayBetRequest;

		protected abstract Task RunPageLogicAsync();

		public abstract Task RunAfterContentPlayedAsync();

		protected ContentViewModel contentVM;
		protected BetVM betVM;

		private NewsfeedAnimatedSurface _surface;

		protected LayerAbstractControllerVM(ContentViewModel contentVM, BetVM betVM)
		{
			this.betVM = betVM;
			this.contentVM = contentVM;

			// At construction no surface is held yet, so this assignment runs RunPageLogic through
			// the setter.
			AnimSurface = betVM.NewsfeedItem.NewsfeedAnimatedSurface;

			betVM.NewsfeedItem.PropertyChanged+=(sender,e)=>
			{
				if (e.PropertyName == "NewsfeedAnimatedSurface") 
				{
					AnimSurface=betVM.NewsfeedItem.NewsfeedAnimatedSurface;
				}

				if (e.PropertyName == "Play")
				{
					if (betVM.NewsfeedItem.Play)
					{
						RunPageLogic();
					}
				}
			};
		}

		private async Task RunPageLogic()
		{
            try
            {
                if (!hasRanPageLogic && betVM.NewsfeedItem.Play) // otherwise it already ran
                {
                    PageLogicTCS = new CancellationTokenSource();
                    hasRanPageLogic = true;

                    if (AnimSurface != null)
                    {
                        await AnimSurface.Wait(1);
                    }
                    RunPageLogicAsync();
                }
            }
            catch(Exception oex)
            {
                Insights.Report(oex);
            }
		}

		///<summary>
		///This property represents the animated surface used on this reply.  It is
		///null if it is not animated.
		///</summary>
		protected NewsfeedAnimatedSurface AnimSurface
		{
			get{ return _surface; }

			set
			{
				// True only when no surface was held before; swapping one non-null surface for
				// another does not trigger the logic.
				bool hasRanBefore = _surface == null;
				_surface = value;

				if (hasRanBefore) 
				{
					RunPageLogic ();	
				}					
			}
		}
	}
}
