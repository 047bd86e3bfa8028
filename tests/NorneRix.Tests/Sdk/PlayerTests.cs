using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Android.Controls;
using NORDEMEX.SDK.Android.ExoPlayerHls;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The player job: HyperMediaPlayer and its renderer load the item's video (a file, an MP4 or
	/// an HLS playlist from the server) into the player, play it and report its progress.
	/// </summary>
	[Collection ("Android host")]
	public class PlayerTests
	{
		/// <summary>
		/// A local video plays: its position runs, and the player learns its length (1 s) from the
		/// file and reports that it played to the end.
		/// </summary>
		[Fact]
		public void PlaysALocalVideoAndReportsItsPosition ()
		{
			AndroidHost.Enter ();
			var file = Path.Combine (Path.GetTempPath (), "sdk-play-" + Guid.NewGuid ().ToString ("N") + ".mp4");
			TestMedia.MakeClip (file);
			var player = new HyperMediaPlayer { CurrentItem = new PlaylistItem { ServerAddress = file } };
			var actions = new List<HyperMediaStateAction> ();
			player.CurrentStateChanged += (s, e) => actions.Add (e.NewAction);
			bool opened = false;
			player.MediaOpened += (s, e) => opened = true;
			HyperMediaPlayerState state;
			using (AndroidHost.Show (player)) {
				Assert.IsType<HlsTextureView> (Assert.IsType<HyperMediaPlayerRenderer> (Platform.GetRenderer (player)).Control);
				player.Play ();
				AndroidHost.Run (() => player.Position > TimeSpan.FromMilliseconds (200));
				state = player.CurrentPlayerState;
				AndroidHost.Run (() => actions.Contains (HyperMediaStateAction.PlayerPlayedToEnd), 15);
			}

			Assert.True (opened);
			Assert.Equal (HyperMediaPlayerState.Playing, state);
			Assert.Equal (TimeSpan.FromSeconds (1), player.CurrentVideoDuration);
			Assert.Equal (new [] { HyperMediaStateAction.PlayerWillStart, HyperMediaStateAction.PlayerDidStart, HyperMediaStateAction.PlayerCompleted, HyperMediaStateAction.PlayerPlayedToEnd },
				actions.Where (a => a != HyperMediaStateAction.PlayStatusWillChange && a != HyperMediaStateAction.PlayStatusChanged).Take (4));
			Assert.Equal (HyperMediaPlayerState.Idle, player.CurrentPlayerState);
			File.Delete (file);
		}

		/// <summary>
		/// Stop or PlayPause pauses a playing video where it is, and Play or PlayPause then plays it
		/// on to the end.
		/// </summary>
		[Theory]
		[InlineData ("Stop")]
		[InlineData ("PlayPause")]
		public void PausesAndPlaysOn (string pause)
		{
			AndroidHost.Enter ();
			var file = Path.Combine (Path.GetTempPath (), "sdk-pause-" + Guid.NewGuid ().ToString ("N") + ".mp4");
			TestMedia.MakeClip (file, seconds: 2);
			var player = new HyperMediaPlayer { CurrentItem = new PlaylistItem { ServerAddress = file } };
			bool ended = false;
			player.CurrentStateChanged += (s, e) => ended |= e.NewAction == HyperMediaStateAction.PlayerPlayedToEnd;
			using (AndroidHost.Show (player)) {
				player.Play ();
				AndroidHost.Run (() => player.Position > TimeSpan.FromMilliseconds (200));
				if (pause == "Stop")
					player.Stop ();
				else
					player.PlayPause ();
				AndroidHost.Pump (TimeSpan.FromMilliseconds (300));
				var held = player.Position;
				AndroidHost.Pump (TimeSpan.FromMilliseconds (500));
				Assert.Equal (held, player.Position);

				if (pause == "Stop")
					player.Play ();
				else
					player.PlayPause ();
				AndroidHost.Run (() => ended, 15);
			}
			File.Delete (file);
		}

		/// <summary>
		/// The address the player loads: a playlist or MP4 address as it is, else the HLS
		/// playlist of the asset (or of its track, limited to fragments) under the server's /hls.
		/// An MP4 is read by the extractor (for its length: this one is not there, so its length is
		/// unknown), not as a playlist; a playlist that is not there does not open.
		/// </summary>
		[Theory]
		[InlineData ("/media/clip.m3u8", null, null, null, "/media/clip.m3u8", true)]
		[InlineData ("", "a1", "t1", "3,4", "/hls/a1/t1/track.m3u8?fragments=3,4", true)]
		[InlineData ("", "a1", "t1", "", "/hls/a1/t1/track.m3u8", true)]
		[InlineData ("/hls", "a1", null, null, "/hls/a1/asset.m3u8", true)]
		[InlineData ("", null, null, null, "/hls/asset.m3u8", true)]
		[InlineData ("/media/clip.mp4", null, null, null, "/media/clip.mp4", true)]
		[InlineData ("/media/gone.m3u8", null, null, null, "/media/gone.m3u8", false)]
		public void LoadsTheItemsPlaylistFromTheServer (string address, string asset, string track, string fragments, string fetched, bool opens)
		{
			AndroidHost.Enter ();
			using (var server = new PlaylistServer ()) {
				var player = new HyperMediaPlayer {
					CurrentItem = new PlaylistItem {
						ServerAddress = server.Address + address, AssetId = asset, VideoTrackId = track,
						LimitFragmentIds = fragments?.Split (',', StringSplitOptions.RemoveEmptyEntries).Select (long.Parse).ToArray (),
					}
				};
				bool opened = false, failed = false;
				player.MediaOpened += (s, e) => opened = true;
				player.CurrentStateChanged += (s, e) => failed |= e.NewAction == HyperMediaStateAction.PlayerCompleted;
				using (AndroidHost.Show (player))
					AndroidHost.Run (() => opened || failed, 15);

				Assert.Equal (opens, opened);
				Assert.Equal (new [] { fetched }, server.Requests);
			}
		}

		/// <summary>
		/// Serves a short HLS media playlist for each *.m3u8 address but "gone.m3u8"; records the
		/// addresses asked for.
		/// </summary>
		sealed class PlaylistServer : IDisposable
		{
			readonly HttpListener listener = new HttpListener ();
			readonly List<string> requests = new List<string> ();

			public PlaylistServer ()
			{
				var probe = new TcpListener (IPAddress.Loopback, 0);
				probe.Start ();
				Address = "http://127.0.0.1:" + ((IPEndPoint) probe.LocalEndpoint).Port;
				probe.Stop ();
				listener.Prefixes.Add (Address + "/");
				listener.Start ();
				new Thread (Serve) { IsBackground = true }.Start ();
			}

			public string Address { get; }

			public string[] Requests {
				get { lock (requests) return requests.ToArray (); }
			}

			void Serve ()
			{
				try {
					while (true) {
						var context = listener.GetContext ();
						var path = context.Request.RawUrl;
						lock (requests)
							requests.Add (path);
						bool found = path.Contains (".m3u8") && !path.Contains ("gone");
						context.Response.StatusCode = found ? 200 : 404;
						var body = Encoding.ASCII.GetBytes (found ? "#EXTM3U\n#EXT-X-TARGETDURATION:1\n#EXTINF:1.0,\nsegment0.ts\n#EXT-X-ENDLIST\n" : "");
						context.Response.OutputStream.Write (body, 0, body.Length);
						context.Response.Close ();
					}
				} catch (HttpListenerException) {
				} catch (ObjectDisposedException) {
				}
			}

			public void Dispose ()
			{
				listener.Close ();
			}
		}
	}
}
