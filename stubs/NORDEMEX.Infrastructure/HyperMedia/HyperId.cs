// Stands in for the SDK maker's infrastructure library: the composite id of a stored item.
using System;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    /// <summary>
    /// Equal when every part is equal, so the 4-part form equals the 5-part form with no store id.
    /// </summary>
    public readonly record struct HyperId(string StoreId, Guid? AssetId, Guid? TrackId, long? FragmentId, Guid? LayerId)
    {
        public HyperId(Guid? assetId, Guid? trackId, long? fragmentId, Guid? layerId)
            : this(null, assetId, trackId, fragmentId, layerId)
        {
        }
    }
}
