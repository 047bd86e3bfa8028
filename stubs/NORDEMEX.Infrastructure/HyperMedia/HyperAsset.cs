// Stands in for the SDK maker's infrastructure library: a stored asset, its tracks and metadata.
using System;
using System.Collections.Generic;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    public class HyperAsset
    {
        internal HyperAsset(Guid id, string filePath, string fileName, HyperTrack defaultVideoTrack)
        {
            Id = id;
            FilePath = filePath;
            FileName = fileName;
            DefaultVideoTrack = defaultVideoTrack;
        }

        public Guid Id { get; }
        public HyperTrack DefaultVideoTrack { get; }
        internal string FilePath { get; }
        internal string FileName { get; }
    }

    public class HyperTrack
    {
        public static readonly string VideoRotationDegreesName = "VideoRotationDegrees";

        internal HyperTrack(Dictionary<string, string> values)
        {
            MetaData = new HyperMetaData(new HyperMetaDataSet(values));
        }

        public HyperMetaData MetaData { get; }
    }

    public class HyperMetaData
    {
        internal HyperMetaData(HyperMetaDataSet defaultSet)
        {
            Default = defaultSet;
        }

        public HyperMetaDataSet Default { get; }
    }

    public class HyperMetaDataSet
    {
        readonly Dictionary<string, string> values;

        internal HyperMetaDataSet(Dictionary<string, string> values)
        {
            this.values = values;
        }

        /// <summary>
        /// Null when the set has no such entry.
        /// </summary>
        public string GetString(string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }
}
