/*
 * Maps Java class names in the ExoPlayer packages to managed .NET types, so the Java interop layer
 * can find the right wrapper class for a Java object. RegisterPackages gives TypeManager a list of
 * Java package paths and, beside it, one lookup delegate per package. When TypeManager calls one
 * of those delegates with a Java class name, the delegate builds its package's string table on
 * first use, caches it in a static field, and passes table and name to the shared Lookup helper.
 * Lookup asks TypeManager for the matching managed type name and turns it into a Type with
 * Type.GetType. Each table entry is a "javaName:managedName" pair, and any name that cannot be
 * matched or resolved gives null.
 */
using System;

namespace Java.Interop {

	/// <summary>
	/// Has only static members: one cached table per package plus the converter methods that fill
	/// and read them, so it is never instantiated in this code.
	/// </summary>
	internal class __TypeRegistrations {
		/// <summary>
		/// Each table field starts null and is filled by its own lookup method the first time that
		/// method runs. Every later call reuses the same array. A package whose classes are never
		/// looked up never has its table built.
		/// </summary>
		static string[] package_com_google_android_exoplayer_mappings;
		/// <summary>
		/// Subpackages get their own field and table. The root exoplayer table above holds only
		/// classes that sit directly in that package, not in audio, chunk or the other child
		/// packages.
		/// </summary>
		static string[] package_com_google_android_exoplayer_audio_mappings;
		static string[] package_com_google_android_exoplayer_chunk_mappings;
		static string[] package_com_google_android_exoplayer_dash_mappings;
		/// <summary>
		/// The dash/mpd table is separate from the dash table even though one package path is
		/// nested in the other. A class under dash/mpd is resolved only through its own converter.
		/// </summary>
		static string[] package_com_google_android_exoplayer_dash_mpd_mappings;
		static string[] package_com_google_android_exoplayer_drm_mappings;
		static string[] package_com_google_android_exoplayer_extractor_mappings;
		static string[] package_com_google_android_exoplayer_extractor_mp3_mappings;
		static string[] package_com_google_android_exoplayer_extractor_mp4_mappings;
		static string[] package_com_google_android_exoplayer_extractor_ts_mappings;
		static string[] package_com_google_android_exoplayer_extractor_webm_mappings;
		static string[] package_com_google_android_exoplayer_hls_mappings;
		static string[] package_com_google_android_exoplayer_metadata_mappings;
		static string[] package_com_google_android_exoplayer_smoothstreaming_mappings;
		static string[] package_com_google_android_exoplayer_text_mappings;
		static string[] package_com_google_android_exoplayer_text_eia608_mappings;
		static string[] package_com_google_android_exoplayer_text_ttml_mappings;
		static string[] package_com_google_android_exoplayer_text_webvtt_mappings;
		static string[] package_com_google_android_exoplayer_upstream_mappings;
		static string[] package_com_google_android_exoplayer_upstream_cache_mappings;
		/// <summary>
		/// Last of the 21 cached tables, one for each package path passed to TypeManager in
		/// RegisterPackages.
		/// </summary>
		static string[] package_com_google_android_exoplayer_util_mappings;

		/// <summary>
		/// Only registers the package names and their delegates. No table is built here: each array
		/// is created later, the first time its converter is called. Lookups for these packages can
		/// reach the converters only after this method has run.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are parallel. The converter at each position serves the package path
			// at the same position. For example, position 5 counting from zero is
			// "com/google/android/exoplayer/drm", and its delegate is
			// lookup_com_google_android_exoplayer_drm_package. Adding or removing a package means
			// changing both arrays at the same index, or names would be sent to the wrong table.
			// Paths use slashes, not dots, to match the Java names stored in the tables.
			TypeManager.RegisterPackages (
					new string[]{
							"com/google/android/exoplayer",
							"com/google/android/exoplayer/audio",
							"com/google/android/exoplayer/chunk",
							"com/google/android/exoplayer/dash",
							"com/google/android/exoplayer/dash/mpd",
							"com/google/android/exoplayer/drm",
							"com/google/android/exoplayer/extractor",
							"com/google/android/exoplayer/extractor/mp3",
							"com/google/android/exoplayer/extractor/mp4",
							"com/google/android/exoplayer/extractor/ts",
							"com/google/android/exoplayer/extractor/webm",
							"com/google/android/exoplayer/hls",
							"com/google/android/exoplayer/metadata",
							"com/google/android/exoplayer/smoothstreaming",
							"com/google/android/exoplayer/text",
							"com/google/android/exoplayer/text/eia608",
							"com/google/android/exoplayer/text/ttml",
							"com/google/android/exoplayer/text/webvtt",
							"com/google/android/exoplayer/upstream",
							"com/google/android/exoplayer/upstream/cache",
							"com/google/android/exoplayer/util",
					},
					new Converter<string, Type> [] {
							lookup_com_google_android_exoplayer_package,
							lookup_com_google_android_exoplayer_audio_package,
							lookup_com_google_android_exoplayer_chunk_package,
							lookup_com_google_android_exoplayer_dash_package,
							lookup_com_google_android_exoplayer_dash_mpd_package,
							lookup_com_google_android_exoplayer_drm_package,
							lookup_com_google_android_exoplayer_extractor_package,
							lookup_com_google_android_exoplayer_extractor_mp3_package,
							lookup_com_google_android_exoplayer_extractor_mp4_package,
							lookup_com_google_android_exoplayer_extractor_ts_package,
							lookup_com_google_android_exoplayer_extractor_webm_package,
							lookup_com_google_android_exoplayer_hls_package,
							lookup_com_google_android_exoplayer_metadata_package,
							lookup_com_google_android_exoplayer_smoothstreaming_package,
							lookup_com_google_android_exoplayer_text_package,
							lookup_com_google_android_exoplayer_text_eia608_package,
							lookup_com_google_android_exoplayer_text_ttml_package,
							lookup_com_google_android_exoplayer_text_webvtt_package,
							lookup_com_google_android_exoplayer_upstream_package,
							lookup_com_google_android_exoplayer_upstream_cache_package,
							lookup_com_google_android_exoplayer_util_package,
					});
		}

		/// <summary>
		/// Shared second step for every converter. It takes a package's cached table and a Java
		/// class name, and returns the managed Type or null. It holds no state of its own, so the
		/// same code serves all 21 packages.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// TypeManager searches the given "javaName:managedName" table for the Java name and
			// returns the managed name as a string. It returns null when the class is not listed.
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java class missing from the table ends here with null. This also keeps null away
			// from Type.GetType, which throws ArgumentNullException for a null name.
			if (t == null)
				return null;
			// The name has no assembly part, such as "Xamarin.Exoplayer.Util.Util". For a name
			// like that, this overload of Type.GetType searches the calling assembly and the core
			// library and returns null rather than throwing when nothing matches. So callers get
			// null both for an unlisted Java class and for a managed name that does not resolve.
			return Type.GetType (t);
		}

		/// <summary>
		/// Converter for classes directly in the root exoplayer package. klass is a slash-separated
		/// Java name such as "com/google/android/exoplayer/TrackRenderer". It is compared against
		/// the table below, not parsed here.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_package (string klass)
		{
			// Lazy build on first call. There is no lock, so two threads making the first call at
			// the same moment can each build an array, and the last assignment stays in the field.
			// Both arrays hold the same entries, so later lookups read identical data.
			if (package_com_google_android_exoplayer_mappings == null) {
				// Entry format is Java name, a colon, then managed name. Java inner classes use
				// "$", and most managed nested names use "/", e.g.
				// "DefaultLoadControl$LoaderState" paired with "DefaultLoadControl/LoaderState".
				// "ExoPlayer$Factory" is an exception: it is paired with the flat name
				// "ExoPlayerFactory" in the same namespace, not a nested one.
				package_com_google_android_exoplayer_mappings = new string[]{
					"com/google/android/exoplayer/AspectRatioFrameLayout:Xamarin.Exoplayer.AspectRatioFrameLayout",
					"com/google/android/exoplayer/BehindLiveWindowException:Xamarin.Exoplayer.BehindLiveWindowException",
					"com/google/android/exoplayer/BuildConfig:Xamarin.Exoplayer.BuildConfig",
					"com/google/android/exoplayer/C:Xamarin.Exoplayer.C",
					"com/google/android/exoplayer/CodecCounters:Xamarin.Exoplayer.CodecCounters",
					"com/google/android/exoplayer/CryptoInfo:Xamarin.Exoplayer.CryptoInfo",
					"com/google/android/exoplayer/DecoderInfo:Xamarin.Exoplayer.DecoderInfo",
					"com/google/android/exoplayer/DefaultLoadControl:Xamarin.Exoplayer.DefaultLoadControl",
					"com/google/android/exoplayer/DefaultLoadControl$LoaderState:Xamarin.Exoplayer.DefaultLoadControl/LoaderState",
					"com/google/android/exoplayer/DummyTrackRenderer:Xamarin.Exoplayer.DummyTrackRenderer",
					"com/google/android/exoplayer/ExoPlaybackException:Xamarin.Exoplayer.ExoPlaybackException",
					"com/google/android/exoplayer/ExoPlayer$Factory:Xamarin.Exoplayer.ExoPlayerFactory",
					"com/google/android/exoplayer/ExoPlayerImpl:Xamarin.Exoplayer.ExoPlayerImpl",
					"com/google/android/exoplayer/ExoPlayerImplInternal:Xamarin.Exoplayer.ExoPlayerImplInternal",
					"com/google/android/exoplayer/ExoPlayerLibraryInfo:Xamarin.Exoplayer.ExoPlayerLibraryInfo",
					"com/google/android/exoplayer/FrameworkSampleSource:Xamarin.Exoplayer.FrameworkSampleSource",
					"com/google/android/exoplayer/MediaCodecAudioTrackRenderer:Xamarin.Exoplayer.MediaCodecAudioTrackRenderer",
					"com/google/android/exoplayer/MediaCodecTrackRenderer:Xamarin.Exoplayer.MediaCodecTrackRenderer",
					"com/google/android/exoplayer/MediaCodecTrackRenderer$DecoderInitializationException:Xamarin.Exoplayer.MediaCodecTrackRenderer/DecoderInitializationException",
					"com/google/android/exoplayer/MediaCodecUtil:Xamarin.Exoplayer.MediaCodecUtil",
					"com/google/android/exoplayer/MediaCodecUtil$CodecKey:Xamarin.Exoplayer.MediaCodecUtil/CodecKey",
					"com/google/android/exoplayer/MediaCodecUtil$DecoderQueryException:Xamarin.Exoplayer.MediaCodecUtil/DecoderQueryException",
					"com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV16:Xamarin.Exoplayer.MediaCodecUtil/MediaCodecListCompatV16",
					"com/google/android/exoplayer/MediaCodecUtil$MediaCodecListCompatV21:Xamarin.Exoplayer.MediaCodecUtil/MediaCodecListCompatV21",
					"com/google/android/exoplayer/MediaCodecVideoTrackRenderer:Xamarin.Exoplayer.MediaCodecVideoTrackRenderer",
					"com/google/android/exoplayer/MediaFormat:Xamarin.Exoplayer.MediaFormat",
					"com/google/android/exoplayer/MediaFormatHolder:Xamarin.Exoplayer.MediaFormatHolder",
					"com/google/android/exoplayer/ParserException:Xamarin.Exoplayer.ParserException",
					"com/google/android/exoplayer/SampleHolder:Xamarin.Exoplayer.SampleHolder",
					"com/google/android/exoplayer/SingleSampleSource:Xamarin.Exoplayer.SingleSampleSource",
					"com/google/android/exoplayer/SmoothFrameReleaseTimeHelper:Xamarin.Exoplayer.SmoothFrameReleaseTimeHelper",
					"com/google/android/exoplayer/TimeRange:Xamarin.Exoplayer.TimeRange",
					"com/google/android/exoplayer/TrackInfo:Xamarin.Exoplayer.TrackInfo",
					"com/google/android/exoplayer/TrackRenderer:Xamarin.Exoplayer.TrackRenderer",
				};
			}
			// Tracing one call: klass "com/google/android/exoplayer/C" matches the entry ending in
			// "Xamarin.Exoplayer.C". Lookup then asks Type.GetType for that managed name and
			// returns the Type, or null if it cannot be found.
			return Lookup (package_com_google_android_exoplayer_mappings, klass);
		}

		/// <summary>
		/// Converter for the audio package. The managed namespace adds a capitalised "Audio"
		/// segment to "Xamarin.Exoplayer", following the same pattern as the other subpackages.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_audio_package (string klass)
		{
			// Same lazy, lock-free build as the root package. The table is created once and then
			// held in its static field for the rest of the process.
			if (package_com_google_android_exoplayer_audio_mappings == null) {
				// Several entries are inner classes of AudioTrack and AudioCapabilitiesReceiver.
				// Each keeps its outer class name before "/" on the managed side, so the Java "$"
				// nesting appears there as a nested type name.
				package_com_google_android_exoplayer_audio_mappings = new string[]{
					"com/google/android/exoplayer/audio/AudioCapabilities:Xamarin.Exoplayer.Audio.AudioCapabilities",
					"com/google/android/exoplayer/audio/AudioCapabilitiesReceiver:Xamarin.Exoplayer.Audio.AudioCapabilitiesReceiver",
					"com/google/android/exoplayer/audio/AudioCapabilitiesReceiver$HdmiAudioPlugBroadcastReceiver:Xamarin.Exoplayer.Audio.AudioCapabilitiesReceiver/HdmiAudioPlugBroadcastReceiver",
					"com/google/android/exoplayer/audio/AudioTrack:Xamarin.Exoplayer.Audio.AudioTrack",
					"com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtil:Xamarin.Exoplayer.Audio.AudioTrack/AudioTrackUtil",
					"com/google/android/exoplayer/audio/AudioTrack$AudioTrackUtilV19:Xamarin.Exoplayer.Audio.AudioTrack/AudioTrackUtilV19",
					"com/google/android/exoplayer/audio/AudioTrack$InitializationException:Xamarin.Exoplayer.Audio.AudioTrack/InitializationException",
					"com/google/android/exoplayer/audio/AudioTrack$InvalidAudioTrackTimestampException:Xamarin.Exoplayer.Audio.AudioTrack/InvalidAudioTrackTimestampException",
					"com/google/android/exoplayer/audio/AudioTrack$WriteException:Xamarin.Exoplayer.Audio.AudioTrack/WriteException",
				};
			}
			// A Java name from another package, or one missing from this list, makes Lookup return
			// null. That null is passed straight back to TypeManager.
			return Lookup (package_com_google_android_exoplayer_audio_mappings, klass);
		}

		/// <summary>
		/// Converter for the chunk package. Its Java names resolve to types under
		/// "Xamarin.Exoplayer.Chunk".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_chunk_package (string klass)
		{
			if (package_com_google_android_exoplayer_chunk_mappings == null) {
				// The FormatEvaluator inner classes are paired with flattened managed names that
				// join outer and inner names with no separator. For example,
				// "FormatEvaluator$AdaptiveEvaluator" maps to "FormatEvaluatorAdaptiveEvaluator".
				// By contrast, "Format$DecreasingBandwidthComparator" keeps the nested
				// "Format/DecreasingBandwidthComparator" form. Either form can appear in a table,
				// so new entries must copy the exact managed name.
				package_com_google_android_exoplayer_chunk_mappings = new string[]{
					"com/google/android/exoplayer/chunk/BaseMediaChunk:Xamarin.Exoplayer.Chunk.BaseMediaChunk",
					"com/google/android/exoplayer/chunk/Chunk:Xamarin.Exoplayer.Chunk.Chunk",
					"com/google/android/exoplayer/chunk/ChunkExtractorWrapper:Xamarin.Exoplayer.Chunk.ChunkExtractorWrapper",
					"com/google/android/exoplayer/chunk/ChunkOperationHolder:Xamarin.Exoplayer.Chunk.ChunkOperationHolder",
					"com/google/android/exoplayer/chunk/ChunkSampleSource:Xamarin.Exoplayer.Chunk.ChunkSampleSource",
					"com/google/android/exoplayer/chunk/DataChunk:Xamarin.Exoplayer.Chunk.DataChunk",
					"com/google/android/exoplayer/chunk/Format:Xamarin.Exoplayer.Chunk.Format",
					"com/google/android/exoplayer/chunk/Format$DecreasingBandwidthComparator:Xamarin.Exoplayer.Chunk.Format/DecreasingBandwidthComparator",
					"com/google/android/exoplayer/chunk/FormatEvaluator$AdaptiveEvaluator:Xamarin.Exoplayer.Chunk.FormatEvaluatorAdaptiveEvaluator",
					"com/google/android/exoplayer/chunk/FormatEvaluator$Evaluation:Xamarin.Exoplayer.Chunk.FormatEvaluatorEvaluation",
					"com/google/android/exoplayer/chunk/FormatEvaluator$FixedEvaluator:Xamarin.Exoplayer.Chunk.FormatEvaluatorFixedEvaluator",
					"com/google/android/exoplayer/chunk/FormatEvaluator$RandomEvaluator:Xamarin.Exoplayer.Chunk.FormatEvaluatorRandomEvaluator",
					"com/google/android/exoplayer/chunk/MediaChunk:Xamarin.Exoplayer.Chunk.MediaChunk",
					"com/google/android/exoplayer/chunk/MultiTrackChunkSource:Xamarin.Exoplayer.Chunk.MultiTrackChunkSource",
					"com/google/android/exoplayer/chunk/SingleSampleChunkSource:Xamarin.Exoplayer.Chunk.SingleSampleChunkSource",
					"com/google/android/exoplayer/chunk/SingleSampleMediaChunk:Xamarin.Exoplayer.Chunk.SingleSampleMediaChunk",
					"com/google/android/exoplayer/chunk/VideoFormatSelectorUtil:Xamarin.Exoplayer.Chunk.VideoFormatSelectorUtil",
				};
			}
			// Returns whatever Lookup produced for the chunk table, a Type or null.
			return Lookup (package_com_google_android_exoplayer_chunk_mappings, klass);
		}

		/// <summary>
		/// Converter for the dash package only. Classes under dash/mpd have their own converter and
		/// table below and will not be found here.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_dash_package (string klass)
		{
			if (package_com_google_android_exoplayer_dash_mappings == null) {
				// Three entries: DashChunkSource and two of its inner classes, the inner ones
				// written with "/" on the managed side.
				package_com_google_android_exoplayer_dash_mappings = new string[]{
					"com/google/android/exoplayer/dash/DashChunkSource:Xamarin.Exoplayer.Dash.DashChunkSource",
					"com/google/android/exoplayer/dash/DashChunkSource$NoAdaptationSetException:Xamarin.Exoplayer.Dash.DashChunkSource/NoAdaptationSetException",
					"com/google/android/exoplayer/dash/DashChunkSource$RepresentationHolder:Xamarin.Exoplayer.Dash.DashChunkSource/RepresentationHolder",
				};
			}
			// A name such as "com/google/android/exoplayer/dash/DashChunkSource" maps to
			// "Xamarin.Exoplayer.Dash.DashChunkSource" before Type.GetType resolves it.
			return Lookup (package_com_google_android_exoplayer_dash_mappings, klass);
		}

		/// <summary>
		/// Converter for the dash/mpd package. Each slash-separated segment after "exoplayer"
		/// becomes a capitalised namespace segment, giving "Xamarin.Exoplayer.Dash.Mpd".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_dash_mpd_package (string klass)
		{
			if (package_com_google_android_exoplayer_dash_mpd_mappings == null) {
				// Inner classes of SegmentBase, Representation, MediaPresentationDescriptionParser
				// and UtcTimingElementResolver are paired with nested managed names using "/".
				// Their outer type comes first, e.g. "SegmentBase/SegmentTemplate".
				package_com_google_android_exoplayer_dash_mpd_mappings = new string[]{
					"com/google/android/exoplayer/dash/mpd/AdaptationSet:Xamarin.Exoplayer.Dash.Mpd.AdaptationSet",
					"com/google/android/exoplayer/dash/mpd/ContentProtection:Xamarin.Exoplayer.Dash.Mpd.ContentProtection",
					"com/google/android/exoplayer/dash/mpd/MediaPresentationDescription:Xamarin.Exoplayer.Dash.Mpd.MediaPresentationDescription",
					"com/google/android/exoplayer/dash/mpd/MediaPresentationDescriptionParser:Xamarin.Exoplayer.Dash.Mpd.MediaPresentationDescriptionParser",
					"com/google/android/exoplayer/dash/mpd/MediaPresentationDescriptionParser$ContentProtectionsBuilder:Xamarin.Exoplayer.Dash.Mpd.MediaPresentationDescriptionParser/ContentProtectionsBuilder",
					"com/google/android/exoplayer/dash/mpd/Period:Xamarin.Exoplayer.Dash.Mpd.Period",
					"com/google/android/exoplayer/dash/mpd/RangedUri:Xamarin.Exoplayer.Dash.Mpd.RangedUri",
					"com/google/android/exoplayer/dash/mpd/Representation:Xamarin.Exoplayer.Dash.Mpd.Representation",
					"com/google/android/exoplayer/dash/mpd/Representation$MultiSegmentRepresentation:Xamarin.Exoplayer.Dash.Mpd.Representation/MultiSegmentRepresentation",
					"com/google/android/exoplayer/dash/mpd/Representation$SingleSegmentRepresentation:Xamarin.Exoplayer.Dash.Mpd.Representation/SingleSegmentRepresentation",
					"com/google/android/exoplayer/dash/mpd/SegmentBase:Xamarin.Exoplayer.Dash.Mpd.SegmentBase",
					"com/google/android/exoplayer/dash/mpd/SegmentBase$MultiSegmentBase:Xamarin.Exoplayer.Dash.Mpd.SegmentBase/MultiSegmentBase",
					"com/google/android/exoplayer/dash/mpd/SegmentBase$SegmentList:Xamarin.Exoplayer.Dash.Mpd.SegmentBase/SegmentList",
					"com/google/android/exoplayer/dash/mpd/SegmentBase$SegmentTemplate:Xamarin.Exoplayer.Dash.Mpd.SegmentBase/SegmentTemplate",
					"com/google/android/exoplayer/dash/mpd/SegmentBase$SegmentTimelineElement:Xamarin.Exoplayer.Dash.Mpd.SegmentBase/SegmentTimelineElement",
					"com/google/android/exoplayer/dash/mpd/SegmentBase$SingleSegmentBase:Xamarin.Exoplayer.Dash.Mpd.SegmentBase/SingleSegmentBase",
					"com/google/android/exoplayer/dash/mpd/UrlTemplate:Xamarin.Exoplayer.Dash.Mpd.UrlTemplate",
					"com/google/android/exoplayer/dash/mpd/UtcTimingElement:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElement",
					"com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver",
					"com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$Iso8601Parser:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver/Iso8601Parser",
					"com/google/android/exoplayer/dash/mpd/UtcTimingElementResolver$XsDateTimeParser:Xamarin.Exoplayer.Dash.Mpd.UtcTimingElementResolver/XsDateTimeParser",
				};
			}
			// Resolves against the dash/mpd table only, so a name from the parent dash package
			// gives null here.
			return Lookup (package_com_google_android_exoplayer_dash_mpd_mappings, klass);
		}

		/// <summary>
		/// Converter for the drm package, resolving to types under "Xamarin.Exoplayer.Drm".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_drm_package (string klass)
		{
			if (package_com_google_android_exoplayer_drm_mappings == null) {
				// DrmInitData and StreamingDrmSessionManager both contribute inner classes, each
				// paired with a "/"-nested managed name, e.g. "DrmInitData$Mapped" to
				// "DrmInitData/Mapped".
				package_com_google_android_exoplayer_drm_mappings = new string[]{
					"com/google/android/exoplayer/drm/DrmInitData:Xamarin.Exoplayer.Drm.DrmInitData",
					"com/google/android/exoplayer/drm/DrmInitData$Mapped:Xamarin.Exoplayer.Drm.DrmInitData/Mapped",
					"com/google/android/exoplayer/drm/DrmInitData$Universal:Xamarin.Exoplayer.Drm.DrmInitData/Universal",
					"com/google/android/exoplayer/drm/KeysExpiredException:Xamarin.Exoplayer.Drm.KeysExpiredException",
					"com/google/android/exoplayer/drm/StreamingDrmSessionManager:Xamarin.Exoplayer.Drm.StreamingDrmSessionManager",
					"com/google/android/exoplayer/drm/StreamingDrmSessionManager$MediaDrmEventListener:Xamarin.Exoplayer.Drm.StreamingDrmSessionManager/MediaDrmEventListener",
					"com/google/android/exoplayer/drm/StreamingDrmSessionManager$MediaDrmHandler:Xamarin.Exoplayer.Drm.StreamingDrmSessionManager/MediaDrmHandler",
					"com/google/android/exoplayer/drm/StreamingDrmSessionManager$PostRequestHandler:Xamarin.Exoplayer.Drm.StreamingDrmSessionManager/PostRequestHandler",
					"com/google/android/exoplayer/drm/StreamingDrmSessionManager$PostResponseHandler:Xamarin.Exoplayer.Drm.StreamingDrmSessionManager/PostResponseHandler",
					"com/google/android/exoplayer/drm/UnsupportedDrmException:Xamarin.Exoplayer.Drm.UnsupportedDrmException",
				};
			}
			// Returns the drm lookup result. Null means the name is not in the table or the
			// managed name did not resolve.
			return Lookup (package_com_google_android_exoplayer_drm_mappings, klass);
		}

		/// <summary>
		/// Converter for classes directly in the extractor package. The mp3, mp4, ts and webm child
		/// packages each have their own converter below.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_extractor_package (string klass)
		{
			if (package_com_google_android_exoplayer_extractor_mappings == null) {
				// "SeekMap$1" is a numbered Java inner class. It is paired with the flat managed
				// name "SeekMap1", with no "/" nesting, unlike the ExtractorSampleSource inner
				// classes in the same table.
				package_com_google_android_exoplayer_extractor_mappings = new string[]{
					"com/google/android/exoplayer/extractor/ChunkIndex:Xamarin.Exoplayer.Extractor.ChunkIndex",
					"com/google/android/exoplayer/extractor/DefaultExtractorInput:Xamarin.Exoplayer.Extractor.DefaultExtractorInput",
					"com/google/android/exoplayer/extractor/DefaultTrackOutput:Xamarin.Exoplayer.Extractor.DefaultTrackOutput",
					"com/google/android/exoplayer/extractor/ExtractorSampleSource:Xamarin.Exoplayer.Extractor.ExtractorSampleSource",
					"com/google/android/exoplayer/extractor/ExtractorSampleSource$ExtractingLoadable:Xamarin.Exoplayer.Extractor.ExtractorSampleSource/ExtractingLoadable",
					"com/google/android/exoplayer/extractor/ExtractorSampleSource$ExtractorHolder:Xamarin.Exoplayer.Extractor.ExtractorSampleSource/ExtractorHolder",
					"com/google/android/exoplayer/extractor/ExtractorSampleSource$InternalTrackOutput:Xamarin.Exoplayer.Extractor.ExtractorSampleSource/InternalTrackOutput",
					"com/google/android/exoplayer/extractor/ExtractorSampleSource$UnrecognizedInputFormatException:Xamarin.Exoplayer.Extractor.ExtractorSampleSource/UnrecognizedInputFormatException",
					"com/google/android/exoplayer/extractor/PositionHolder:Xamarin.Exoplayer.Extractor.PositionHolder",
					"com/google/android/exoplayer/extractor/SeekMap$1:Xamarin.Exoplayer.Extractor.SeekMap1",
				};
			}
			// Lookup is given only the extractor table, so a name from one of the child packages
			// yields null here.
			return Lookup (package_com_google_android_exoplayer_extractor_mappings, klass);
		}

		/// <summary>
		/// Converter for the mp3 extractor package, which has a single class.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_extractor_mp3_package (string klass)
		{
			if (package_com_google_android_exoplayer_extractor_mp3_mappings == null) {
				// One entry, so this table holds just the Mp3Extractor pair. Any other Java name
				// passed to this converter gives null.
				package_com_google_android_exoplayer_extractor_mp3_mappings = new string[]{
					"com/google/android/exoplayer/extractor/mp3/Mp3Extractor:Xamarin.Exoplayer.Extractor.Mp3.Mp3Extractor",
				};
			}
			// Returns the mp3 lookup result. On a miss it is null, the same as in every other
			// package.
			return Lookup (package_com_google_android_exoplayer_extractor_mp3_mappings, klass);
		}

		/// <summary>
		/// Converter for the mp4 extractor package, resolving under
		/// "Xamarin.Exoplayer.Extractor.Mp4".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_extractor_mp4_package (string klass)
		{
			if (package_com_google_android_exoplayer_extractor_mp4_mappings == null) {
				// Only Mp4Extractor has an inner class listed ("Mp4Track"), mapped as a "/"-nested
				// managed name. The remaining entries are top-level classes of the package.
				package_com_google_android_exoplayer_extractor_mp4_mappings = new string[]{
					"com/google/android/exoplayer/extractor/mp4/FragmentedMp4Extractor:Xamarin.Exoplayer.Extractor.Mp4.FragmentedMp4Extractor",
					"com/google/android/exoplayer/extractor/mp4/Mp4Extractor:Xamarin.Exoplayer.Extractor.Mp4.Mp4Extractor",
					"com/google/android/exoplayer/extractor/mp4/Mp4Extractor$Mp4Track:Xamarin.Exoplayer.Extractor.Mp4.Mp4Extractor/Mp4Track",
					"com/google/android/exoplayer/extractor/mp4/PsshAtomUtil:Xamarin.Exoplayer.Extractor.Mp4.PsshAtomUtil",
					"com/google/android/exoplayer/extractor/mp4/Track:Xamarin.Exoplayer.Extractor.Mp4.Track",
					"com/google/android/exoplayer/extractor/mp4/TrackEncryptionBox:Xamarin.Exoplayer.Extractor.Mp4.TrackEncryptionBox",
					"com/google/android/exoplayer/extractor/mp4/TrackSampleTable:Xamarin.Exoplayer.Extractor.Mp4.TrackSampleTable",
				};
			}
			// Returns a Type for a listed mp4 class, or null.
			return Lookup (package_com_google_android_exoplayer_extractor_mp4_mappings, klass);
		}

		/// <summary>
		/// Converter for the ts extractor package, resolving under
		/// "Xamarin.Exoplayer.Extractor.Ts".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_extractor_ts_package (string klass)
		{
			if (package_com_google_android_exoplayer_extractor_ts_mappings == null) {
				// The TsExtractor reader classes are listed as its inner classes, each mapped to
				// "TsExtractor/" plus the inner name.
				package_com_google_android_exoplayer_extractor_ts_mappings = new string[]{
					"com/google/android/exoplayer/extractor/ts/AdtsExtractor:Xamarin.Exoplayer.Extractor.Ts.AdtsExtractor",
					"com/google/android/exoplayer/extractor/ts/ElementaryStreamReader:Xamarin.Exoplayer.Extractor.Ts.ElementaryStreamReader",
					"com/google/android/exoplayer/extractor/ts/TsExtractor:Xamarin.Exoplayer.Extractor.Ts.TsExtractor",
					"com/google/android/exoplayer/extractor/ts/TsExtractor$PatReader:Xamarin.Exoplayer.Extractor.Ts.TsExtractor/PatReader",
					"com/google/android/exoplayer/extractor/ts/TsExtractor$PesReader:Xamarin.Exoplayer.Extractor.Ts.TsExtractor/PesReader",
					"com/google/android/exoplayer/extractor/ts/TsExtractor$PmtReader:Xamarin.Exoplayer.Extractor.Ts.TsExtractor/PmtReader",
					"com/google/android/exoplayer/extractor/ts/TsExtractor$TsPayloadReader:Xamarin.Exoplayer.Extractor.Ts.TsExtractor/TsPayloadReader",
				};
			}
			// Returns the ts lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_extractor_ts_mappings, klass);
		}

		/// <summary>
		/// Converter for the webm extractor package, resolving under
		/// "Xamarin.Exoplayer.Extractor.Webm".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_extractor_webm_package (string klass)
		{
			if (package_com_google_android_exoplayer_extractor_webm_mappings == null) {
				// Three entries: WebmExtractor and two of its inner classes, the inner ones nested
				// with "/" on the managed side.
				package_com_google_android_exoplayer_extractor_webm_mappings = new string[]{
					"com/google/android/exoplayer/extractor/webm/WebmExtractor:Xamarin.Exoplayer.Extractor.Webm.WebmExtractor",
					"com/google/android/exoplayer/extractor/webm/WebmExtractor$InnerEbmlReaderOutput:Xamarin.Exoplayer.Extractor.Webm.WebmExtractor/InnerEbmlReaderOutput",
					"com/google/android/exoplayer/extractor/webm/WebmExtractor$TrackFormat:Xamarin.Exoplayer.Extractor.Webm.WebmExtractor/TrackFormat",
				};
			}
			// Returns the webm lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_extractor_webm_mappings, klass);
		}

		/// <summary>
		/// Converter for the hls package, resolving under "Xamarin.Exoplayer.Hls".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_hls_package (string klass)
		{
			if (package_com_google_android_exoplayer_hls_mappings == null) {
				// Inner classes of HlsChunkSource, HlsMediaPlaylist and HlsPlaylistParser map to
				// "/"-nested managed names. The other entries are top-level classes.
				package_com_google_android_exoplayer_hls_mappings = new string[]{
					"com/google/android/exoplayer/hls/HlsChunkSource:Xamarin.Exoplayer.Hls.HlsChunkSource",
					"com/google/android/exoplayer/hls/HlsChunkSource$EncryptionKeyChunk:Xamarin.Exoplayer.Hls.HlsChunkSource/EncryptionKeyChunk",
					"com/google/android/exoplayer/hls/HlsChunkSource$MediaPlaylistChunk:Xamarin.Exoplayer.Hls.HlsChunkSource/MediaPlaylistChunk",
					"com/google/android/exoplayer/hls/HlsExtractorWrapper:Xamarin.Exoplayer.Hls.HlsExtractorWrapper",
					"com/google/android/exoplayer/hls/HlsMasterPlaylist:Xamarin.Exoplayer.Hls.HlsMasterPlaylist",
					"com/google/android/exoplayer/hls/HlsMediaPlaylist:Xamarin.Exoplayer.Hls.HlsMediaPlaylist",
					"com/google/android/exoplayer/hls/HlsMediaPlaylist$Segment:Xamarin.Exoplayer.Hls.HlsMediaPlaylist/Segment",
					"com/google/android/exoplayer/hls/HlsPlaylist:Xamarin.Exoplayer.Hls.HlsPlaylist",
					"com/google/android/exoplayer/hls/HlsPlaylistParser:Xamarin.Exoplayer.Hls.HlsPlaylistParser",
					"com/google/android/exoplayer/hls/HlsPlaylistParser$LineIterator:Xamarin.Exoplayer.Hls.HlsPlaylistParser/LineIterator",
					"com/google/android/exoplayer/hls/HlsSampleSource:Xamarin.Exoplayer.Hls.HlsSampleSource",
					"com/google/android/exoplayer/hls/Subtitle:Xamarin.Exoplayer.Hls.Subtitle",
					"com/google/android/exoplayer/hls/TsChunk:Xamarin.Exoplayer.Hls.TsChunk",
					"com/google/android/exoplayer/hls/Variant:Xamarin.Exoplayer.Hls.Variant",
				};
			}
			// Returns the hls lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_hls_mappings, klass);
		}

		/// <summary>
		/// Converter for the metadata package, resolving under "Xamarin.Exoplayer.Metadata".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_metadata_package (string klass)
		{
			if (package_com_google_android_exoplayer_metadata_mappings == null) {
				// Every entry here is a top-level Java class, so no managed name in this table
				// contains "/".
				package_com_google_android_exoplayer_metadata_mappings = new string[]{
					"com/google/android/exoplayer/metadata/GeobMetadata:Xamarin.Exoplayer.Metadata.GeobMetadata",
					"com/google/android/exoplayer/metadata/Id3Parser:Xamarin.Exoplayer.Metadata.Id3Parser",
					"com/google/android/exoplayer/metadata/MetadataTrackRenderer:Xamarin.Exoplayer.Metadata.MetadataTrackRenderer",
					"com/google/android/exoplayer/metadata/PrivMetadata:Xamarin.Exoplayer.Metadata.PrivMetadata",
					"com/google/android/exoplayer/metadata/TxxxMetadata:Xamarin.Exoplayer.Metadata.TxxxMetadata",
				};
			}
			// Returns the metadata lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_metadata_mappings, klass);
		}

		/// <summary>
		/// Converter for the smoothstreaming package. Only the first letter of the package segment
		/// is capitalised, giving the namespace "Xamarin.Exoplayer.Smoothstreaming".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_smoothstreaming_package (string klass)
		{
			if (package_com_google_android_exoplayer_smoothstreaming_mappings == null) {
				// SmoothStreamingManifest and SmoothStreamingManifestParser contribute several
				// inner classes each, all mapped with "/" under their outer type.
				// "MissingFieldException" is one of these, so it is looked up as nested in the
				// parser type, not as a top-level class.
				package_com_google_android_exoplayer_smoothstreaming_mappings = new string[]{
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingChunkSource:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingChunkSource",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifest:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifest",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifest$ProtectionElement:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifest/ProtectionElement",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifest$StreamElement:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifest/StreamElement",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifest$TrackElement:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifest/TrackElement",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$ElementParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/ElementParser",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$MissingFieldException:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/MissingFieldException",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$ProtectionElementParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/ProtectionElementParser",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$SmoothStreamMediaParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/SmoothStreamMediaParser",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$StreamElementParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/StreamElementParser",
					"com/google/android/exoplayer/smoothstreaming/SmoothStreamingManifestParser$TrackElementParser:Xamarin.Exoplayer.Smoothstreaming.SmoothStreamingManifestParser/TrackElementParser",
				};
			}
			// Returns the smoothstreaming lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_smoothstreaming_mappings, klass);
		}

		/// <summary>
		/// Converter for classes directly in the text package. The eia608, ttml and webvtt child
		/// packages are resolved by their own converters.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_text_package (string klass)
		{
			if (package_com_google_android_exoplayer_text_mappings == null) {
				// Entries are all top-level classes of the text package, paired with names under
				// "Xamarin.Exoplayer.Text".
				package_com_google_android_exoplayer_text_mappings = new string[]{
					"com/google/android/exoplayer/text/CaptionStyleCompat:Xamarin.Exoplayer.Text.CaptionStyleCompat",
					"com/google/android/exoplayer/text/Cue:Xamarin.Exoplayer.Text.Cue",
					"com/google/android/exoplayer/text/SubtitleLayout:Xamarin.Exoplayer.Text.SubtitleLayout",
					"com/google/android/exoplayer/text/SubtitleParserHelper:Xamarin.Exoplayer.Text.SubtitleParserHelper",
					"com/google/android/exoplayer/text/TextTrackRenderer:Xamarin.Exoplayer.Text.TextTrackRenderer",
				};
			}
			// Returns the text lookup result. Subpackage names give null here.
			return Lookup (package_com_google_android_exoplayer_text_mappings, klass);
		}

		/// <summary>
		/// Converter for the eia608 text package. The segment becomes "Eia608", with the digits
		/// kept as they are.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_text_eia608_package (string klass)
		{
			if (package_com_google_android_exoplayer_text_eia608_mappings == null) {
				// Two entries, the parser and the track renderer, both top-level classes.
				package_com_google_android_exoplayer_text_eia608_mappings = new string[]{
					"com/google/android/exoplayer/text/eia608/Eia608Parser:Xamarin.Exoplayer.Text.Eia608.Eia608Parser",
					"com/google/android/exoplayer/text/eia608/Eia608TrackRenderer:Xamarin.Exoplayer.Text.Eia608.Eia608TrackRenderer",
				};
			}
			// Returns the eia608 lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_text_eia608_mappings, klass);
		}

		/// <summary>
		/// Converter for the ttml text package, resolving under "Xamarin.Exoplayer.Text.Ttml".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_text_ttml_package (string klass)
		{
			if (package_com_google_android_exoplayer_text_ttml_mappings == null) {
				// Three top-level classes, none nested.
				package_com_google_android_exoplayer_text_ttml_mappings = new string[]{
					"com/google/android/exoplayer/text/ttml/TtmlNode:Xamarin.Exoplayer.Text.Ttml.TtmlNode",
					"com/google/android/exoplayer/text/ttml/TtmlParser:Xamarin.Exoplayer.Text.Ttml.TtmlParser",
					"com/google/android/exoplayer/text/ttml/TtmlSubtitle:Xamarin.Exoplayer.Text.Ttml.TtmlSubtitle",
				};
			}
			// Returns the ttml lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_text_ttml_mappings, klass);
		}

		/// <summary>
		/// Converter for the webvtt text package, which lists a single class.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_text_webvtt_package (string klass)
		{
			if (package_com_google_android_exoplayer_text_webvtt_mappings == null) {
				// One entry, WebvttParser. Every other name passed to this converter returns null.
				package_com_google_android_exoplayer_text_webvtt_mappings = new string[]{
					"com/google/android/exoplayer/text/webvtt/WebvttParser:Xamarin.Exoplayer.Text.Webvtt.WebvttParser",
				};
			}
			// Returns the webvtt lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_text_webvtt_mappings, klass);
		}

		/// <summary>
		/// Converter for classes directly in the upstream package. Classes under upstream/cache go
		/// through the cache converter below.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_upstream_package (string klass)
		{
			if (package_com_google_android_exoplayer_upstream_mappings == null) {
				// The largest mixed table. Inner classes of data sources, Loader and NetworkLock
				// are "/"-nested, e.g. "Loader$LoadTask" to "Loader/LoadTask". The HttpDataSource
				// inner classes, including the numbered "HttpDataSource$1", are flattened by
				// joining names, e.g. "HttpDataSourceInvalidResponseCodeException". A change to an
				// entry must keep whichever form the managed type actually has.
				package_com_google_android_exoplayer_upstream_mappings = new string[]{
					"com/google/android/exoplayer/upstream/Allocation:Xamarin.Exoplayer.Upstream.Allocation",
					"com/google/android/exoplayer/upstream/AssetDataSource:Xamarin.Exoplayer.Upstream.AssetDataSource",
					"com/google/android/exoplayer/upstream/AssetDataSource$AssetDataSourceException:Xamarin.Exoplayer.Upstream.AssetDataSource/AssetDataSourceException",
					"com/google/android/exoplayer/upstream/ByteArrayDataSink:Xamarin.Exoplayer.Upstream.ByteArrayDataSink",
					"com/google/android/exoplayer/upstream/ByteArrayDataSource:Xamarin.Exoplayer.Upstream.ByteArrayDataSource",
					"com/google/android/exoplayer/upstream/ContentDataSource:Xamarin.Exoplayer.Upstream.ContentDataSource",
					"com/google/android/exoplayer/upstream/ContentDataSource$ContentDataSourceException:Xamarin.Exoplayer.Upstream.ContentDataSource/ContentDataSourceException",
					"com/google/android/exoplayer/upstream/DataSourceInputStream:Xamarin.Exoplayer.Upstream.DataSourceInputStream",
					"com/google/android/exoplayer/upstream/DataSpec:Xamarin.Exoplayer.Upstream.DataSpec",
					"com/google/android/exoplayer/upstream/DefaultAllocator:Xamarin.Exoplayer.Upstream.DefaultAllocator",
					"com/google/android/exoplayer/upstream/DefaultBandwidthMeter:Xamarin.Exoplayer.Upstream.DefaultBandwidthMeter",
					"com/google/android/exoplayer/upstream/DefaultHttpDataSource:Xamarin.Exoplayer.Upstream.DefaultHttpDataSource",
					"com/google/android/exoplayer/upstream/DefaultUriDataSource:Xamarin.Exoplayer.Upstream.DefaultUriDataSource",
					"com/google/android/exoplayer/upstream/FileDataSource:Xamarin.Exoplayer.Upstream.FileDataSource",
					"com/google/android/exoplayer/upstream/FileDataSource$FileDataSourceException:Xamarin.Exoplayer.Upstream.FileDataSource/FileDataSourceException",
					"com/google/android/exoplayer/upstream/HttpDataSource$1:Xamarin.Exoplayer.Upstream.HttpDataSource1",
					"com/google/android/exoplayer/upstream/HttpDataSource$HttpDataSourceException:Xamarin.Exoplayer.Upstream.HttpDataSourceHttpDataSourceException",
					"com/google/android/exoplayer/upstream/HttpDataSource$InvalidContentTypeException:Xamarin.Exoplayer.Upstream.HttpDataSourceInvalidContentTypeException",
					"com/google/android/exoplayer/upstream/HttpDataSource$InvalidResponseCodeException:Xamarin.Exoplayer.Upstream.HttpDataSourceInvalidResponseCodeException",
					"com/google/android/exoplayer/upstream/Loader:Xamarin.Exoplayer.Upstream.Loader",
					"com/google/android/exoplayer/upstream/Loader$LoadTask:Xamarin.Exoplayer.Upstream.Loader/LoadTask",
					"com/google/android/exoplayer/upstream/Loader$UnexpectedLoaderException:Xamarin.Exoplayer.Upstream.Loader/UnexpectedLoaderException",
					"com/google/android/exoplayer/upstream/NetworkLock:Xamarin.Exoplayer.Upstream.NetworkLock",
					"com/google/android/exoplayer/upstream/NetworkLock$PriorityTooLowException:Xamarin.Exoplayer.Upstream.NetworkLock/PriorityTooLowException",
					"com/google/android/exoplayer/upstream/PriorityDataSource:Xamarin.Exoplayer.Upstream.PriorityDataSource",
					"com/google/android/exoplayer/upstream/TeeDataSource:Xamarin.Exoplayer.Upstream.TeeDataSource",
					"com/google/android/exoplayer/upstream/UdpDataSource:Xamarin.Exoplayer.Upstream.UdpDataSource",
					"com/google/android/exoplayer/upstream/UdpDataSource$UdpDataSourceException:Xamarin.Exoplayer.Upstream.UdpDataSource/UdpDataSourceException",
					"com/google/android/exoplayer/upstream/UnexpectedLengthException:Xamarin.Exoplayer.Upstream.UnexpectedLengthException",
					"com/google/android/exoplayer/upstream/UriLoadable:Xamarin.Exoplayer.Upstream.UriLoadable",
				};
			}
			// Returns the upstream lookup result, a Type or null.
			return Lookup (package_com_google_android_exoplayer_upstream_mappings, klass);
		}

		/// <summary>
		/// Converter for the upstream/cache package, resolving under
		/// "Xamarin.Exoplayer.Upstream.Cache".
		/// </summary>
		static Type lookup_com_google_android_exoplayer_upstream_cache_package (string klass)
		{
			if (package_com_google_android_exoplayer_upstream_cache_mappings == null) {
				// CacheDataSink has an inner exception class mapped with "/". The other entries
				// are top-level classes.
				package_com_google_android_exoplayer_upstream_cache_mappings = new string[]{
					"com/google/android/exoplayer/upstream/cache/CacheDataSink:Xamarin.Exoplayer.Upstream.Cache.CacheDataSink",
					"com/google/android/exoplayer/upstream/cache/CacheDataSink$CacheDataSinkException:Xamarin.Exoplayer.Upstream.Cache.CacheDataSink/CacheDataSinkException",
					"com/google/android/exoplayer/upstream/cache/CacheDataSource:Xamarin.Exoplayer.Upstream.Cache.CacheDataSource",
					"com/google/android/exoplayer/upstream/cache/CacheSpan:Xamarin.Exoplayer.Upstream.Cache.CacheSpan",
					"com/google/android/exoplayer/upstream/cache/LeastRecentlyUsedCacheEvictor:Xamarin.Exoplayer.Upstream.Cache.LeastRecentlyUsedCacheEvictor",
					"com/google/android/exoplayer/upstream/cache/NoOpCacheEvictor:Xamarin.Exoplayer.Upstream.Cache.NoOpCacheEvictor",
					"com/google/android/exoplayer/upstream/cache/SimpleCache:Xamarin.Exoplayer.Upstream.Cache.SimpleCache",
				};
			}
			// Returns the cache lookup result. A name from the parent upstream package is not in
			// this table and gives null.
			return Lookup (package_com_google_android_exoplayer_upstream_cache_mappings, klass);
		}

		/// <summary>
		/// Converter for the util package, the last of the 21 registered in RegisterPackages.
		/// </summary>
		static Type lookup_com_google_android_exoplayer_util_package (string klass)
		{
			if (package_com_google_android_exoplayer_util_mappings == null) {
				// Inner classes of ManifestFetcher and SlidingPercentile map to "/"-nested names.
				// All other entries are top-level classes under "Xamarin.Exoplayer.Util".
				package_com_google_android_exoplayer_util_mappings = new string[]{
					"com/google/android/exoplayer/util/Ac3Util:Xamarin.Exoplayer.Util.Ac3Util",
					"com/google/android/exoplayer/util/Assertions:Xamarin.Exoplayer.Util.Assertions",
					"com/google/android/exoplayer/util/CodecSpecificDataUtil:Xamarin.Exoplayer.Util.CodecSpecificDataUtil",
					"com/google/android/exoplayer/util/DebugTextViewHelper:Xamarin.Exoplayer.Util.DebugTextViewHelper",
					"com/google/android/exoplayer/util/LongArray:Xamarin.Exoplayer.Util.LongArray",
					"com/google/android/exoplayer/util/ManifestFetcher:Xamarin.Exoplayer.Util.ManifestFetcher",
					"com/google/android/exoplayer/util/ManifestFetcher$SingleFetchHelper:Xamarin.Exoplayer.Util.ManifestFetcher/SingleFetchHelper",
					"com/google/android/exoplayer/util/MimeTypes:Xamarin.Exoplayer.Util.MimeTypes",
					"com/google/android/exoplayer/util/MpegAudioHeader:Xamarin.Exoplayer.Util.MpegAudioHeader",
					"com/google/android/exoplayer/util/NalUnitUtil:Xamarin.Exoplayer.Util.NalUnitUtil",
					"com/google/android/exoplayer/util/ParsableBitArray:Xamarin.Exoplayer.Util.ParsableBitArray",
					"com/google/android/exoplayer/util/ParsableByteArray:Xamarin.Exoplayer.Util.ParsableByteArray",
					"com/google/android/exoplayer/util/PlayerControl:Xamarin.Exoplayer.Util.PlayerControl",
					"com/google/android/exoplayer/util/PriorityHandlerThread:Xamarin.Exoplayer.Util.PriorityHandlerThread",
					"com/google/android/exoplayer/util/SlidingPercentile:Xamarin.Exoplayer.Util.SlidingPercentile",
					"com/google/android/exoplayer/util/SlidingPercentile$Sample:Xamarin.Exoplayer.Util.SlidingPercentile/Sample",
					"com/google/android/exoplayer/util/SystemClock:Xamarin.Exoplayer.Util.SystemClock",
					"com/google/android/exoplayer/util/TraceUtil:Xamarin.Exoplayer.Util.TraceUtil",
					"com/google/android/exoplayer/util/UriUtil:Xamarin.Exoplayer.Util.UriUtil",
					"com/google/android/exoplayer/util/Util:Xamarin.Exoplayer.Util.Util",
					"com/google/android/exoplayer/util/VerboseLogUtil:Xamarin.Exoplayer.Util.VerboseLogUtil",
				};
			}
			// Returns the util lookup result. As with every converter, null tells the caller that
			// this package has no usable mapping for the given Java name.
			return Lookup (package_com_google_android_exoplayer_util_mappings, klass);
		}
	}
}
