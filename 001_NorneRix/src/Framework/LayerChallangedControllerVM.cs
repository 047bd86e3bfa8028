using System;
using System.Threading.Tasks;

using Xamarin;
using Xamarin.Forms;

using NorneRix.DataObjects;
using NorneRix.Proxies;
using NorneRix.DataFilters;


namespace NorneRix.Framework
	{
	public class LayerChallangedControllerVM : LayerAbstractControllerVM
		{
		#region Construction

		public LayerChallangedControllerVM (ContentViewModel contentVM, BetVM betVM) : base (contentVM, betVM)
			{
			}
		#endregion

		#region Service Methods

		#endregion

		#region Logic Methods
		protected async override Task RunPageLogicAsync ()
			{
			try
				{
				// Surface may be absent; the animation is then skipped.
				if (AnimSurface != null)
					{
					// Clears earlier views before the fade so only the bare surface animates.
					this.AnimSurface.RemoveAllAnimViews ();

					// Fades in to full opacity over 1000 ms, then back out, about two seconds in
					// total.
					await AnimSurface.AnimFadeTo (1f, 1000);
					await AnimSurface.AnimFadeTo (0f, 1000);
					}

				if (PageLogicTCS.IsCancellationRequested)
					return;
				}
				catch (Exception ex)
					{
					// Failures are reported as warnings and swallowed, so callers awaiting this
					// method never see them.
					Insights.Report (ex, Insights.Severity.Warning);
					}
			}

		public override async Task RunAfterContentPlayedAsync ()
			{
			// Cancels page logic once content has played; the null check covers the case where
			// none was set up.
			if (PageLogicTCS != null)
				PageLogicTCS.Cancel ();
			}
		#endregion

		#region Misc Methods
		#endregion
		}
	}
