// Stands in for the SDK maker's infrastructure library: copies assets from one store to another.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    /// <summary>
    /// Copies each enqueued asset from the source store into the target store in parts, on a
    /// worker thread, reporting the percentage after each part (the last one reports 100).
    /// Completed is raised when the queue runs empty; Dispose drops what is still queued.
    /// </summary>
    public class HyperStoreSynchronizer : IDisposable
    {
        const int PartSize = 256 * 1024;

        public class SyncItem
        {
            public SyncItem(HyperId hyperId)
            {
                HyperId = hyperId;
            }

            public HyperId? HyperId { get; }
        }

        readonly Queue<SyncItem> queue = new Queue<SyncItem>();
        IHyperArgsSink source, target;
        bool running, disposed;

        public event Action<HyperStoreSynchronizer> Completed;
        public event Action<HyperStoreSynchronizer, string> OnMessage;
        public event Action<HyperStoreSynchronizer, SyncItem, float> OnItemProgress;

        public void Init(IHyperArgsSink source, IHyperArgsSink target)
        {
            this.source = source;
            this.target = target;
        }

        public void EnqueueSyncItem(SyncItem item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                if (running)
                    return;
                running = true;
            }
            Task.Run(RunAsync);
        }

        async Task RunAsync()
        {
            while (true)
            {
                SyncItem item;
                lock (queue)
                {
                    if (disposed || queue.Count == 0)
                    {
                        running = false;
                        break;
                    }
                    item = queue.Dequeue();
                }
                try
                {
                    await SyncAsync(item);
                }
                catch (Exception exc)
                {
                    OnMessage?.Invoke(this, "Sync of " + item.HyperId + " failed: " + exc.Message);
                }
            }
            if (!disposed)
                Completed?.Invoke(this);
        }

        async Task SyncAsync(SyncItem item)
        {
            var assetId = item.HyperId.Value.AssetId.Value;
            var asset = await source.ExecuteAsync(new RetrieveAssetArgs { AssetId = assetId }).AsTask();
            if (asset == null)
            {
                OnMessage?.Invoke(this, "No asset " + assetId + " in the source store");
                return;
            }
            var data = File.ReadAllBytes(asset.FilePath);
            int parts = Math.Max(1, (data.Length + PartSize - 1) / PartSize);
            var operationId = Guid.NewGuid().ToString();
            for (int part = 0; part < parts && !disposed; part++)
            {
                int offset = part * PartSize;
                var args = new ImportMP4Args
                {
                    AssetId = assetId,
                    FileName = asset.FileName,
                    FileData = data.AsSpan(offset, Math.Min(PartSize, data.Length - offset)).ToArray(),
                    FilePart = part,
                    FileOperationId = operationId,
                    IsFinalFilePart = part == parts - 1,
                    WaitForIngestComplete = true,
                };
                await target.ExecuteAsync(args).AsTask();
                if (args.ExecutionResult_.IsFailure)
                {
                    OnMessage?.Invoke(this, "Copy of " + assetId + " failed: " + args.ExecutionResult_.Error);
                    return;
                }
                OnItemProgress?.Invoke(this, item, 100f * (part + 1) / parts);
            }
        }

        public void Dispose()
        {
            lock (queue)
            {
                disposed = true;
                queue.Clear();
            }
        }
    }
}
