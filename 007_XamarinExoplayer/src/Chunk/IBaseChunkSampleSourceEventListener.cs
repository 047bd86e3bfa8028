using System;
using Android.Util;
using Android.Runtime;
using Java.IO;
using Xamarin.Exoplayer.Upstream;

namespace Xamarin.Exoplayer.Chunk
{
    /// <summary>
    /// Interface definition for a callback to be notified of <see cref="IChunkSampleSource"/> events.
    /// <see cref="http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/chunk/BaseChunkSampleSourceEventListener.html"/> 
    /// </summary>
    [Register("com/google/android/exoplayer/chunk/BaseChunkSampleSourceEventListener", "", "Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker")]
    public interface IBaseChunkSampleSourceEventListener : IJavaObject, IDisposable
    {

        /// <summary>
        /// Invoked when a upstream load is discarded.
        /// <param name="type">The type of the media being discarded.</param>
        /// <param name="mediaStartTimeMs">The media time of the start of the discarded data.</param>
        /// <param name="mediaEndTimeMs">The media time of the end of the discarded data.</param>
        /// </summary>
        [Register("onUpstreamDiscarded", "(III)V", "GetOnUpstreamDiscarded_IIIHandler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnUpstreamDiscarded(int type, int mediaStartTimeMs, int mediaEndTimeMs);
        /// <summary>
        /// Invoked when the current downstream format changes.
        /// <param name="type">The type of the media.</param>
        /// <param name="format">The format.</param>
        /// <param name="trigger">One of the {@link IChunkSource#TRIGGER_*} constants.</param>
        /// <param name="mediaTimeMs">The media time at which the change occurred</param>
        /// </summary>
        [Register("onDownstreamFormatChanged", "(ILcom/google/android/exoplayer/chunk/Format;II)V", "GetOnDownstreamFormatChanged_ILcom_google_android_exoplayer_chunk_Format_IIHandler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnDownstreamFormatChanged(int type, Format format, int trigger, int mediaTimeMs);
        /// <summary>
        /// Invoked when a downstream load is started.
        /// <param name="type">The type of the media.</param>
        /// <param name="trigger">One of the {@link IChunkSource#TRIGGER_*} constants.</param>
        /// <param name="length">The length of the data being loaded in bytes.</param>
        /// </summary>
        [Register("onLoadStarted", "(IJIILcom/google/android/exoplayer/chunk/Format;II)V", "GetOnLoadStarted_IJIILcom_google_android_exoplayer_chunk_Format_IIHandler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnLoadStarted(int type, long length, int trigger, int compressionFormat, Format format, int mediaStartTimeMs, int mediaEndTimeMs);
        /// <summary>
        /// Invoked when a downstream load is completed.
        /// <param name="type">The type of the media.</param>
        /// <param name="length">The number of bytes that were loaded.</param>
        /// <param name="trigger">One of the {@link IChunkSource#TRIGGER_*} constants.</param>
        /// <param name="compressionFormat">A {@link MimeTypes} constant defining the compression format of the loaded data.</param>
        /// <param name="format">The format.</param>
        /// <param name="mediaStartTimeMs">The media time of the start of the data.</param>
        /// <param name="mediaEndTimeMs">The media time of the end of the data.</param>
        /// <param name="elapsedSinceStartMs">The time since the start of the first load.</param>
        /// <param name="elapsedSinceLastFeedMs">The time since the last load was completed.</param>
        /// </summary>
        [Register("onLoadCompleted", "(IJIILcom/google/android/exoplayer/chunk/Format;IIJJ)V", "GetOnLoadCompleted_IJIILcom_google_android_exoplayer_chunk_Format_IIJJHandler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnLoadCompleted(int type, long length, int trigger, int compressionFormat, Format format, int mediaStartTimeMs, int mediaEndTimeMs, long elapsedSinceStartMs, long elapsedSinceLastFeedMs);
        /// <summary>
        /// Invoked when a downstream load is cancelled.
        /// <param name="type">The type of the media.</param>
        /// <param name="bytesLoaded">The number of bytes that were loaded.</param>
        /// </summary>
        [Register("onLoadCanceled", "(IJ)V", "GetOnLoadCanceled_IJHandler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnLoadCanceled(int type, long bytesLoaded);
        /// <summary>
        /// Invoked when a downstream load encounters an error.
        /// <param name="type">The type of the media.</param>
        /// <param name="e">The error.</param>
        /// </summary>
        [Register("onLoadError", "(ILjava/io/IOException;)V", "GetOnLoadError_ILjava_io_IOException_Handler:Xamarin.Exoplayer.Chunk.IBaseChunkSampleSourceEventListenerInvoker, XamarinExoPlayer")]
        void OnLoadError(int type, IOException e);
    }
}
