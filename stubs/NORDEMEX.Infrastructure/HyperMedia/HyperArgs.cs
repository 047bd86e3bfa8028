// Stands in for the SDK maker's infrastructure library: the "args" commands that stores execute.
using System;
using System.Threading.Tasks;

namespace NORDEMEX.Infrastructure.HyperMedia
{
    public class ExecutionResult
    {
        public string Error { get; internal set; }
        public bool IsFailure => Error != null;
    }

    public abstract class HyperArgs
    {
        public ExecutionResult ExecutionResult_ { get; } = new ExecutionResult();
    }

    public abstract class HyperArgs<T> : HyperArgs
    {
        public T CallbackResult { get; internal set; }
    }

    /// <summary>
    /// Executes args and answers with their callback result.
    /// </summary>
    public interface IHyperArgsSink
    {
        ValueTask<T> ExecuteAsync<T>(HyperArgs<T> args);
    }

    public interface IHyperArgsExtensibleSink : IHyperArgsSink
    {
    }

    public interface IHyperStoreExtender : IHyperArgsSink
    {
        bool CanExecute(HyperArgs args);
    }

    public class InitArgs : HyperArgs<bool>
    {
        public enum InitModes { AsStaticRoot }

        public InitModes InitMode { get; set; }
    }

    /// <summary>
    /// Imports an MP4, possibly in parts sharing one FileOperationId; the final part creates the
    /// asset and answers its id. AssetId, when set, keeps the asset's id (store to store copies).
    /// </summary>
    public class ImportMP4Args : HyperArgs<Guid?>
    {
        public string FileName { get; set; }
        public bool WaitForIngestComplete { get; set; }
        public byte[] FileData { get; set; }
        public int FilePart { get; set; }
        public string FileOperationId { get; set; }
        public bool IsFinalFilePart { get; set; }
        public Guid? AssetId { get; set; }
    }

    public class RetrieveAssetArgs : HyperArgs<HyperAsset>
    {
        public Guid AssetId { get; set; }
    }

    public class GenerateAssetCacheArgs : HyperArgs<bool>
    {
        public Guid AssetId { get; set; }
        public AssetCacheModel[] Models { get; set; }
    }

    public abstract class AssetCacheModel
    {
        public bool OverrideExisting { get; set; }
    }

    public class TSCacheModel : AssetCacheModel
    {
        public enum TSAudioVideoModes { Video, Audio }

        public string TrackUriBase { get; set; }
        public TSAudioVideoModes AudioVideoMode { get; set; }
    }

    public class ThumbnailCacheModel : AssetCacheModel
    {
        public enum Modes { PrimaryAssetTrack }

        public Modes Mode { get; set; }
    }
}
