using System.Collections.Generic;
using System.Linq;
using NORDEMEX.Infrastructure.HyperSemantic;
using NORDEMEX.SDK.Mobile.Shared;
using Xamarin.Forms;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The tagging job: VizList shows the choices of the tag tree at the current node; tapping one
	/// goes down the tree (Back goes up), a leaf ends the path, Done completes the tagging.
	/// </summary>
	[Collection ("Android host")]
	public class TaggingTests
	{
		[Fact]
		public void WalksTheTagTreeByTaps ()
		{
			AndroidHost.Enter ();
			TagonomyNode football = new TagonomyNode ("Football"), tennis = new TagonomyNode ("Tennis"), water = new TagonomyNode ("Water");
			var ball = new TagonomyNode ("Ball", new PathNodeElement (football, tennis));
			var sport = new TagonomyNode ("Sport", new PathNodeElement (ball, water));
			var tags = new Tagonomy (sport, ball, football, tennis, water);
			var list = new VizList ();
			bool completed = false;
			list.Completed += l => completed = true;
			list.AllTagonomies = new [] { tags };
			// Started as the list's users start it: a manager for the tree, set to the tree's start.
			list.Setup (tags);
			list.ResetManager (true);
			var elements = All (list).ToList ();
			var rows = elements.OfType<ListView> ().First (l => !l.IsGroupingEnabled);
			var header = elements.OfType<HeaderControl> ().Single ();
			var buttons = elements.OfType<Button> ().ToDictionary (b => b.Text);
			Assert.Equal (new [] { "Ball", "Water" }, Texts (rows));

			Tap (rows, "Ball");
			Assert.Equal (new [] { "Football", "Tennis" }, Texts (rows));
			Assert.Equal (new [] { "Sport", "Ball" }, header.ItemsSource.Single ().PathElements);
			Assert.True (buttons ["Back"].IsVisible);

			((IButtonController) buttons ["Back"]).SendClicked ();
			Assert.Equal (new [] { "Ball", "Water" }, Texts (rows));
			Tap (rows, "Water");
			Assert.Equal (new [] { "Sport", "Water" }, header.ItemsSource.Single ().PathElements);
			Assert.Empty (Texts (rows));
			Assert.True (buttons ["Done"].IsVisible);

			((IButtonController) buttons ["Done"]).SendClicked ();
			Assert.True (completed);
			Assert.Equal ("Sport / Water", list.TagonomyExecutionManager.FinishedPaths.Single ().ToString ());
		}

		static IEnumerable<Element> All (Element element)
		{
			return new [] { element }.Concat (((IElementController) element).LogicalChildren.SelectMany (All));
		}

		static string[] Texts (ListView rows)
		{
			return rows.ItemsSource.Cast<TagonomyItem> ().Select (i => i.Text).ToArray ();
		}

		// A tap on the row, as the list's native view reports it; the list takes it up on the main
		// thread.
		static void Tap (ListView rows, string text)
		{
			rows.NotifyRowTapped (Texts (rows).ToList ().IndexOf (text), null);
			Android.OS.Looper.MainLooper.RunUntilIdle (System.TimeSpan.FromMilliseconds (20), System.TimeSpan.FromSeconds (5));
		}
	}
}
