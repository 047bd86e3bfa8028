/*
 * Wraps a Java transport-stream extractor class and its nested payload-reader classes so C# code
 * can drive them through JNI. Each wrapper type looks up its Java class and method IDs on first
 * use, caches them in static fields, and forwards every call to the Java object held in Handle.
 * The nested reader types also expose static delegate handlers, named in their Register
 * attributes, through which Java can call Consume and Seek back into managed overrides. Sniff,
 * Read, Init and Seek on TsExtractor pass straight through to Java, and InterfaceConsts mirrors
 * three Java int fields.
 */
using System;
using Android.Runtime;
using Java.Util;
using Android.Util;
using Java.Lang;
using Java.IO;
using Java.Nio;
using Xamarin.Exoplayer.Extractor;
using Xamarin.Exoplayer.Extractor.Ts;
using Xamarin.Exoplayer.Audio;
using Xamarin.Exoplayer.Util;

namespace Xamarin.Exoplayer.Extractor.Ts
{
    [global::Android.Runtime.Register("com/google/android/exoplayer/extractor/ts/TsExtractor", DoNotGenerateAcw=true)]
    public sealed partial class TsExtractor : global::Java.Lang.Object, global::Xamarin.Exoplayer.Extractor.IExtractor
    {
        #region static constructor
        /// <summary>
        /// Holds the JNI class reference once FindClass has resolved it; it stays zero until
        /// class_ref is first read, and class_ref passes it by ref so FindClass can fill it in.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every method-ID lookup in TsExtractor goes through this property, so after the first
        /// call FindClass returns the cached reference from java_class_handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/TsExtractor", ref java_class_handle);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The base call passes IntPtr.Zero, so the managed peer starts with no Java object and the
        /// body below creates and binds one.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public TsExtractor()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object is already bound to this peer, so creating
            // another here would replace that binding.
            if (Handle != IntPtr.Zero)
                return;
            
            try {
                
                if (GetType () != typeof (TsExtractor)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // The no-argument constructor ID is resolved once and reused by later instances
                // through the static id_ctor.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // StartCreateInstance allocates the Java object, and TransferLocalRef hands the
                // returned local reference to this peer, so nothing else must delete it.
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor), 
                    JniHandleOwnership.TransferLocalRef);
                // The Java constructor runs only here, after SetHandle, so Handle is already bound
                // if Java calls back into this peer while it is being built.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        #endregion
        /// <summary>
        /// Tells the runtime which Java class this wrapper binds; it is compared with ThresholdType
        /// to choose virtual or nonvirtual calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type that ThresholdClass belongs to; the nested reader types override both
        /// properties with their own.
        /// </summary>
        protected override Type ThresholdType {
            get { return typeof (TsExtractor); }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists; transfer decides whether
        /// this peer takes ownership of javaReference.
        /// </summary>
        internal TsExtractor (IntPtr javaReference, JniHandleOwnership transfer) 
            : base (javaReference, transfer)
        {
        }
        #region methods

        /// <summary>
        /// Cached ID of the no-argument Java constructor; zero until the default constructor first
        /// runs.
        /// </summary>
        static IntPtr id_ctor;

        static IntPtr id_ctor_JLcom_google_android_exoplayer_audio_AudioCapabilities_Z;
        static IntPtr id_ctor_JLcom_google_android_exoplayer_audio_AudioCapabilities_;
        static IntPtr id_ctor_J;


        /// <summary>
        /// Cached ID of Java init, filled by the first call to Init.
        /// </summary>
        static IntPtr id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_;

        /// <summary>
        /// Cached ID of Java read, filled by the first call to Read.
        /// </summary>
        static IntPtr id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_;

		/// <summary>
		/// Cached ID of Java seek, looked up on the first Seek call and reused afterwards.
		/// </summary>
		static IntPtr id_seek;
		[Register("seek", "()V", "")]
		public void Seek()
		{
			// The lookup is lazy, so class_ref resolves the Java class here if no earlier call has
			// done so.
			if (id_seek == IntPtr.Zero)
				id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
			try {
				// A plain virtual call, so Java runs whichever seek the object's runtime class
				// defines; there are no arguments and nothing comes back.
				JNIEnv.CallVoidMethod (Handle, id_seek);
			} finally {
			}
		}
        /// <summary>
        /// Cached ID of Java sniff, filled by the first call to Sniff.
        /// </summary>
        static IntPtr id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_;

        #endregion
        /// <summary>
        /// Values of the Java fields named in the Register attributes: continue is 0, end of input
        /// is -1 and seek is 1. Being const, they are copied into calling assemblies at compile
        /// time, so a change here only reaches callers once they are rebuilt.
        /// </summary>
        public static class InterfaceConsts {
            [Register("RESULT_CONTINUE")]
            public const int ResultContinue = 0;
            [Register("RESULT_END_OF_INPUT")]
            public const int ResultEndOfInput = -1;
            [Register("RESULT_SEEK")]
            public const int ResultSeek = 1;
        }
    #region partial classes

        [global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/TsExtractor$PatReader", DoNotGenerateAcw=true)]
        public partial class PatReader : global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader {
            /// <summary>
            /// The new modifier hides TsPayloadReader's field, so PatReader caches its own Java
            /// class instead of sharing the base reader's.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// Resolves the nested Java class PatReader and caches it in the field above; method
            /// IDs of PatReader are looked up against this class.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/TsExtractor$PatReader", ref java_class_handle);
                }
            }

            /// <summary>
            /// Protected, so the runtime or subclasses create instances from an existing Java
            /// reference rather than callers building them directly.
            /// </summary>
            protected PatReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Together with ThresholdType, lets Seek and Consume tell whether a managed subclass
            /// sits above PatReader.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (PatReader); }
            }

            static IntPtr id_ctor_Lcom_google_android_exoplayer_extractor_ts_TsExtractor_;
            /// <summary>
            /// Cached ID of Java consume on PatReader, filled on the first Consume call.
            /// </summary>
            static IntPtr id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;

            /// <summary>
            /// Created once and held in a static field, so the delegate handed to the native side
            /// stays reachable and is not collected.
            /// </summary>
            static Delegate cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            /// <summary>
            /// Named in the Register attribute of Consume, so the runtime calls it when it wires
            /// Java consume to a managed override; later calls reuse the delegate.
            /// </summary>
            static Delegate GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler ()
            {
                if (cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == null)
                    cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_);
                return cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            }

            /// <summary>
            /// Java enters here; the peers for this object and the two reference arguments are
            /// found with DoNotTransfer because Java still owns those references, and the bool
            /// arrives already converted.
            /// </summary>
            static void n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PatReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PatReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Util.ParsableByteArray p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.ParsableByteArray> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.IExtractorOutput> (native_p2, JniHandleOwnership.DoNotTransfer);
                // A virtual managed call, so an override in a managed subclass of PatReader
                // receives the data.
                __this.Consume (p0, p1, p2);
            }

            /// <summary>
            /// Cached ID of Java seek on PatReader, used only on the virtual branch below.
            /// </summary>
            static IntPtr id_seek;
            /// <summary>
            /// GetSeekHandler, named here, is what lets Java seek reach a managed override of this
            /// method.
            /// </summary>
            [Register ("seek", "()V", "GetSeekHandler")]
            public override unsafe void Seek ()
            {
                // Resolved against PatReader's own Java class, not the base reader class.
                if (id_seek == IntPtr.Zero)
                    id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
                try {
                    // With no managed subclass, a virtual Java call is made. For a subclass, a
                    // nonvirtual call runs PatReader's Java seek; a virtual call would reach the
                    // subclass's Java override, which routes back into managed Seek and calls
                    // itself again.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_seek);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "seek", "()V"));
                } finally {
                }
            }

            /// <summary>
            /// Kept static for the same reason as cb_consume: the native side holds a pointer to
            /// this delegate.
            /// </summary>
            static Delegate cb_seek;
            /// <summary>
            /// Creates the seek callback delegate on first request and returns the same one
            /// afterwards.
            /// </summary>
            static Delegate GetSeekHandler ()
            {
                if (cb_seek == null)
                    cb_seek = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Seek);
                return cb_seek;
            }

            /// <summary>
            /// Java calls this when seek is invoked on a Java object whose managed peer overrides
            /// Seek.
            /// </summary>
            static void n_Seek (IntPtr jnienv, IntPtr native__this)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PatReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PatReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Virtual dispatch, so the most derived managed Seek runs.
                __this.Seek ();
            }

            /// <summary>
            /// The third Register argument names the handler getter that links Java consume back to
            /// this method.
            /// </summary>
            [Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler")]
            public override unsafe void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, bool p1, global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2)
            {
            	// Looked up against PatReader's Java class on first use and cached in the static
            	// field.
            	if (id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
            		id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
            	try {
            		// Chooses virtual or nonvirtual dispatch by the same rule as Seek; the three
            		// arguments are wrapped in JValue in the order of the Java signature, byte
            		// array, bool and output.
            		if (GetType () == ThresholdType)
            			JNIEnv.CallVoidMethod (Handle, id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0), new JValue (p1), new JValue (p2));
            		else
            			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
            	} finally {
            	}
            }
        }

        [global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/TsExtractor$PesReader", DoNotGenerateAcw=true)]
        public partial class PesReader : global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader {
            /// <summary>
            /// Hides the base reader's field so PesReader keeps its own cached Java class
            /// reference.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// Resolves the nested Java class PesReader; all of this type's method IDs are looked
            /// up against it.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/TsExtractor$PesReader", ref java_class_handle);
                }
            }

            /// <summary>
            /// Wraps an existing Java PesReader; transfer controls ownership of javaReference.
            /// </summary>
            protected PesReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Paired with ThresholdType so PesReader's Seek and Consume can spot a managed
            /// subclass.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (PesReader); }
            }

            static IntPtr id_ctor_Lcom_google_android_exoplayer_extractor_ts_TsExtractor_Lcom_google_android_exoplayer_extractor_ts_ElementaryStreamReader_;
            /// <summary>
            /// Cached ID of Java consume on PesReader, separate from PatReader's because IDs are
            /// looked up per class.
            /// </summary>
            static IntPtr id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;

            /// <summary>
            /// Static so the delegate passed to the native side stays alive for as long as the type
            /// is loaded.
            /// </summary>
            static Delegate cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            /// <summary>
            /// Same lazy pattern as in PatReader: build the delegate once, return it afterwards.
            /// </summary>
            static Delegate GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler ()
            {
                if (cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == null)
                    cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_);
                return cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            }

            /// <summary>
            /// Java entry point for consume on PesReader; the argument peers are found without
            /// taking ownership of the JNI references.
            /// </summary>
            static void n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PesReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PesReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Util.ParsableByteArray p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.ParsableByteArray> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.IExtractorOutput> (native_p2, JniHandleOwnership.DoNotTransfer);
                // Dispatches to the most derived managed Consume.
                __this.Consume (p0, p1, p2);
            }

            /// <summary>
            /// Cached seek ID for PesReader's Java class.
            /// </summary>
            static IntPtr id_seek;
            [Register ("seek", "()V", "GetSeekHandler")]
            public override unsafe void Seek ()
            {
                // Lazy lookup; the first Seek call pays for resolving the class and method.
                if (id_seek == IntPtr.Zero)
                    id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
                try {
                    // Nonvirtual when a managed subclass exists, so PesReader's Java seek runs
                    // without looping back through the subclass override.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_seek);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "seek", "()V"));
                } finally {
                }
            }

            /// <summary>
            /// Held statically so the native side's pointer to it stays valid.
            /// </summary>
            static Delegate cb_seek;
            /// <summary>
            /// Returns the cached seek callback, creating it on the first request.
            /// </summary>
            static Delegate GetSeekHandler ()
            {
                if (cb_seek == null)
                    cb_seek = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Seek);
                return cb_seek;
            }

            /// <summary>
            /// Called from Java; resolves the PesReader peer and forwards to the managed Seek.
            /// </summary>
            static void n_Seek (IntPtr jnienv, IntPtr native__this)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PesReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PesReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Seek ();
            }

            /// <summary>
            /// The named handler getter is how a managed override of Consume becomes reachable from
            /// Java.
            /// </summary>
            [Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler")]
            public override unsafe void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, bool p1, global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2)
            {
            	// First call resolves the consume ID against PesReader's class; later calls reuse
            	// it.
            	if (id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
            		id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
            	try {
            		// Same dispatch rule as Seek, with arguments passed in Java signature order.
            		if (GetType () == ThresholdType)
            			JNIEnv.CallVoidMethod (Handle, id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0), new JValue (p1), new JValue (p2));
            		else
            			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
            	} finally {
            	}
            }
        }

        [global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/TsExtractor$PmtReader", DoNotGenerateAcw=true)]
        public partial class PmtReader : global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader {
            /// <summary>
            /// Hides the inherited field so PmtReader caches its own Java class reference.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// Resolves the nested Java class PmtReader for this type's method lookups.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/TsExtractor$PmtReader", ref java_class_handle);
                }
            }

            /// <summary>
            /// Wraps an existing Java PmtReader object; no public way to create one from C# appears
            /// here.
            /// </summary>
            protected PmtReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Used with ThresholdType to decide between virtual and nonvirtual Java calls.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (PmtReader); }
            }

            static IntPtr id_ctor_Lcom_google_android_exoplayer_extractor_ts_TsExtractor_;
            /// <summary>
            /// Cached ID of Java consume on PmtReader.
            /// </summary>
            static IntPtr id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;

            /// <summary>
            /// Static, so the delegate handed to native code is not garbage collected.
            /// </summary>
            static Delegate cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            /// <summary>
            /// Creates the consume callback delegate once and returns it on every later request.
            /// </summary>
            static Delegate GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler ()
            {
                if (cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == null)
                    cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_);
                return cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            }

            /// <summary>
            /// Java calls this for consume on a PmtReader whose managed peer overrides Consume;
            /// references are looked up without ownership.
            /// </summary>
            static void n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PmtReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PmtReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Util.ParsableByteArray p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.ParsableByteArray> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.IExtractorOutput> (native_p2, JniHandleOwnership.DoNotTransfer);
                // Virtual managed call, reaching any subclass override.
                __this.Consume (p0, p1, p2);
            }

            /// <summary>
            /// Cached seek ID for PmtReader's Java class.
            /// </summary>
            static IntPtr id_seek;
            [Register ("seek", "()V", "GetSeekHandler")]
            public override unsafe void Seek ()
            {
                if (id_seek == IntPtr.Zero)
                    id_seek = JNIEnv.GetMethodID (class_ref, "seek", "()V");
                try {
                    // Nonvirtual for managed subclasses, which keeps a subclass's Java override
                    // from routing back into managed Seek and recursing.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_seek);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "seek", "()V"));
                } finally {
                }
            }

            /// <summary>
            /// Static so the delegate's native pointer stays valid.
            /// </summary>
            static Delegate cb_seek;
            static Delegate GetSeekHandler ()
            {
                if (cb_seek == null)
                    cb_seek = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Seek);
                return cb_seek;
            }

            /// <summary>
            /// Java entry point for seek on PmtReader; resolves the peer and calls the managed
            /// Seek.
            /// </summary>
            static void n_Seek (IntPtr jnienv, IntPtr native__this)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PmtReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.PmtReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Seek ();
            }

            /// <summary>
            /// Links Java consume to this method through the named handler getter.
            /// </summary>
            [Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler")]
            public override unsafe void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, bool p1, global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2)
            {
            	// Resolves and caches the consume ID against PmtReader's Java class.
            	if (id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
            		id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
            	try {
            		// Virtual call when no managed subclass exists; otherwise a nonvirtual call
            		// into PmtReader's Java consume.
            		if (GetType () == ThresholdType)
            			JNIEnv.CallVoidMethod (Handle, id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0), new JValue (p1), new JValue (p2));
            		else
            			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
            	} finally {
            	}
            }
        }

        [global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/TsExtractor$TsPayloadReader", DoNotGenerateAcw=true)]
        public abstract partial class TsPayloadReader : global::Java.Lang.Object {
            /// <summary>
            /// Hides Java.Lang.Object's field so the abstract reader caches its own Java class.
            /// </summary>
            internal new static IntPtr java_class_handle;
            /// <summary>
            /// Resolves the abstract Java reader class; TsPayloadReaderInvoker also looks up its
            /// method IDs against it.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/google/android/exoplayer/extractor/ts/TsExtractor$TsPayloadReader", ref java_class_handle);
                }
            }

            /// <summary>
            /// Only subclasses and the runtime can create instances, each wrapping an existing Java
            /// reference.
            /// </summary>
            protected TsPayloadReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Base ThresholdClass; each concrete reader above overrides it with its own class.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (TsPayloadReader); }
            }

            /// <summary>
            /// Managed subclasses must implement this; Java reaches their implementation through
            /// the handler getter named in the attribute.
            /// </summary>
            [Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler")]
            public abstract void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, bool p1, global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2);

            /// <summary>
            /// Static so the callback delegate given to native code stays reachable.
            /// </summary>
            static Delegate cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            /// <summary>
            /// Builds the consume callback on first request; later requests get the same delegate.
            /// </summary>
            static Delegate GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler ()
            {
                if (cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == null)
                    cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_);
                return cb_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;
            }

            /// <summary>
            /// Resolves the peer as TsPayloadReader, so it works for any managed subclass, and
            /// forwards the arguments unchanged.
            /// </summary>
            static void n_Consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Util.ParsableByteArray p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Util.ParsableByteArray> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2 = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.IExtractorOutput> (native_p2, JniHandleOwnership.DoNotTransfer);
                // Abstract on this type, so the call always lands in a subclass implementation.
                __this.Consume (p0, p1, p2);
            }

            /// <summary>
            /// Abstract; Java seek reaches a managed implementation through GetSeekHandler.
            /// </summary>
            [Register ("seek", "()V", "GetSeekHandler")]
            public abstract void Seek ();

            /// <summary>
            /// Held statically so the delegate outlives the call that created it.
            /// </summary>
            static Delegate cb_seek;
            static Delegate GetSeekHandler ()
            {
                if (cb_seek == null)
                    cb_seek = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Seek);
                return cb_seek;
            }

            /// <summary>
            /// Java entry point for seek on any TsPayloadReader peer.
            /// </summary>
            static void n_Seek (IntPtr jnienv, IntPtr native__this)
            {
                global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader __this = global::Java.Lang.Object.GetObject<global::Xamarin.Exoplayer.Extractor.Ts.TsExtractor.TsPayloadReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Seek ();
            }

        }

        [global::Android.Runtime.Register ("com/google/android/exoplayer/extractor/ts/TsExtractor$TsPayloadReader", DoNotGenerateAcw=true)]
        internal partial class TsPayloadReaderInvoker : TsPayloadReader {
            /// <summary>
            /// Concrete type the runtime can create when it must wrap a Java reader of the abstract
            /// class, since TsPayloadReader itself cannot be instantiated; it shares that Java
            /// class name.
            /// </summary>
            public TsPayloadReaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
            }

            /// <summary>
            /// Differs from TsPayloadReader's ThresholdType, while ThresholdClass stays the base
            /// reader's Java class.
            /// </summary>
            protected override Type ThresholdType {
                get { return typeof (TsPayloadReaderInvoker); }
            }

            /// <summary>
            /// Cached consume ID for calls made through this wrapper.
            /// </summary>
            static IntPtr id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_;

            static IntPtr id_seek;
            [Register ("seek", "()V", "GetSeekHandler")]
            public override unsafe void Seek ()
            {
                // Looked up on the abstract reader class, so Java dispatch picks the concrete
                // class's seek at call time.
                if (id_seek == IntPtr.Zero)
                    id_seek = JNIEnv.GetMethodID (TsPayloadReader.class_ref, "seek", "()V");
                try {
                    // Always virtual: there is no managed subclass to guard against, and the Java
                    // object's own seek must run.
                    JNIEnv.CallVoidMethod (Handle, id_seek);
                } finally {
                }
            }

            [Register ("consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetConsume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_Handler")]
            public override unsafe void Consume (global::Xamarin.Exoplayer.Util.ParsableByteArray p0, bool p1, global::Xamarin.Exoplayer.Extractor.IExtractorOutput p2)
            {
            	// class_ref here is the one inherited from TsPayloadReader, since this type
            	// declares none, so the lookup is against the abstract reader class.
            	if (id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
            		id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "consume", "(Lcom/google/android/exoplayer/util/ParsableByteArray;ZLcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
            	try {
            		// Virtual call, so the Java object's concrete consume handles the arguments.
            		JNIEnv.CallVoidMethod (Handle, id_consume_Lcom_google_android_exoplayer_util_ParsableByteArray_ZLcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0), new JValue (p1), new JValue (p2));
            	} finally {
            	}
            }
        }

    #endregion

        /// <summary>
        /// Forwards to Java sniff and returns its boolean unchanged; the input is wrapped in a
        /// JValue.
        /// </summary>
        [Register ("sniff", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;)Z", "")]
        public unsafe bool Sniff (global::Xamarin.Exoplayer.Extractor.IExtractorInput p0)
        {
        	// Resolved against TsExtractor's Java class on the first call only.
        	if (id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_ == IntPtr.Zero)
        		id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_ = JNIEnv.GetMethodID (class_ref, "sniff", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;)Z");
        	try {
        		// The finally block is empty, so any Java exception raised during the call
        		// propagates to the caller.
        		return JNIEnv.CallBooleanMethod (Handle, id_sniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_, new JValue (p0));
        	} finally {
        	}
        }

        /// <summary>
        /// Forwards to Java read with the input and position holder and returns the Java int
        /// unchanged; the Java fields mirrored in InterfaceConsts are also int.
        /// </summary>
        [Register ("read", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;Lcom/google/android/exoplayer/extractor/PositionHolder;)I", "")]
        public unsafe int Read (global::Xamarin.Exoplayer.Extractor.IExtractorInput p0, global::Xamarin.Exoplayer.Extractor.PositionHolder p1)
        {
        	// First call resolves the read ID; later calls reuse the cached value.
        	if (id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_ == IntPtr.Zero)
        		id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_ = JNIEnv.GetMethodID (class_ref, "read", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;Lcom/google/android/exoplayer/extractor/PositionHolder;)I");
        	try {
        		return JNIEnv.CallIntMethod (Handle, id_read_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_, new JValue (p0), new JValue (p1));
        	} finally {
        	}
        }

        /// <summary>
        /// Forwards the output to Java init; nothing comes back.
        /// </summary>
        [Register ("init", "(Lcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "")]
        public unsafe void Init (global::Xamarin.Exoplayer.Extractor.IExtractorOutput p0)
        {
        	// Lazy lookup of init, cached after the first call.
        	if (id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_ == IntPtr.Zero)
        		id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_ = JNIEnv.GetMethodID (class_ref, "init", "(Lcom/google/android/exoplayer/extractor/ExtractorOutput;)V");
        	try {
        		JNIEnv.CallVoidMethod (Handle, id_init_Lcom_google_android_exoplayer_extractor_ExtractorOutput_, new JValue (p0));
        	} finally {
        	}
        }
    }
}
