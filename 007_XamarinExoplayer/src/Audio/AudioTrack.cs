/*
 * Exposes the Java audio track class to managed code as a sealed wrapper whose members all forward
 * to Java through JNI. The Java class reference is resolved through class_ref and cached in
 * java_class_handle. Each method or field ID is looked up on first use and kept in a static field,
 * so later calls skip the lookup. Instance members act on Handle, which is filled either by the
 * public constructor creating a new Java object or by the internal constructor receiving an
 * existing one. No state is kept on the managed side beyond these handles and IDs.
 */
using Android.Runtime;
using System;

namespace Xamarin.Exoplayer.Audio {
	[Register ("com/google/android/exoplayer/audio/AudioTrack", DoNotGenerateAcw = true)]
	public sealed partial class AudioTrack : Java.Lang.Object {

		/// <summary>
		/// Mirrors the Java constant of the same name. A C# const is copied into calling assemblies
		/// at compile time, so this value must stay equal to the Java one or callers compare
		/// against a stale number.
		/// </summary>
		[Register ("CURRENT_POSITION_NOT_SET")]
		public const long CurrentPositionNotSet = long.MinValue;

		/// <summary>
		/// Like the other constants here, 2 and 1 are fixed copies of Java values and are never
		/// read from Java at run time.
		/// </summary>
		[Register ("RESULT_BUFFER_CONSUMED")]
		public const int ResultBufferConsumed = 2;

		[Register ("RESULT_POSITION_DISCONTINUITY")]
		public const int ResultPositionDiscontinuity = 1;

		[Register ("SESSION_ID_NOT_SET")]
		public const int SessionIdNotSet = 0;

		/// <summary>
		/// JNI field IDs for the two static Java booleans, each fetched on the first get or set of
		/// its property.
		/// </summary>
		static IntPtr enablePreV21AudioSessionWorkaround_jfieldId;
		static IntPtr failOnSpuriousAudioTimestamp_jfieldId;
		/// <summary>
		/// Global reference to the Java class, written by JNIEnv.FindClass through class_ref on
		/// first use and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// One cached JNI method ID per Java method, each filled by the member that first calls it.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_hasEnoughDataToBeginPlayback;
		static IntPtr id_hasPendingData;
		static IntPtr id_isInitialized;
		static IntPtr id_getCurrentPositionUs_Z;
		static IntPtr id_handleBuffer_Ljava_nio_ByteBuffer_IIJ;
		static IntPtr id_handleDiscontinuity;
		static IntPtr id_initialize;
		static IntPtr id_initialize_I;
		static IntPtr id_pause;
		static IntPtr id_play;
		static IntPtr id_reconfigure_Landroid_media_MediaFormat_;
		static IntPtr id_reconfigure_Landroid_media_MediaFormat_I;
		static IntPtr id_release;
		static IntPtr id_reset;
		static IntPtr id_setVolume_F;

		/// <summary>
		/// Used when a Java object already exists; transfer says whether the wrapper takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		internal AudioTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		[Register (".ctor", "()V", "")]
		public AudioTrack () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A nonzero Handle means a Java instance is already attached to this wrapper, so no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (AudioTrack)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// The new object's local reference goes to SetHandle with TransferLocalRef, so the
			// wrapper takes ownership of it. FinishCreateInstance then runs the Java no-argument
			// constructor on that object.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Java static field, so a set changes the flag for every Java AudioTrack in the process.
		/// "Z" is the JNI signature for boolean, and each get reads the current Java value because
		/// nothing is cached here.
		/// </summary>
		[Register ("enablePreV21AudioSessionWorkaround")]
		public static bool EnablePreV21AudioSessionWorkaround {
			get {
				if (enablePreV21AudioSessionWorkaround_jfieldId == IntPtr.Zero)
					enablePreV21AudioSessionWorkaround_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "enablePreV21AudioSessionWorkaround", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, enablePreV21AudioSessionWorkaround_jfieldId);
			}
			set {
				if (enablePreV21AudioSessionWorkaround_jfieldId == IntPtr.Zero)
					enablePreV21AudioSessionWorkaround_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "enablePreV21AudioSessionWorkaround", "Z");
				JNIEnv.SetStaticField (class_ref, enablePreV21AudioSessionWorkaround_jfieldId, value);
			}
		}

		/// <summary>
		/// Same pattern as the flag above; get and set share one lazily fetched field ID.
		/// </summary>
		[Register ("failOnSpuriousAudioTimestamp")]
		public static bool FailOnSpuriousAudioTimestamp {
			get {
				if (failOnSpuriousAudioTimestamp_jfieldId == IntPtr.Zero)
					failOnSpuriousAudioTimestamp_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "failOnSpuriousAudioTimestamp", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, failOnSpuriousAudioTimestamp_jfieldId);
			}
			set {
				if (failOnSpuriousAudioTimestamp_jfieldId == IntPtr.Zero)
					failOnSpuriousAudioTimestamp_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "failOnSpuriousAudioTimestamp", "Z");
				JNIEnv.SetStaticField (class_ref, failOnSpuriousAudioTimestamp_jfieldId, value);
			}
		}

		/// <summary>
		/// FindClass stores the class reference in java_class_handle on the first call and returns
		/// the stored handle on later calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/exoplayer/audio/AudioTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override Type ThresholdType {
			get {
				return typeof (AudioTrack);
			}
		}

		/// <summary>
		/// The class is sealed, so getters and methods call Java virtually with no ThresholdType
		/// check, unlike the overridable members of AudioTrackUtil.
		/// </summary>
		public bool HasEnoughDataToBeginPlayback {
			[Register ("hasEnoughDataToBeginPlayback", "()Z", "GetHasEnoughDataToBeginPlaybackHandler")]
			get {
				// Two threads may both fetch the ID at once, but JNI gives the same ID for a
				// loaded class, so both store the same value.
				if (id_hasEnoughDataToBeginPlayback == IntPtr.Zero)
					id_hasEnoughDataToBeginPlayback = JNIEnv.GetMethodID (class_ref, "hasEnoughDataToBeginPlayback", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_hasEnoughDataToBeginPlayback);
			}
		}

		public bool HasPendingData {
			[Register ("hasPendingData", "()Z", "GetHasPendingDataHandler")]
			get {
				if (id_hasPendingData == IntPtr.Zero)
					id_hasPendingData = JNIEnv.GetMethodID (class_ref, "hasPendingData", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_hasPendingData);
			}
		}

		public bool IsInitialized {
			[Register ("isInitialized", "()Z", "GetIsInitializedHandler")]
			get {
				if (id_isInitialized == IntPtr.Zero)
					id_isInitialized = JNIEnv.GetMethodID (class_ref, "isInitialized", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isInitialized);
			}
		}

		[Register ("handleDiscontinuity", "()V", "")]
		public void HandleDiscontinuity () {
			if (id_handleDiscontinuity == IntPtr.Zero)
				id_handleDiscontinuity = JNIEnv.GetMethodID (class_ref, "handleDiscontinuity", "()V");
			JNIEnv.CallVoidMethod (Handle, id_handleDiscontinuity);
		}

		/// <summary>
		/// Returns the int produced by the Java initialize() unchanged; the managed side does no
		/// checking.
		/// </summary>
		[Register ("initialize", "()I", "")]
		public int Initialize () {
			if (id_initialize == IntPtr.Zero)
				id_initialize = JNIEnv.GetMethodID (class_ref, "initialize", "()I");
			return JNIEnv.CallIntMethod (Handle, id_initialize);
		}

		/// <summary>
		/// Pause, Play, Release and Reset each forward a no-argument void call on Handle. No state
		/// is tracked here, so nothing on the managed side checks the order of these calls.
		/// </summary>
		[Register ("pause", "()V", "")]
		public void Pause () {
			if (id_pause == IntPtr.Zero)
				id_pause = JNIEnv.GetMethodID (class_ref, "pause", "()V");
			JNIEnv.CallVoidMethod (Handle, id_pause);
		}

		[Register ("play", "()V", "")]
		public void Play () {
			if (id_play == IntPtr.Zero)
				id_play = JNIEnv.GetMethodID (class_ref, "play", "()V");
			JNIEnv.CallVoidMethod (Handle, id_play);
		}

		[Register ("release", "()V", "")]
		public void Release () {
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			JNIEnv.CallVoidMethod (Handle, id_release);
		}

		[Register ("reset", "()V", "")]
		public void Reset () {
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			JNIEnv.CallVoidMethod (Handle, id_reset);
		}

	}
}
