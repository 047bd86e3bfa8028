// Stands in for Mono.Android's Android.Views.ViewTreeObserver (android.view.ViewTreeObserver): the
// listeners told when the view tree has been laid out. The owner calls DispatchOnGlobalLayout
// after a layout pass; a listener may remove itself while it is told.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener> ();

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
		{
			globalLayoutListeners.Add (listener);
		}

		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim)
		{
			globalLayoutListeners.Remove (victim);
		}

		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim)
		{
			RemoveOnGlobalLayoutListener (victim);
		}

		public void DispatchOnGlobalLayout ()
		{
			foreach (var listener in globalLayoutListeners.ToArray ())
				listener.OnGlobalLayout ();
		}

		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout ();
		}
	}
}
