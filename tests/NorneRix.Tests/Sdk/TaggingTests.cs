using System.Collections.Generic;
using System.Linq;
using AndroidLauncher;
using NORDEMEX.Infrastructure.HyperSemantic;
using NORDEMEX.SDK.Mobile.Shared;
using Xamarin.Forms;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The tagging job: VizList shows the choices of the tag tree at the current node; touching one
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
			var list = new VizList { AllTagonomies = new [] { tags } };
			// Started as the SDK example starts it: a manager for the tree, set to the tree's start.
			list.Setup (tags);
			list.ResetManager (true);
			var elements = All (list).ToList ();
			var rows = elements.OfType<ListView> ().First (l => !l.IsGroupingEnabled);
			var header = elements.OfType<HeaderControl> ().Single ();
			var buttons = elements.OfType<Button> ().ToDictionary (b => b.Text);
			string picked = null;
			list.Completed += l => picked = string.Join (" / ", header.ItemsSource.Single ().PathElements);
			var phone = new Phone ();
			using (AndroidHost.Show (list)) {
				Assert.Equal (new [] { "Ball", "Water" }, Texts (rows));

				Tap (phone, "Ball");
				Assert.Equal (new [] { "Football", "Tennis" }, Texts (rows));
				Assert.Equal (new [] { "Sport", "Ball" }, header.ItemsSource.Single ().PathElements);
				Assert.True (buttons ["Back"].IsVisible);

				Tap (phone, "Back");
				Assert.Equal (new [] { "Ball", "Water" }, Texts (rows));
				Tap (phone, "Water");
				Assert.Empty (Texts (rows));
				Assert.True (buttons ["Done"].IsVisible);

				Tap (phone, "Done");
			}
			Assert.Equal ("Sport / Water", picked);
		}

		static IEnumerable<Element> All (Element element)
		{
			return new [] { element }.Concat (((IElementController) element).LogicalChildren.SelectMany (All));
		}

		static string[] Texts (ListView rows)
		{
			return rows.ItemsSource.Cast<TagonomyItem> ().Select (i => i.Text).ToArray ();
		}

		// The user's touch on the row or button with that text.
		static void Tap (Phone phone, string text)
		{
			Assert.True (phone.Do ("tap " + text), phone.Problem);
		}
	}
}
