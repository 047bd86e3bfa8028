// Stands in for the SDK maker's infrastructure library: the remote store on a NORDEMEX node and the
// cache in front of it. The node server can't be had, so NetStore keeps its assets in a local
// folder named after the node's address.
using System;
using System.Collections.Generic;
using System.IO;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    public class RemoteConnection
    {
        internal RemoteConnection(Uri endPoint)
        {
            EndPoint = endPoint;
        }

        public Uri EndPoint { get; }
    }

    /// <summary>
    /// One connection per server address.
    /// </summary>
    public class RemoteConnectionProvider
    {
        public static RemoteConnectionProvider Instance { get; } = new RemoteConnectionProvider();

        readonly Dictionary<Uri, RemoteConnection> connections = new Dictionary<Uri, RemoteConnection>();

        public RemoteConnection ObtainConnection(Uri serverUri)
        {
            lock (connections)
            {
                RemoteConnection connection;
                if (!connections.TryGetValue(serverUri, out connection))
                    connections[serverUri] = connection = new RemoteConnection(serverUri);
                return connection;
            }
        }
    }

    public class NetStore : FileStoreBase
    {
        public NetStore(Uri endPoint)
            : base(Path.Combine(Path.GetTempPath(), "NORDEMEX.NetStore", endPoint.Host + "_" + endPoint.Port))
        {
        }

        public override bool CanExecute(HyperArgs args)
        {
            return base.CanExecute(args) || args is GenerateAssetCacheArgs;
        }

        /// <summary>
        /// Cache generation is acknowledged for stored assets; the caches themselves are the
        /// node's work.
        /// </summary>
        protected override object Execute(HyperArgs args)
        {
            var cacheArgs = args as GenerateAssetCacheArgs;
            if (cacheArgs == null)
                return base.Execute(args);
            if (Retrieve(cacheArgs.AssetId) == null)
                throw new FileNotFoundException("No asset " + cacheArgs.AssetId);
            Report(HyperStoreActionReport.Subjects.CacheGenerated, cacheArgs.AssetId + ": " + cacheArgs.Models.Length + " caches");
            return true;
        }
    }

    /// <summary>
    /// Imports go to the remote store; assets are read from the local folder, fetched from the
    /// remote store on a miss.
    /// </summary>
    public class CacheStore : FileStoreBase
    {
        readonly NetStore remoteStore;

        public CacheStore(NetStore remoteStore, string localRootFolder)
            : base(localRootFolder)
        {
            this.remoteStore = remoteStore;
        }

        protected override object Execute(HyperArgs args)
        {
            if (args is ImportMP4Args)
                return remoteStore.ExecuteAsync((ImportMP4Args)args).AsTask().Result;
            var retrieveArgs = args as RetrieveAssetArgs;
            var localFolder = retrieveArgs != null ? AssetFolder(retrieveArgs.AssetId) : null;
            if (localFolder != null && !Directory.Exists(localFolder) && Directory.Exists(remoteStore.AssetFolder(retrieveArgs.AssetId)))
            {
                Directory.CreateDirectory(localFolder);
                foreach (var file in Directory.GetFiles(remoteStore.AssetFolder(retrieveArgs.AssetId)))
                    File.Copy(file, Path.Combine(localFolder, Path.GetFileName(file)));
            }
            return base.Execute(args);
        }
    }
}
