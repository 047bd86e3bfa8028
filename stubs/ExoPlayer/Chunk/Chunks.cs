// Stand-in for the ExoPlayer 1.x library (com.google.android.exoplayer.chunk), the video renderer
// that can't be had here: the chunk types that the binding and the SDK name (Format, MediaChunk,
// ChunkOperationHolder, FormatEvaluator.Evaluation, ChunkExtractorWrapper, MultiTrackChunkSource).
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Chunk
{
	// The format of a chunk's media, handed to the chunk listeners.
	public sealed class Format : Java.Lang.Object
	{
	}

	public abstract class MediaChunk : Chunk
	{
		protected MediaChunk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public sealed class ChunkOperationHolder : Java.Lang.Object
	{
	}

	public sealed class FormatEvaluatorEvaluation : Java.Lang.Object
	{
	}

	public sealed class ChunkExtractorWrapper : Java.Lang.Object
	{
	}

	// One chunk source made of several selectable tracks.
	public sealed class MultiTrackChunkSource : Java.Lang.Object
	{
		readonly IChunkSource[] allSources;

		public MultiTrackChunkSource (params IChunkSource[] sources)
		{
			allSources = sources;
		}

		public int TrackCount {
			get { return allSources.Length; }
		}
	}
}
