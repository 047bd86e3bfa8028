// Stand-in for the ExoPlayer 1.x library's HLS playlists (com.google.android.exoplayer.hls:
// HlsPlaylist, HlsMasterPlaylist, HlsMediaPlaylist) and HlsPlaylistParser, the video renderer that
// can't be had here. The parser reads an M3U8 playlist: a master playlist lists variant streams
// (#EXT-X-STREAM-INF), a media playlist lists segments.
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
		public HlsMediaPlaylist (string baseUri) : base (baseUri, TypeMedia)
		{
		}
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
			while ((line = reader.ReadLine ()) != null)
				if (line.Trim ().StartsWith ("#EXT-X-STREAM-INF"))
					return new HlsMasterPlaylist (connectionUrl);
			return new HlsMediaPlaylist (connectionUrl);
		}
	}
}
