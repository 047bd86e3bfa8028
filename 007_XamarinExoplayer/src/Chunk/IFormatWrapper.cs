using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk
{
    /// <summary>
    /// Wraps a <see cref="Format"/>, allowing it to be stripped prior to MediaCodec configuration.
    /// <see cref="http://google.github.io/ExoPlayer/doc/reference/com/google/android/exoplayer/chunk/FormatWrapper.html"/> 
    /// </summary>
    [Register("com/google/android/exoplayer/chunk/FormatWrapper", "", "Xamarin.Exoplayer.Chunk.IFormatWrapperInvoker")]
    public interface IFormatWrapper :
        Android.Runtime.IJavaObject,
        IDisposable
    {

        /// <summary>
        /// Gets the wrapped format.
        /// @return The wrapped {@link Format}.
        /// </summary>
        Format Format { [Register("getFormat", "()Lcom/google/android/exoplayer/chunk/Format;", "GetGetFormatHandler:Xamarin.Exoplayer.Chunk.IFormatWrapperInvoker, XamarinExoPlayer")] get; }
    }
}
