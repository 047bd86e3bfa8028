/*
 * Declares C# interfaces that mirror Java interfaces from ExoPlayer's upstream, cache and util
 * packages, so managed code can call Java objects and Java can call managed implementations. Each
 * interface extends IJavaObject and IDisposable. Each member carries a Register attribute that
 * gives the Java method name, its JNI type descriptor and a connector string naming a handler
 * getter on a matching Invoker class in the XamarinExoPlayer assembly. The Java type name on each
 * interface's own Register attribute ties it to its Java counterpart, with $ marking a nested Java
 * interface. Some interfaces extend others; IHttpDataSource inherits both IUriDataSource and
 * IDataSource.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='BandwidthMeter.EventListener']"
	[Register ("com/google/android/exoplayer/upstream/BandwidthMeter$EventListener", "", "Xamarin.Exoplayer.Upstream.IBandwidthMeterEventListenerInvoker")]
	public interface IBandwidthMeterEventListener : IJavaObject, IDisposable
	{
		/// <summary>
		/// The descriptor (IJJ)V means the Java method takes an int and two longs and returns void,
		/// which matches the int, long, long parameters here.
		/// </summary>
		[Register ("onBandwidthSample", "(IJJ)V", "GetOnBandwidthSample_IJJHandler:Xamarin.Exoplayer.Upstream.IBandwidthMeterEventListenerInvoker, XamarinExoPlayer")]
		void OnBandwidthSample (int p0, long p1, long p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSink']"
	[Register ("com/google/android/exoplayer/upstream/DataSink", "", "Xamarin.Exoplayer.Upstream.IDataSinkInvoker")]
	public interface IDataSink : IJavaObject, IDisposable
	{

		/// <summary>
		/// The second Register argument is a JNI descriptor that has to agree with the C#
		/// signature; here ()V means no arguments and a void return.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler:Xamarin.Exoplayer.Upstream.IDataSinkInvoker, XamarinExoPlayer")]
		void Close ();

		/// <summary>
		/// The descriptor's return type is DataSink, so Open is bound as returning an IDataSink
		/// rather than void.
		/// </summary>
		[Register ("open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)Lcom/google/android/exoplayer/upstream/DataSink;", "GetOpen_Lcom_google_android_exoplayer_upstream_DataSpec_Handler:Xamarin.Exoplayer.Upstream.IDataSinkInvoker, XamarinExoPlayer")]
		IDataSink Open (global::Xamarin.Exoplayer.Upstream.DataSpec p0);

		/// <summary>
		/// In ([BII)V, [B maps the Java byte array to byte[], and the two Java ints map to the two
		/// int parameters.
		/// </summary>
		[Register ("write", "([BII)V", "GetWrite_arrayBIIHandler:Xamarin.Exoplayer.Upstream.IDataSinkInvoker, XamarinExoPlayer")]
		void Write (byte[] p0, int p1, int p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='DataSource']"
	[Register ("com/google/android/exoplayer/upstream/DataSource", "", "Xamarin.Exoplayer.Upstream.IDataSourceInvoker")]
	public interface IDataSource : IJavaObject, IDisposable
	{

		[Register ("close", "()V", "GetCloseHandler:Xamarin.Exoplayer.Upstream.IDataSourceInvoker, XamarinExoPlayer")]
		void Close ();

		/// <summary>
		/// The J at the end of the descriptor is a Java long, exposed here as a C# long.
		/// </summary>
		[Register ("open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J", "GetOpen_Lcom_google_android_exoplayer_upstream_DataSpec_Handler:Xamarin.Exoplayer.Upstream.IDataSourceInvoker, XamarinExoPlayer")]
		long Open (global::Xamarin.Exoplayer.Upstream.DataSpec p0);

		/// <summary>
		/// Read takes the same byte array and two int arguments as DataSink.write, but its
		/// descriptor ends in I, so it returns an int.
		/// </summary>
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Xamarin.Exoplayer.Upstream.IDataSourceInvoker, XamarinExoPlayer")]
		int Read (byte[] p0, int p1, int p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='HttpDataSource']"
	[Register ("com/google/android/exoplayer/upstream/HttpDataSource", "", "Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker")]
	public interface IHttpDataSource : global::Xamarin.Exoplayer.Upstream.IUriDataSource, global::Xamarin.Exoplayer.Upstream.IDataSource, IJavaObject, IDisposable
	{
		/// <summary>
		/// The Java getter returns a java.util.Map, exposed as a dictionary from string keys to
		/// lists of strings. The Register attribute sits on the get accessor because Java has a
		/// getter method, not a property.
		/// </summary>
		IDictionary<string, IList<string>> ResponseHeaders {
			[Register ("getResponseHeaders", "()Ljava/util/Map;", "GetGetResponseHeadersHandler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
			get;
		}
		[Register ("clearAllRequestProperties", "()V", "GetClearAllRequestPropertiesHandler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		void ClearAllRequestProperties ();

		[Register ("clearRequestProperty", "(Ljava/lang/String;)V", "GetClearRequestProperty_Ljava_lang_String_Handler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		void ClearRequestProperty (string p0);

		/// <summary>
		/// Close, Open and Read repeat members inherited from IDataSource with the same Java names
		/// and descriptors. Their connectors point at IHttpDataSourceInvoker handlers instead.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		void Close ();

		[Register ("open", "(Lcom/google/android/exoplayer/upstream/DataSpec;)J", "GetOpen_Lcom_google_android_exoplayer_upstream_DataSpec_Handler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		long Open (global::Xamarin.Exoplayer.Upstream.DataSpec p0);

		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		int Read (byte[] p0, int p1, int p2);

		/// <summary>
		/// The descriptor takes two java.lang.String values, both mapped to C# strings, while
		/// ClearRequestProperty takes only one.
		/// </summary>
		[Register ("setRequestProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetRequestProperty_Ljava_lang_String_Ljava_lang_String_Handler:Xamarin.Exoplayer.Upstream.IHttpDataSourceInvoker, XamarinExoPlayer")]
		void SetRequestProperty (string p0, string p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='TransferListener']"
	[Register ("com/google/android/exoplayer/upstream/TransferListener", "", "Xamarin.Exoplayer.Upstream.ITransferListenerInvoker")]
	public interface ITransferListener : IJavaObject, IDisposable
	{

		/// <summary>
		/// The three TransferListener callbacks all return void. Only OnBytesTransferred takes an
		/// argument, a single Java int.
		/// </summary>
		[Register ("onBytesTransferred", "(I)V", "GetOnBytesTransferred_IHandler:Xamarin.Exoplayer.Upstream.ITransferListenerInvoker, XamarinExoPlayer")]
		void OnBytesTransferred (int p0);

		[Register ("onTransferEnd", "()V", "GetOnTransferEndHandler:Xamarin.Exoplayer.Upstream.ITransferListenerInvoker, XamarinExoPlayer")]
		void OnTransferEnd ();

		[Register ("onTransferStart", "()V", "GetOnTransferStartHandler:Xamarin.Exoplayer.Upstream.ITransferListenerInvoker, XamarinExoPlayer")]
		void OnTransferStart ();

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='UriDataSource']"
	[Register ("com/google/android/exoplayer/upstream/UriDataSource", "", "Xamarin.Exoplayer.Upstream.IUriDataSourceInvoker")]
	public interface IUriDataSource : global::Xamarin.Exoplayer.Upstream.IDataSource, IJavaObject, IDisposable
	{
		/// <summary>
		/// Uri is a read-only property bound to the Java getUri method, which returns a
		/// java.lang.String.
		/// </summary>
		string Uri {
			[Register ("getUri", "()Ljava/lang/String;", "GetGetUriHandler:Xamarin.Exoplayer.Upstream.IUriDataSourceInvoker, XamarinExoPlayer")]
			get;
		}

	}
}

namespace Xamarin.Exoplayer.Upstream.Cache
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream.cache']/interface[@name='CacheEvictor']"
	[Register ("com/google/android/exoplayer/upstream/cache/CacheEvictor", "", "Xamarin.Exoplayer.Upstream.Cache.ICacheEvictorInvoker")]
	public interface ICacheEvictor : global::Xamarin.Exoplayer.Upstream.Cache.ICacheListener, IJavaObject, IDisposable
	{

		/// <summary>
		/// ICacheEvictor also extends ICacheListener, so an implementation must supply that
		/// interface's members as well. OnStartFile's descriptor takes a Cache, bound here as
		/// ICache, then a String and two longs.
		/// </summary>
		[Register ("onStartFile", "(Lcom/google/android/exoplayer/upstream/cache/Cache;Ljava/lang/String;JJ)V", "GetOnStartFile_Lcom_google_android_exoplayer_upstream_cache_Cache_Ljava_lang_String_JJHandler:Xamarin.Exoplayer.Upstream.Cache.ICacheEvictorInvoker, XamarinExoPlayer")]
		void OnStartFile (global::Xamarin.Exoplayer.Upstream.Cache.ICache p0, string p1, long p2, long p3);

	}
}

namespace Xamarin.Exoplayer.Util
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.util']/interface[@name='Clock']"
	[Register ("com/google/android/exoplayer/util/Clock", "", "Xamarin.Exoplayer.Util.IClockInvoker")]
	public interface IClock : IJavaObject, IDisposable
	{

		/// <summary>
		/// ElapsedRealtime takes no arguments and returns a Java long (J).
		/// </summary>
		[Register ("elapsedRealtime", "()J", "GetElapsedRealtimeHandler:Xamarin.Exoplayer.Util.IClockInvoker, XamarinExoPlayer")]
		long ElapsedRealtime ();

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.util']/interface[@name='Predicate']"
	[Register ("com/google/android/exoplayer/util/Predicate", "", "Xamarin.Exoplayer.Util.IPredicateInvoker")]
	public interface IPredicate : IJavaObject, IDisposable
	{

		/// <summary>
		/// Evaluate takes any java.lang.Object, bound as Java.Lang.Object, and returns a Java
		/// boolean (Z) mapped to bool.
		/// </summary>
		[Register ("evaluate", "(Ljava/lang/Object;)Z", "GetEvaluate_Ljava_lang_Object_Handler:Xamarin.Exoplayer.Util.IPredicateInvoker, XamarinExoPlayer")]
		bool Evaluate (Java.Lang.Object p0);

	}
}
