// Stand-in for the ExoPlayer 1.x library's HLS playlists (com.google.android.exoplayer.hls:
// HlsPlaylist, HlsMasterPlaylist, HlsMediaPlaylist) and HlsPlaylistParser, the video renderer that
// can't be had here. The parser reads an M3U8 playlist: a master playlist lists variant streams
// (#EXT-X-STREAM-INF), a media playlist lists segments, whose lengths (#EXTINF) make its duration.
using System.Globalization;
using System.IO;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Hls
{
	public abstract class HlsPlaylist : Java.Lang.Object
	{
		public const int TypeMaster = 0;
		public const int TypeMedia = 1;

		protected HlsPlaylist (string baseUri, int type)
		{
			BaseUri = baseUri;
			Type = type;
		}

		public string BaseUri { get; private set; }
		public int Type { get; private set; }
	}

	public sealed class HlsMasterPlaylist : HlsPlaylist
	{
		public HlsMasterPlaylist (string baseUri) : base (baseUri, TypeMaster)
		{
		}
	}

	public sealed class HlsMediaPlaylist : HlsPlaylist
	{
		public HlsMediaPlaylist (string baseUri, long durationUs) : base (baseUri, TypeMedia)
		{
			DurationUs = durationUs;
		}

		public long DurationUs { get; private set; }
	}

	public sealed class HlsPlaylistParser : Java.Lang.Object, UriLoadable.IParser
	{
		public Java.Lang.Object Parse (string connectionUrl, Stream inputStream)
		{
			var reader = new StreamReader (inputStream);
			string line;
			while ((line = reader.ReadLine ()) != null && line.Trim ().Length == 0) {
			}
			if (line == null || line.Trim () != "#EXTM3U")
				throw new ParserException ("Input does not start with the #EXTM3U header. Uri: " + connectionUrl);
			long durationUs = 0;
			while ((line = reader.ReadLine ()) != null) {
				line = line.Trim ();
				if (line.StartsWith ("#EXT-X-STREAM-INF"))
					return new HlsMasterPlaylist (connectionUrl);
				double seconds;
				if (!line.StartsWith ("#EXTINF:"))
					continue;
				if (!double.TryParse (line.Substring (8).Split (',') [0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					throw new ParserException ("Couldn't parse the segment duration: " + line);
				durationUs += (long) (seconds * 1000000);
			}
			return new HlsMediaPlaylist (connectionUrl, durationUs);
		}
	}
}
