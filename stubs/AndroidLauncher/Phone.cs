// Stands in for the phone itself: the Android system's part in starting the app, and its screen,
// touch and keys. Start points the app at the backend (its dev server setting) and starts the
// app's MainLauncher activity as the home screen does; the app runs on the main looper, which the
// phone pumps after each input until the app has settled; before that, its GCM connection hands the
// app the push messages waiting for it. Screen() reads what the screen shows as text lines: the
// notifications showing, the page shown (Platform.CurrentPage), its title, toolbar items, labels,
// buttons, entries, switches and list rows, what the views' renderers (Platform.GetRenderer) draw,
// then a dialog over it (the progress overlay by its status). Every view that takes a touch is
// listed: one with no text, image name or id by its element's class, e.g. [FormsRecordButton]; a
// touch goes to the native view that takes it, else to the view's tap gestures. A video shows as
// [video], and a touch on it goes to the topmost view over it that takes taps, else to the player;
// an image that the app shows or hides (a badge) shows by its name. Do(command) carries out one
// input:
//   tap <text>            a touch on a button, toolbar item, cell, list row, switch (by the label
//                         before it), touchable text or image, a dialog's button, or a
//                         notification (by its text): it opens as Android opens it
//   tap <text> in <row>   a touch on that text in that list row
//   type <field> = <text> text typed into an entry found by its placeholder or the label before it
//   enter <field>         the keyboard's Enter key in that entry
//   swipe left|right      a swipe to the next or the previous page of a carousel
//   swipe down            a pull on the page's pull-to-refresh list
//   ok [<file>]           in another app (the camera, the gallery, Facebook, a chooser): back to
//                         the app with Ok; where a photo or a video was asked for, with that file
//                         (copied where the camera was to save it, else picked from the gallery)
//   back                  the Back key
//   (an empty line)       nothing: the screen as it is now
// A command that can't be carried out changes nothing; Problem says why. The thread that calls
// Start, Settle or Do plays the main thread during the call (the main looper's context is current
// on it, as on Android's main thread); what was current before comes back after.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using NorneRix.App;
using NorneRix.Framework;
using PushSharp.Client;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace AndroidLauncher
{
	public sealed class Phone
	{
		public const string Commands = "tap <text> [in <row>] | type <field> = <text> | enter <field> | swipe left|right|down | ok [<file>] | back | quit";

		// A thing on the screen: how it shows, what the user calls it, what a touch on it does.
		sealed class Item
		{
			public string Kind, Text, Name;
			public Action Tap;
			public bool Enabled = true, InRow, Covers;
			public InputView Field;

			public string Line {
				get { return Kind + (string.IsNullOrEmpty (Text) ? "" : ": " + Text) + (Enabled ? "" : " (disabled)"); }
			}
		}

		readonly Assembly app = typeof (AppMain).Assembly;
		readonly Android.Provider.MediaStoreProvider media = new Android.Provider.MediaStoreProvider ();

		// How long the app must stay quiet to have settled, and the most an input waits for it.
		public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds (500);
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds (20);

		// Why the last command changed nothing.
		public string Problem { get; private set; }

		// The page the user sees, if the app shows one.
		public Page CurrentPage {
			get { return ActivityHost.IsAway ? null : (ActivityHost.CurrentActivity as FormsApplicationActivity)?.Platform?.CurrentPage; }
		}

		public void Start (Uri backend)
		{
			AppSettings.DevRootUri = AppSettings.DevHitsServiceBaseUri = backend.ToString ();
			AppSettings.DefaultToDevServer = true;
			GcmConnection.Server = backend;
			ActivityHost.InstallProvider (Android.Provider.MediaStore.Authority, media);
			OnMain (() => {
				ActivityHost.StartMainLauncher (app);
				Looper.MainLooper.RunUntilIdle (Quiet, Timeout);
			});
		}

		public void Settle ()
		{
			OnMain (() => {
				GcmConnection.Receive ();
				Looper.MainLooper.RunUntilIdle (Quiet, Timeout);
			});
		}

		static void OnMain (Action work)
		{
			var before = SynchronizationContext.Current;
			Looper.PrepareMainLooper ();
			try {
				work ();
			} finally {
				SynchronizationContext.SetSynchronizationContext (before);
			}
		}

		public IReadOnlyList<string> Screen ()
		{
			List<Item> items = null;
			OnMain (() => items = Read ());
			return items.Where (i => !i.InRow).Select (i => i.Line).ToList ();
		}

		public bool Do (string command)
		{
			Problem = null;
			command = command.Trim ();
			var verb = command.Split (' ') [0].ToLowerInvariant ();
			var rest = command.Substring (verb.Length).Trim ();
			Action act = null;
			if (command.Length == 0) {
				act = () => { };
			} else if (verb == "back" && rest.Length == 0) {
				act = ActivityHost.PressBack;
			} else if (verb == "tap" && rest.Length > 0) {
				var item = Find (rest, i => i.Tap != null, "can't be tapped");
				if (item != null)
					act = item.Tap;
			} else if (verb == "type" && rest.Contains ("=")) {
				var text = rest.Substring (rest.IndexOf ('=') + 1).Trim ();
				var item = Find (rest.Substring (0, rest.IndexOf ('=')), i => i.Field != null, "is no entry");
				if (item != null)
					act = () => ((IElementController) item.Field).SetValueFromRenderer (InputView.TextProperty, text);
			} else if (verb == "swipe" && (rest == "left" || rest == "right")) {
				var carousel = CurrentPage?.Parent as CarouselPage;
				int to = carousel == null ? -1 : carousel.Children.IndexOf ((ContentPage) CurrentPage) + (rest == "left" ? 1 : -1);
				if (to >= 0 && to < carousel.Children.Count)
					act = () => carousel.CurrentPage = carousel.Children [to];
				else
					Problem = "Nothing to swipe " + rest;
			} else if (verb == "swipe" && rest == "down") {
				var list = Lists (CurrentPage).FirstOrDefault (l => l.IsPullToRefreshEnabled && l.RefreshAllowed && !l.IsRefreshing);
				if (list != null)
					act = ((IListViewController) list).SendRefreshing;
				else
					Problem = "Nothing to pull down";
			} else if (verb == "ok") {
				act = Ok (rest);
			} else if (verb == "enter" && rest.Length > 0) {
				var item = Find (rest, i => i.Field != null, "is no entry");
				if (item != null)
					act = () => {
						(item.Field as Entry)?.SendCompleted ();
						(item.Field as Editor)?.SendCompleted ();
					};
			} else {
				Problem = "Unknown command \"" + command + "\"; the commands: " + Commands;
			}
			if (act == null)
				return false;
			OnMain (act);
			Settle ();
			return true;
		}

		// The item the user names (while a dialog shows, among its items only), or the one named
		// "<text> in <row>".
		Item Find (string name, Func<Item, bool> fits, string unfit)
		{
			name = name.Trim ();
			List<Item> items = null;
			OnMain (() => items = Read ());
			var dialog = items.FindLastIndex (i => i.Covers);
			if (dialog >= 0)
				items = items.Skip (dialog).ToList ();
			var named = Named (items, name);
			int split = name.LastIndexOf (" in ", StringComparison.OrdinalIgnoreCase);
			if (!named.Any (fits) && split > 0) {
				var inRow = Named (items.Where (i => i.Kind == "Row" || i.InRow).ToList (), name.Substring (split + 4)).FirstOrDefault ();
				int row = inRow == null ? -1 : items.IndexOf (inRow);
				while (row > 0 && items [row].InRow)
					row--;
				if (row >= 0)
					named = Named (items.Skip (row + 1).TakeWhile (i => i.InRow).ToList (), name.Substring (0, split));
			}
			var item = named.FirstOrDefault (fits);
			if (item == null)
				Problem = named.Count > 0 ? "\"" + name + "\" " + unfit : "Nothing called \"" + name + "\" on the screen" + (dialog >= 0 ? " (a dialog is showing)" : "");
			else if (!item.Enabled)
				Problem = "\"" + name + "\" is disabled";
			return Problem == null ? item : null;
		}

		// The items by that whole name, else by its words, else by some of them.
		static List<Item> Named (List<Item> items, string name)
		{
			var plain = Plain (name = name.Trim ());
			var named = items.Where (i => string.Equals (i.Name, name, StringComparison.OrdinalIgnoreCase)).ToList ();
			if (named.Count == 0 && plain.Length > 0)
				named = items.Where (i => Plain (i.Name) == plain).ToList ();
			if (named.Count == 0 && plain.Length > 0)
				named = items.Where (i => Plain (i.Name).Contains (plain)).ToList ();
			return named;
		}

		// The words of a text, in lower case, without punctuation.
		static string Plain (string text)
		{
			var words = new string ((text ?? "").ToLowerInvariant ().Select (c => char.IsLetterOrDigit (c) ? c : ' ').ToArray ());
			return string.Join (" ", words.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}

		List<Item> Read ()
		{
			var items = new List<Item> ();
			// The status bar: a touch on a notification sends its content intent.
			foreach (var shown in NotificationManager.Shown.ToList ()) {
				int id = shown.Key;
				Add (items, "Notification", shown.Value.Title + ": " + shown.Value.Text, () => NotificationManager.Tap (id), shown.Value.Text);
			}
			if (ActivityHost.IsAway) {
				var intent = ActivityHost.OutsideIntents.Last ();
				if (intent.HasCategory (Intent.CategoryHome))
					Add (items, "Home screen", app.GetName ().Name, () => ActivityHost.ReturnToApp ());
				else {
					Add (items, "Outside the app", Describe (intent), null);
					var asked = Asked (intent);
					Add (items, "Commands", asked == null ? "ok (back to the app with Ok), back (cancelled)"
						: "ok <" + asked + " file> (back to the app with it), back (cancelled)", null);
				}
				return items;
			}
			if (ActivityHost.CurrentActivity == null) {
				Add (items, "Home screen", app.GetName ().Name, () => ActivityHost.StartMainLauncher (app));
				return items;
			}
			var page = CurrentPage;
			if (page != null) {
				var carousel = page.Parent as CarouselPage;
				Add (items, "Page", (string.IsNullOrEmpty (page.Title) ? page.GetType ().Name : page.Title)
					+ (carousel == null ? "" : " (" + (carousel.Children.IndexOf ((ContentPage) page) + 1) + " of " + carousel.Children.Count + ")"), null);
				// The navigation bar: the flyout's toggle and the toolbar items of the page and its containers.
				for (Element e = page; e is Page && NavigationPage.GetHasNavigationBar (page); e = e.Parent) {
					var flyout = e.Parent as FlyoutPage;
					if (flyout?.Detail == e)
						Add (items, "Toolbar", "[menu]", () => flyout.IsPresented = true, "menu");
					foreach (var tool in ((Page) e).ToolbarItems) {
						var name = string.IsNullOrWhiteSpace (tool.Text) ? ImageName (tool.IconImageSource) : tool.Text;
						Add (items, "Toolbar", "[" + name + "]", ((IMenuItemController) tool).Activate, name).Enabled = tool.IsEnabled;
					}
				}
				string label = null;
				Walk (page, items, ref label);
			}
			var dialog = ActivityHost.Dialogs.LastOrDefault ();
			if (dialog != null) {
				var request = (dialog as PageDialog)?.Request;
				var alert = request as AlertArguments;
				var sheet = request as ActionSheetArguments;
				// The progress overlay by its status, another dialog by the text it shows.
				var shows = dialog == AndroidHUD.AndHUD.Shared.CurrentDialog ? AndroidHUD.AndHUD.Shared.Status : (dialog.Window.DecorView as Android.Widget.TextView)?.Text;
				items.Add (new Item { Kind = alert != null ? "Alert" : sheet != null ? "Action sheet" : dialog.GetType ().Name, Text = alert?.Title ?? sheet?.Title ?? shows, Covers = true });
				if (alert != null) {
					Add (items, "Label", alert.Message, null);
					if (alert.Accept != null)
						Add (items, "Button", "[" + alert.Accept + "]", () => alert.SetResult (true), alert.Accept);
					if (alert.Cancel != null)
						Add (items, "Button", "[" + alert.Cancel + "]", () => alert.SetResult (false), alert.Cancel);
				}
				if (sheet != null)
					foreach (var button in (sheet.Buttons ?? new string[0]).Concat (new[] { sheet.Destruction, sheet.Cancel }).Where (b => b != null))
						Add (items, "Button", "[" + button + "]", () => sheet.SetResult (button), button);
			}
			return items;
		}

		static Item Add (List<Item> items, string kind, string text, Action tap, string name = null)
		{
			var item = new Item { Kind = kind, Text = text?.Trim (), Name = (name ?? text)?.Trim (), Tap = tap };
			if (!string.IsNullOrWhiteSpace (text))
				items.Add (item);
			return item;
		}

		// The views in screen order; label is the text of the last label passed, which names the
		// entry or switch after it.
		static void Walk (Element element, List<Item> items, ref string label)
		{
			var visual = element as VisualElement;
			if (visual != null && !visual.IsVisible)
				return;
			bool enabled = visual == null || visual.IsEnabled;
			switch (element) {
			case Label view:
				var text = view.Text ?? view.FormattedText?.ToString ();
				var touch = Touch (view);
				Add (items, "Label", text, touch).Enabled = enabled || touch == null;
				label = string.IsNullOrWhiteSpace (text) ? label : text.Trim ();
				return;
			case Button view:
				var name = string.IsNullOrWhiteSpace (view.Text) ? ImageName (view.ImageSource) : view.Text.Trim ();
				Add (items, "Button", "[" + name + "]", view.SendClicked, name).Enabled = enabled;
				return;
			case InputView view when view is Entry || view is Editor:
				var shown = (view as Entry)?.IsPassword == true ? new string ('*', (view.Text ?? "").Length) : view.Text;
				var placeholder = string.IsNullOrEmpty (view.Placeholder) ? null : view.Placeholder;
				items.Add (new Item { Kind = "Entry", Text = (placeholder == null ? "" : "(" + placeholder + ") ") + shown, Name = placeholder ?? label, Field = view, Enabled = enabled && !view.IsReadOnly });
				return;
			case Switch view:
				Add (items, "Switch", view.IsToggled ? "on" : "off", () => ((IElementController) view).SetValueFromRenderer (Switch.IsToggledProperty, !view.IsToggled), label).Enabled = enabled;
				return;
			case Picker view:
				Add (items, "Picker", (string.IsNullOrEmpty (view.Title) ? "" : "(" + view.Title + ") ") + view.SelectedItem + " ", null).Enabled = enabled;
				return;
			case ActivityIndicator view:
				if (view.IsRunning)
					Add (items, "Busy", "...", null);
				return;
			case Image view:
				touch = Touch (view);
				name = view.Source == null ? view.GetType ().Name : ImageName (view.Source);
				// Shown when it takes a touch, or when the app shows or hides it (a badge).
				if (touch != null || view.IsSet (VisualElement.IsVisibleProperty))
					Add (items, "Image", "[" + name + "]", touch, name).Enabled = enabled;
				return;
			case HyperMediaPlayer view:
				// A touch goes to the topmost view over the video that takes taps, else to the player.
				Add (items, "Video", "[video]", Touch (Cover (view) ?? view), "video").Enabled = enabled;
				return;
			case WebView view:
				// A page of HTML shows its text (the body's, without the tags).
				var html = System.Text.RegularExpressions.Regex.Replace ((view.Source as HtmlWebViewSource)?.Html ?? "", "<head.*?</head>|<[^>]*>", " ",
					System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				Add (items, "Web page", (view.Source as UrlWebViewSource)?.Url ?? string.Join (" ", System.Net.WebUtility.HtmlDecode (html).Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries)), null);
				return;
			case ListView view:
				var list = (IListViewController) view;
				var rows = ((ITemplatedItemsView<Cell>) view).TemplatedItems;
				if (list.HeaderElement != null)
					Walk (list.HeaderElement, items, ref label);
				for (int g = 0; g < rows.Count; g++) {
					int group = g;
					if (!view.IsGroupingEnabled) {
						Row (items, rows [group], () => view.NotifyRowTapped (group, rows [group]));
						continue;
					}
					var inGroup = rows.GetGroup (group);
					Row (items, inGroup.HeaderContent, null);
					for (int r = 0; r < inGroup.Count; r++) {
						int row = r;
						Row (items, inGroup [row], () => view.NotifyRowTapped (group, row, inGroup [row]));
					}
				}
				if (list.FooterElement != null)
					Walk (list.FooterElement, items, ref label);
				return;
			case TableView view:
				var model = ((ITableViewController) view).Model;
				for (int s = 0; s < model.GetSectionCount (); s++) {
					int section = s;
					Add (items, "Section", model.GetSectionTitle (section), null);
					for (int r = 0; r < model.GetRowCount (section); r++) {
						int row = r;
						Row (items, model.GetCell (section, row), () => model.RowSelected (section, row));
					}
				}
				return;
			}
			// What the view's renderer draws (the platform made it when the view came on screen),
			// then the views inside it.
			int before = items.Count;
			var renderer = visual == null ? null : Platform.GetRenderer (visual);
			if (renderer != null)
				Native (renderer.View, items, null, element.GetType ().Name);
			foreach (var child in ((IElementController) element).LogicalChildren)
				Walk (child, items, ref label);
			// A view with a tap gesture and nothing inside it that takes the touch: named by its class.
			var own = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer> ().Any () == true;
			if (own && !items.Skip (before).Any (i => i.Tap != null) && !Covers (element))
				Add (items, "Button", "[" + element.GetType ().Name + "]", Touch ((View) element), element.GetType ().Name).Enabled = enabled;
		}

		static readonly ConditionalWeakTable<Cell, object> appeared = new ConditionalWeakTable<Cell, object> ();

		// The topmost view over the video (after it in the same cell of its grid) that takes taps.
		static View Cover (View video)
		{
			return (video.Parent as Grid)?.Children.SkipWhile (v => v != video).Skip (1).Reverse ().FirstOrDefault (v =>
				v.IsVisible && v.IsEnabled && !v.InputTransparent && Grid.GetRow (v) == Grid.GetRow (video) && Grid.GetColumn (v) == Grid.GetColumn (video)
				&& v.GestureRecognizers.OfType<TapGestureRecognizer> ().Any ());
		}

		// Whether the element is the view that takes the taps of a video under it.
		static bool Covers (Element element)
		{
			return (element.Parent as Grid)?.Children.TakeWhile (v => v != element).Any (v => v is HyperMediaPlayer && Cover (v) == element) == true;
		}

		// What a native view shows: its texts, and the views that take touches, by their ids (else
		// by the class of the element drawn); a touch on a text goes to the view around it that
		// takes touches.
		static void Native (Android.Views.View view, List<Item> items, Android.Views.View touched, string element)
		{
			if (view.Visibility != Android.Views.ViewStates.Visible)
				return;
			var text = (view as Android.Widget.TextView)?.Text ?? (view as Android.Widget.TextSwitcher)?.Text;
			if (view.Clickable) {
				touched = view;
				string id = null;
				try {
					id = view.Id == 0 ? null : view.Resources?.GetResourceEntryName (view.Id);
				} catch (Android.Content.Res.Resources.NotFoundException) {
				}
				if (string.IsNullOrWhiteSpace (text))
					Add (items, "Button", "[" + (id ?? element) + "]", () => view.PerformClick (), id ?? element);
			}
			var target = touched;
			Add (items, "Label", text, target == null ? (Action) null : () => target.PerformClick ());
			var group = view as Android.Views.ViewGroup;
			// The renderers inside it show with their own views.
			for (int i = 0; group != null && i < group.ChildCount; i++)
				if (!(group.GetChildAt (i) is IVisualElementRenderer))
					Native (group.GetChildAt (i), items, touched, element);
		}

		// A list or table row: one line of its texts (buttons in brackets); a touch on a text in it
		// goes to the view that takes touches there (a button, a view with a tap gesture), else to
		// the row.
		static void Row (List<Item> items, Cell cell, Action tap)
		{
			if (cell == null)
				return;
			// The row comes on screen: its cell appears (and the list tells of the item), once.
			if (!appeared.TryGetValue (cell, out _)) {
				appeared.Add (cell, null);
				cell.SendAppearing ();
			}
			var inRow = new List<Item> ();
			string label = null;
			switch (cell) {
			case TextCell text:
				Add (inRow, "Label", text.Text, null);
				Add (inRow, "Label", text.Detail, null);
				break;
			case SwitchCell toggle:
				Add (inRow, "Label", toggle.Text, null);
				Add (inRow, "Switch", toggle.On ? "on" : "off", () => toggle.On = !toggle.On, toggle.Text);
				break;
			case EntryCell entry:
				Add (inRow, "Label", entry.Label, null);
				Add (inRow, "Label", string.IsNullOrEmpty (entry.Text) ? entry.Placeholder : entry.Text, null);
				break;
			case ViewCell view:
				if (view.View != null)
					Walk (view.View, inRow, ref label);
				break;
			}
			if (inRow.Count == 0)
				return;
			Add (items, tap == null ? "Group" : "Row", string.Join (" | ", inRow.Select (i => i.Text)), tap,
				string.Join (" | ", inRow.Select (i => i.Name))).Enabled = cell.IsEnabled;
			foreach (var item in inRow) {
				item.InRow = true;
				item.Tap = item.Tap ?? tap;
				item.Enabled &= cell.IsEnabled;
			}
			items.AddRange (inRow);
		}

		// What a touch on the view does: the tap gestures of the innermost view under it that has some.
		static Action Touch (View view)
		{
			for (; view != null; view = view.Parent as View) {
				var taps = view.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList ();
				var target = view;
				if (taps.Count > 0)
					return () => taps.ForEach (t => t.SendTapped (target));
			}
			return null;
		}

		static string ImageName (ImageSource source)
		{
			return (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString () ?? "image";
		}

		// The visible lists of the page, in screen order.
		static IEnumerable<ListView> Lists (Element element)
		{
			if (element == null || (element as VisualElement)?.IsVisible == false)
				return Enumerable.Empty<ListView> ();
			var list = element as ListView;
			return list != null ? new[] { list } : ((IElementController) element).LogicalChildren.SelectMany (Lists);
		}

		// What an intent for another app asks for: its action, data and type, and what it carries
		// (a chooser's title, then the intent that it offers).
		static string Describe (Intent intent)
		{
			var to = intent.GetStringArrayExtra (Intent.ExtraEmail);
			var output = intent.GetParcelableExtra (Xamarin.Media.MediaPicker.ExtraOutput);
			var inner = intent.GetParcelableExtra (Intent.ExtraIntent) as Intent;
			var parts = new[] {
				intent.Action, intent.Data?.ToString (), intent.Type,
				Quoted ("title", intent.GetStringExtra (Intent.ExtraTitle)),
				Quoted ("subject", intent.GetStringExtra (Intent.ExtraSubject)),
				Quoted ("text", intent.GetStringExtra (Intent.ExtraText)),
				to == null ? null : "to: " + string.Join (", ", to),
				output == null ? null : "output: " + output,
				inner == null ? null : "-> " + Describe (inner),
			};
			return string.Join (" ", parts.Where (p => !string.IsNullOrEmpty (p)));
		}

		static string Quoted (string name, string value)
		{
			return value == null ? null : name + ": \"" + value + "\"";
		}

		// What the other app is asked for: "photo" or "video" (taken or picked), else null.
		static string Asked (Intent intent)
		{
			if (intent.Action == Xamarin.Media.MediaPicker.ActionImageCapture)
				return "photo";
			if (intent.Action != Xamarin.Media.MediaPicker.ActionGetContent)
				return null;
			return intent.Type?.StartsWith ("image/") == true ? "photo" : intent.Type?.StartsWith ("video/") == true ? "video" : null;
		}

		static readonly string[] photos = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
		static readonly string[] videos = { ".mp4", ".3gp", ".mkv", ".webm", ".mov" };

		// Back from the other app with Ok: with the photo or video file named where one was asked
		// for, copied where the camera was to save it, else picked from the gallery (the media store).
		Action Ok (string file)
		{
			var intent = ActivityHost.IsAway ? ActivityHost.OutsideIntents.Last () : null;
			var asked = intent == null ? null : Asked (intent);
			var path = file.Length == 0 ? null : System.IO.Path.GetFullPath (file);
			var kinds = asked == "photo" ? photos : videos;
			if (intent == null || intent.HasCategory (Intent.CategoryHome))
				Problem = "No other app is open";
			else if (asked == null && path != null)
				Problem = intent.Action + " takes no file: ok alone comes back with Ok";
			else if (asked != null && path == null)
				Problem = "ok takes the " + asked + " file here: ok <file>";
			else if (path != null && !System.IO.File.Exists (path))
				Problem = "No file " + path;
			else if (path != null && !kinds.Contains (System.IO.Path.GetExtension (path).ToLowerInvariant ()))
				Problem = "Not a " + asked + " (" + string.Join (", ", kinds) + "): " + path;
			if (Problem != null)
				return null;
			if (path == null)
				return () => ActivityHost.ReturnToApp (Result.Ok);
			var output = intent.GetParcelableExtra (Xamarin.Media.MediaPicker.ExtraOutput) as Android.Net.Uri;
			if (output != null) {
				var saved = new Uri (output.ToString ()).LocalPath;
				System.IO.Directory.CreateDirectory (System.IO.Path.GetDirectoryName (saved));
				System.IO.File.Copy (path, saved, true);
			}
			var result = output ?? media.Add (asked == "photo" ? "images/media" : "video/media", path);
			return () => ActivityHost.ReturnToApp (Result.Ok, new Intent ().PutExtra (Xamarin.Media.MediaPicker.ExtraMediaFile, result));
		}
	}
}
