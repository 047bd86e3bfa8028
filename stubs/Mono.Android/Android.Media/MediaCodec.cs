// Stands in for Mono.Android's Android.Media codec types (android.media.MediaCodec with BufferInfo,
// CryptoInfo and CryptoException; MediaCodecInfo.CodecCapabilities; MediaCrypto; MediaDrm's
// KeyRequest and ProvisionRequest), named in binding signatures. There is no codec here.
using System;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaCodec", DoNotGenerateAcw = true)]
	public sealed class MediaCodec : Java.Lang.Object
	{
		internal MediaCodec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// These nested types have only an internal handle constructor, so code outside this
		/// assembly cannot create them. Mono.Android gives BufferInfo and CryptoInfo public
		/// parameterless constructors, and BufferInfo also has Offset, Size, PresentationTimeUs and
		/// Flags.
		/// </summary>
		[Register ("android/media/MediaCodec$BufferInfo", DoNotGenerateAcw = true)]
		public sealed class BufferInfo : Java.Lang.Object
		{
			internal BufferInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("android/media/MediaCodec$CryptoInfo", DoNotGenerateAcw = true)]
		public sealed class CryptoInfo : Java.Lang.Object
		{
			internal CryptoInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("android/media/MediaCodec$CryptoException", DoNotGenerateAcw = true)]
		public sealed class CryptoException : Java.Lang.RuntimeException
		{
			internal CryptoException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}

	[Register ("android/media/MediaCodecInfo", DoNotGenerateAcw = true)]
	public sealed class MediaCodecInfo : Java.Lang.Object
	{
		internal MediaCodecInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/media/MediaCodecInfo$CodecCapabilities", DoNotGenerateAcw = true)]
		public sealed class CodecCapabilities : Java.Lang.Object
		{
			internal CodecCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}

	/// <summary>
	/// Mono.Android's public MediaCrypto(UUID, byte[]) constructor is absent; only the internal
	/// handle one remains.
	/// </summary>
	[Register ("android/media/MediaCrypto", DoNotGenerateAcw = true)]
	public sealed class MediaCrypto : Java.Lang.Object
	{
		internal MediaCrypto (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/media/MediaDrm", DoNotGenerateAcw = true)]
	public sealed class MediaDrm : Java.Lang.Object
	{
		internal MediaDrm (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/media/MediaDrm$KeyRequest", DoNotGenerateAcw = true)]
		public sealed class KeyRequest : Java.Lang.Object
		{
			internal KeyRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("android/media/MediaDrm$ProvisionRequest", DoNotGenerateAcw = true)]
		public sealed class ProvisionRequest : Java.Lang.Object
		{
			internal ProvisionRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}
}
