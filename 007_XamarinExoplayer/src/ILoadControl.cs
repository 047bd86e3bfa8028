/*
 * Binds the Java LoadControl interface: a getter returning an allocator, plus register, update,
 * unregister and trimAllocator methods. The first three of those methods all take a Java object as
 * their first argument.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/LoadControl", "", "Xamarin.Exoplayer.ILoadControlInvoker")]
	public interface ILoadControl : IJavaObject {

		/// <summary>
		/// The global:: prefix makes the property type resolve to the Upstream namespace's
		/// IAllocator whatever other names are in scope.
		/// </summary>
		global::Xamarin.Exoplayer.Upstream.IAllocator Allocator {
			[Register ("getAllocator", "()Lcom/google/android/exoplayer/upstream/Allocator;", "GetGetAllocatorHandler:Xamarin.Exoplayer.ILoadControlInvoker, XamarinExoPlayer")]
			get;
		}

		[Register ("register", "(Ljava/lang/Object;I)V", "GetRegister_Ljava_lang_Object_IHandler:Xamarin.Exoplayer.ILoadControlInvoker, XamarinExoPlayer")]
		void Register (Java.Lang.Object p0, int p1);

		[Register ("trimAllocator", "()V", "GetTrimAllocatorHandler:Xamarin.Exoplayer.ILoadControlInvoker, XamarinExoPlayer")]
		void TrimAllocator ();

		[Register ("unregister", "(Ljava/lang/Object;)V", "GetUnregister_Ljava_lang_Object_Handler:Xamarin.Exoplayer.ILoadControlInvoker, XamarinExoPlayer")]
		void Unregister (Java.Lang.Object p0);

		/// <summary>
		/// (Ljava/lang/Object;JJZ)Z takes an object, two longs and a boolean, in that order, and
		/// returns a boolean.
		/// </summary>
		[Register ("update", "(Ljava/lang/Object;JJZ)Z", "GetUpdate_Ljava_lang_Object_JJZHandler:Xamarin.Exoplayer.ILoadControlInvoker, XamarinExoPlayer")]
		bool Update (Java.Lang.Object p0, long p1, long p2, bool p3);

	}
}
