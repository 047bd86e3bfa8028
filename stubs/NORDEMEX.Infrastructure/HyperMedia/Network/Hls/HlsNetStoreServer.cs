// Stands in for the SDK maker's infrastructure library: the HTTP server on the device that serves a
// store as HLS. It listens on 127.0.0.1 at its port and serves each asset of its store at
// {AssetId}/asset.m3u8 (the address the SDK's player asks for), a media playlist of one-second
// MPEG-TS segments ({AssetId}/{n}.ts) that Debian's ffmpeg cuts from the asset's MP4 at the first
// request, beside the asset.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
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
        HttpListener listener;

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
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + config.Port + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    _ = Task.Run(() => Serve(context));
                }
            });
        }

        async Task Serve(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                Guid assetId;
                var asset = parts.Length == 2 && Guid.TryParse(parts[0], out assetId)
                    ? await store.ExecuteAsync(new RetrieveAssetArgs { AssetId = assetId }) : null;
                var file = asset == null ? null : Path.Combine(Segment(asset), parts[1]);
                if (file == null || Path.GetFileName(file) != parts[1] || !File.Exists(file))
                    response.StatusCode = 404;
                else
                {
                    response.ContentType = file.EndsWith(".m3u8") ? "application/vnd.apple.mpegurl" : "video/mp2t";
                    var data = File.ReadAllBytes(file);
                    await response.OutputStream.WriteAsync(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                response.StatusCode = 500;
            }
            response.Close();
        }

        // The asset's HLS folder, made once: asset.m3u8 and its segments.
        static string Segment(HyperAsset asset)
        {
            var folder = Path.Combine(Path.GetDirectoryName(asset.FilePath), "hls");
            lock (typeof(HlsNetStoreServer))
            {
                if (File.Exists(Path.Combine(folder, "asset.m3u8")))
                    return folder;
                Directory.CreateDirectory(folder);
                var command = new ProcessStartInfo("ffmpeg") { UseShellExecute = false, RedirectStandardError = true };
                foreach (var arg in new[] { "-y", "-loglevel", "error", "-i", asset.FilePath, "-c:v", "libx264", "-force_key_frames", "expr:gte(t,n_forced)",
                    "-f", "hls", "-hls_time", "1", "-hls_list_size", "0", "-hls_playlist_type", "vod",
                    "-hls_segment_filename", Path.Combine(folder, "%d.ts"), Path.Combine(folder, "asset.m3u8") })
                    command.ArgumentList.Add(arg);
                using (var process = Process.Start(command))
                {
                    var errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new IOException("ffmpeg: " + errors);
                }
            }
            return folder;
        }
    }
}
