using System;
using Android.Runtime;
using Xamarin.Exoplayer.Dash.Mpd;

namespace Xamarin.Exoplayer.Dash
{
    /// <summary>
    /// An index of segments for a representation.
    /// http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/dash/DashSegmentIndex.html 
    /// </summary>
    [Register("com/google/android/exoplayer/dash/DashSegmentIndex", "", "Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker")]
    public interface IDashSegmentIndex :
        Android.Runtime.IJavaObject,
        IDisposable
    {

        /// <summary>
        /// Gets the first segment number.
        /// @return The first segment number.
        /// </summary>
        int FirstSegmentNum { [Register("getFirstSegmentNum", "()I", "GetGetFirstSegmentNumHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")] get;}

        /// <summary>
        /// Gets a value indicating whether is explicit.
        /// @return True if this index is explicit.False otherwise.
        /// </summary>
        bool IsExplicit { [Register("isExplicit", "()Z", "GetIsExplicitHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")] get; }

        /// <summary>
        /// Gets the last segment number.
        /// @return The last segment number.
        /// </summary>
        int LastSegmentNum { [Register("getLastSegmentNum", "()I", "GetGetLastSegmentNumHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")] get; }

        /// <summary>
        /// Gets the duration of the segment with the specified number in microseconds.
        /// <param name="segmentNum">The segment number.</param>
        /// @return The segment duration in microseconds.
        /// </summary>
        [Register("getDurationUs", "(I)J", "GetGetDurationUs_IHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")]
        long GetDurationUs(int segmentNum);

        /// <summary>
        /// Returns the index of the segment that contains the specified time.
        /// <para/>
        /// Use <see cref="FirstSegmentNum"/> and <see cref="LastSegmentNum"/> to retrieve the range of available
        /// segments after the return value has been calculated.
        /// <param name="timeUs">The time in microseconds.</param>
        /// @return The index of the segment that contains the specified time.
        /// </summary>
        [Register("getSegmentNum", "(J)I", "GetGetSegmentNum_JHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")]
        int GetSegmentNum(long timeUs);

        /// <summary>
        /// Gets the <see cref="RangedUri"/> defining the location of the segment with the specified number.
        /// <param name="segmentNum">The segment number.</param>
        /// @return The location of the segment.
        /// </summary>
        [Register("getSegmentUrl", "(I)Lcom/google/android/exoplayer/dash/mpd/RangedUri;", "GetGetSegmentUrl_IHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")]
        RangedUri GetSegmentUrl(int segmentNum);

        /// <summary>
        /// Gets the start time of the segment with the specified number.
        /// <param name="segmentNum">The segment number.</param>
        /// @return The start time of the segment in microseconds.
        /// </summary>
        [Register("getTimeUs", "(I)J", "GetGetTimeUs_IHandler:Xamarin.Exoplayer.Dash.IDashSegmentIndexInvoker, XamarinExoPlayer")]
        long GetTimeUs(int segmentNum);
    }
}
