// Stands in for Mono.Android's Android.Views.IViewParent (android.view.ViewParent): what a view is held by.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
	}
}
