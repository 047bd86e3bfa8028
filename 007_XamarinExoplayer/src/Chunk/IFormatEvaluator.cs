using System;
using System.Collections.Generic;
using Android.Runtime;
using Xamarin.Exoplayer.Upstream;

namespace  Xamarin.Exoplayer.Chunk
{
    /// <summary>
    /// Selects from a range of available formats.
    /// <see cref="http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/chunk/FormatEvaluator.html"/> 
    /// </summary>
    [Register("com/google/android/exoplayer/chunk/FormatEvaluator", "", "Xamarin.Exoplayer.Chunk.IFormatEvaluatorInvoker")]
    public interface IFormatEvaluator :
        Android.Runtime.IJavaObject,
        System.IDisposable
    {
        /// <summary>
        /// Called to notify the evaluator that it should disable the proper chunk. 
        /// </summary>
        [Register("disable", "()V", "GetDisableHandler:Xamarin.Exoplayer.Chunk.IFormatEvaluatorInvoker, XamarinExoPlayer")]
        void Disable();
        /// <summary>
        /// Called to notify the evaluator that it should enable the proper chunk. 
        /// </summary>
        [Register("enable", "()V", "GetEnableHandler:Xamarin.Exoplayer.Chunk.IFormatEvaluatorInvoker, XamarinExoPlayer")]
        void Enable();

        /// <summary>
        /// Evaluates which {@link Format} is to be used to load the next chunk.
        /// <param name="queue">The queue of currently buffered {@link MediaChunk}s.</param>
        /// <param name="playbackPositionUs">The current playback position in microseconds.</param>
        /// <param name="formats">The formats from which to select.</param>
        /// <param name="evaluation">Updated with the selected {@link Format}.</param>
        /// </summary>
        [Register("evaluate", "(Ljava/util/List;J[Lcom/google/android/exoplayer/chunk/Format;Lcom/google/android/exoplayer/chunk/FormatEvaluator$Evaluation;)V", "GetEvaluate_Ljava_util_List_JarrayLcom_google_android_exoplayer_chunk_Format_Lcom_google_android_exoplayer_chunk_FormatEvaluator_Evaluation_Handler:Xamarin.Exoplayer.Chunk.IFormatEvaluatorInvoker, XamarinExoPlayer")]
        void Evaluate(IList<MediaChunk> queue, long playbackPositionUs, Format[] formats, FormatEvaluatorEvaluation evaluation);
    }
}
