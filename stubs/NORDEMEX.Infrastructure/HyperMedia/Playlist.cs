// Stands in for the SDK maker's infrastructure library: the player's playlist and its items.
using System;
using System.Linq;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    /// <summary>
    /// Keeps the items and the current index; CurrentItem and CurrentItemIndex follow each other
    /// and a change of either raises CurrentItemChanged. No current item until one is set.
    /// </summary>
    public class Playlist
    {
        int currentItemIndex = -1;

        public PlaylistItem[] Items { get; set; } = new PlaylistItem[0];

        public int ItemCount
        {
            get { return Items == null ? 0 : Items.Length; }
        }

        public event Action<Playlist> CurrentItemChanged;

        public int CurrentItemIndex
        {
            get { return currentItemIndex; }
            set
            {
                if (currentItemIndex == value)
                    return;
                currentItemIndex = value;
                CurrentItemChanged?.Invoke(this);
            }
        }

        /// <summary>
        /// Null when the index is outside Items; an item not in Items clears the index to -1.
        /// </summary>
        public PlaylistItem CurrentItem
        {
            get { return currentItemIndex >= 0 && currentItemIndex < ItemCount ? Items[currentItemIndex] : null; }
            set { CurrentItemIndex = value == null || Items == null ? -1 : Array.IndexOf(Items, value); }
        }
    }

    public class PlaylistItem
    {
        public string ServerAddress { get; set; }
        public bool AutoPlay { get; set; }
        public string AssetId { get; set; }
        public string VideoTrackId { get; set; }
        public long[] LimitFragmentIds { get; set; }
        public long? StartTimeMilliseconds { get; set; }
        public long? EndTimeMilliseconds { get; set; }

        /// <summary>
        /// The address the player loads for this item: local files, .mp4/.mov and .m3u8 addresses
        /// as they are; otherwise the HLS playlist under {ServerAddress}/hls: the track's
        /// ({AssetId}/{VideoTrackId}/track.m3u8, limited to ?fragments=a,b), the asset's
        /// ({AssetId}/asset.m3u8) or the server's (asset.m3u8).
        /// </summary>
        public string GetFullPath()
        {
            var address = ServerAddress;
            Uri uri;
            if (string.IsNullOrWhiteSpace(address) || (Uri.TryCreate(address, UriKind.Absolute, out uri) && uri.IsFile)
                || address.Contains(".mp4") || address.Contains(".mov") || address.Contains(".m3u8"))
                return address;

            var host = address.EndsWith("/hls") ? address : address + "/hls";
            if (!string.IsNullOrWhiteSpace(VideoTrackId))
                return LimitFragmentIds != null && LimitFragmentIds.Length > 0
                    ? $"{host}/{AssetId}/{VideoTrackId}/track.m3u8?fragments={string.Join(",", LimitFragmentIds)}"
                    : $"{host}/{AssetId}/{VideoTrackId}/track.m3u8";
            return !string.IsNullOrWhiteSpace(AssetId) ? $"{host}/{AssetId}/asset.m3u8" : $"{host}/asset.m3u8";
        }
    }
}
