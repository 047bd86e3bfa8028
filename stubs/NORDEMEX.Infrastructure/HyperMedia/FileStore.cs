// Stands in for the SDK maker's infrastructure library: the asset stores that keep one folder per
// asset (the media file plus a metadata file of name=value lines).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    public class HyperStoreActionReport
    {
        public enum Subjects { Defaults, AssetStored, CacheGenerated }

        public HyperStoreActionReport(Subjects subject, string message)
        {
            Subject = subject;
            Message = message;
        }

        public Subjects Subject { get; }
        public string Message { get; }

        public override string ToString()
        {
            return Subject + ": " + Message;
        }
    }

    public class FileStoreBaseConfig
    {
        public enum FolderModes { OnePerAsset }
    }

    /// <summary>
    /// Imports MP4 parts into a new asset folder and loads assets back. Ingest runs to its end
    /// within the call, so WaitForIngestComplete needs no waiting.
    /// </summary>
    public abstract class FileStoreBase : IHyperStoreExtender
    {
        const string MediaFileName = "asset.mp4", MetaFileName = "asset.meta", FileNameKey = "FileName";

        readonly Dictionary<string, MemoryStream> pendingParts = new Dictionary<string, MemoryStream>();

        protected FileStoreBase(string rootFolder)
        {
            RootFolder = rootFolder;
            Directory.CreateDirectory(rootFolder);
        }

        public string RootFolder { get; }

        public event EventHandler<HyperStoreActionReport> ActionReport;

        public virtual bool CanExecute(HyperArgs args)
        {
            return args is ImportMP4Args || args is RetrieveAssetArgs;
        }

        public ValueTask<T> ExecuteAsync<T>(HyperArgs<T> args)
        {
            return new ValueTask<T>(Task.Run(() =>
            {
                try
                {
                    args.CallbackResult = (T)Execute(args);
                }
                catch (Exception exc)
                {
                    args.ExecutionResult_.Error = exc.Message;
                }
                return args.CallbackResult;
            }));
        }

        protected virtual object Execute(HyperArgs args)
        {
            if (args is ImportMP4Args)
                return Import((ImportMP4Args)args);
            if (args is RetrieveAssetArgs)
                return Retrieve(((RetrieveAssetArgs)args).AssetId);
            throw new NotSupportedException(args.GetType().Name);
        }

        protected void Report(HyperStoreActionReport.Subjects subject, string message)
        {
            ActionReport?.Invoke(this, new HyperStoreActionReport(subject, message));
        }

        internal string AssetFolder(Guid assetId)
        {
            return Path.Combine(RootFolder, assetId.ToString("N"));
        }

        Guid? Import(ImportMP4Args args)
        {
            byte[] data;
            lock (pendingParts)
            {
                MemoryStream parts;
                if (!pendingParts.TryGetValue(args.FileOperationId, out parts))
                    pendingParts[args.FileOperationId] = parts = new MemoryStream();
                parts.Write(args.FileData, 0, args.FileData.Length);
                if (!args.IsFinalFilePart)
                    return null;
                pendingParts.Remove(args.FileOperationId);
                data = parts.ToArray();
            }

            var assetId = args.AssetId ?? Guid.NewGuid();
            var folder = AssetFolder(assetId);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, MediaFileName), data);
            var meta = new List<string> { FileNameKey + "=" + args.FileName };
            var rotation = ReadRotation(data, 0, data.Length);
            if (rotation != null)
                meta.Add(HyperTrack.VideoRotationDegreesName + "=" + rotation);
            File.WriteAllLines(Path.Combine(folder, MetaFileName), meta);

            Report(HyperStoreActionReport.Subjects.AssetStored, assetId + " (" + args.FileName + ", " + data.Length + " bytes)");
            return assetId;
        }

        /// <summary>
        /// Null when the store has no such asset.
        /// </summary>
        protected HyperAsset Retrieve(Guid assetId)
        {
            var folder = AssetFolder(assetId);
            var metaFile = Path.Combine(folder, MetaFileName);
            if (!File.Exists(metaFile))
                return null;
            var meta = File.ReadAllLines(metaFile).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
            Report(HyperStoreActionReport.Subjects.Defaults, "retrieved " + assetId);
            return new HyperAsset(assetId, Path.Combine(folder, MediaFileName), meta[FileNameKey], new HyperTrack(meta));
        }

        /// <summary>
        /// The rotation of the first video track: the angle of its track header matrix
        /// (moov/trak/tkhd), e.g. a = 0, b = 1 gives 90. Null when the data holds no video track.
        /// </summary>
        static int? ReadRotation(byte[] data, int start, int end)
        {
            for (int pos = start; pos + 8 <= end;)
            {
                long size = BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(pos));
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int header = 8;
                if (size == 1 && pos + 16 <= end)
                {
                    size = (long)BinaryPrimitives.ReadUInt64BigEndian(data.AsSpan(pos + 8));
                    header = 16;
                }
                else if (size == 0)
                    size = end - pos;
                if (size < header || pos + size > end)
                    break;

                if (type == "moov" || type == "trak")
                {
                    var rotation = ReadRotation(data, pos + header, (int)(pos + size));
                    if (rotation != null)
                        return rotation;
                }
                else if (type == "tkhd")
                {
                    int matrix = pos + header + (data[pos + header] == 1 ? 52 : 40);
                    if (matrix + 44 <= pos + size && BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(matrix + 36)) != 0)
                    {
                        int a = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(matrix));
                        int b = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(matrix + 4));
                        return ((int)Math.Round(Math.Atan2(b, a) * 180 / Math.PI) + 360) % 360;
                    }
                }
                pos += (int)size;
            }
            return null;
        }
    }

    /// <summary>
    /// The local store on the device.
    /// </summary>
    public class FileStore : FileStoreBase
    {
        public static string DefaultHyperStoreRootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "HyperStore");

        public FileStore(FileStoreBaseConfig.FolderModes folderMode, string rootFolder)
            : base(rootFolder)
        {
        }
    }
}
