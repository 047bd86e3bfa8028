using System;
using System.Collections.Generic;
using Android.Runtime;
using Xamarin.Exoplayer.Chunk;

namespace Xamarin.Exoplayer.Chunk
{
    /// <summary>
    /// A source of media chunks.
    /// http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/chunk/ChunkSource.html
    /// <seealso href="http://search.maven.org/#artifactdetails%7Ccom.google.android.exoplayer%7Cexoplayer%7C1.4.2%7Caar"/>
    /// </summary>
    [Register("com/google/android/exoplayer/chunk/ChunkSource", "", "Xamarin.Exoplayer.Chunk.IChunkSourceInvoker")]
    public interface IChunkSource :
        Android.Runtime.IJavaObject,
        System.IDisposable
    {

        /// <summary>
        /// Gets information about the tracks exposed by this source.
        /// </summary>
        /// <value>Information about the tracks exposed by this source.</value>
        TrackInfo TrackInfo { [Register("getTrackInfo", "()Lcom/google/android/exoplayer/TrackInfo;", "GetGetTrackInfoHandler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")] get; }

        /// <summary>
        /// Notifies the source that it should continue buffering data for its enabled tracks.
        /// This method should be called by the consumer (typically a <see cref="IChunkSampleSource"/>) regularly 
        /// to ask the source to buffer more data.
        /// </summary>
        /// <param name="p0">
        /// An approximation of the playback position in microseconds. This value should only be
        /// used for estimating whether more data is required.
        /// </param>
        [Register("continueBuffering", "(J)V", "GetContinueBuffering_JHandler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void ContinueBuffering(long p0);

        /// <summary>
        /// Notifies the source to disable the given chunks.
        /// <param name="p0">
        /// The chunks that have been discarded.
        /// </param>
        /// </summary>
        [Register("disable", "(Ljava/util/List;)V", "GetDisable_Ljava_util_List_Handler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void Disable(IList<MediaChunk> p0);

        /// <summary>
        ///  Notifies the source to prepare for constantly reading from the chunks.
        ///  <see cref="GetChunkOperation(IList{MediaChunk}, long, long, ChunkOperationHolder)"/>
        /// </summary>
        [Register("enable", "()V", "GetEnableHandler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void Enable();

        /// <summary>
        /// Updates the provided <see cref="ChunkOperationHolder"/> to contain the next operation the player should perform for 
        /// the specified playback position. The next operation is defined as the next chunk to load, and the queue size
        /// to use for determining whether that chunk is available to be loaded.
        /// </summary>
        /// <param name="queue">A representation of the currently buffered queue.</param>
        /// <param name="playbackPositionUs">The current playback position in microseconds.</param>
        /// <param name="loadPositionUs">The current load position in microseconds.</param>
        /// <param name="out">The next operation.</param>
        [Register("getChunkOperation", "(Ljava/util/List;JJLcom/google/android/exoplayer/chunk/ChunkOperationHolder;)V", "GetGetChunkOperation_Ljava_util_List_JJLcom_google_android_exoplayer_chunk_ChunkOperationHolder_Handler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void GetChunkOperation(IList<MediaChunk> queue, long playbackPositionUs, long loadPositionUs, ChunkOperationHolder @out);

        /// <summary>
        /// Update the provided MediaFormat to contain the maximum video dimensions
        /// for this source. Will not modify format if no dimensions are known.
        /// </summary>
        /// <param name="format">The format to update.</param>
        [Register("getMaxVideoDimensions", "(Lcom/google/android/exoplayer/MediaFormat;)V", "GetGetMaxVideoDimensions_Lcom_google_android_exoplayer_MediaFormat_Handler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void GetMaxVideoDimensions(MediaFormat format);

        /// <summary>
        /// Throws an error that's preventing the source from providing chunks.
        /// <seealso href="http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/chunk/ChunkSource.html#maybeThrowError()"/>
        /// </summary>
        /// <exception cref="Java.IO.IOException"/>
        [Register("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void MaybeThrowError();

        /// <summary>
        /// Invoked when a Chunk has been completely loaded.
        /// </summary>
        /// <param name="chunk">The loaded chunk.</param>
        [Register("onChunkLoadCompleted", "(Lcom/google/android/exoplayer/chunk/Chunk;)V", "GetOnChunkLoadCompleted_Lcom_google_android_exoplayer_chunk_Chunk_Handler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void OnChunkLoadCompleted(Xamarin.Exoplayer.Chunk.Chunk chunk);

        /// <summary>
        /// Invoked when an error is encountered while loading a chunk.
        /// <param name="chunk">The chunk whose load encountered the error.</param>
        /// <param name="e">e The error.</param>
        /// </summary>
        [Register("onChunkLoadError", "(Lcom/google/android/exoplayer/chunk/Chunk;Ljava/lang/Exception;)V", "GetOnChunkLoadError_Lcom_google_android_exoplayer_chunk_Chunk_Ljava_lang_Exception_Handler:Xamarin.Exoplayer.Chunk.IChunkSourceInvoker, XamarinExoPlayer")]
        void OnChunkLoadError(Xamarin.Exoplayer.Chunk.Chunk chunk, Java.Lang.Exception e);
    }
}
