// Stands in for the SDK maker's infrastructure library: the HTTP server on the device that serves a
// store as HLS. A plain stand-in: it keeps its store and port and serves nothing.
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.HyperMedia.Network.Hls
{
    public class HlsNetStoreServerConfig
    {
        public int Port { get; set; } = 8080;
    }

    public class HlsNetStoreServer
    {
        IHyperArgsExtensibleSink store;
        HlsNetStoreServerConfig config = new HlsNetStoreServerConfig();
        bool started;

        public void SetStore(IHyperArgsExtensibleSink store)
        {
            this.store = store;
        }

        public Task InitAsync(HlsNetStoreServerConfig config)
        {
            this.config = config;
            return Task.CompletedTask;
        }

        public void Start()
        {
            started = true;
        }
    }
}
