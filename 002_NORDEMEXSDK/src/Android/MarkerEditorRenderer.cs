/*
 * Widens the touch area of a nested view so touches up to one handle radius outside its bounds
 * still reach it. After each layout it takes the first child of its first child, turns off
 * clipping on both containers and installs a TouchDelegate on the middle container and on itself.
 * A touch in progress blocks this step, and the end of the touch requests a new layout so the
 * delegates follow the child's new position.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NORDEMEX.SDK.Mobile.Shared;
using Android.Support.V4;
using Android.Support.V4.Widget;
using static Android.Views.ViewGroup;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Android.Support.V4.View;
using Android.OS;
using Object = Java.Lang.Object;
using Rect = Android.Graphics.Rect;

[assembly: ExportRenderer(typeof(MarkerEditor), typeof(NORDEMEX.SDK.Android.MarkerEditorRenderer))]

namespace NORDEMEX.SDK.Android
{
	public class MarkerEditorRenderer : ViewRenderer
	{
		bool isTouched;
		public MarkerEditorRenderer(){}       


		/// <summary>
		/// The hit rect starts in the coordinates of the child's parent, and shifting it by the
		/// window offset between that parent and ancestor puts it in ancestor's coordinates. For
		/// example, ancestor at (10,20) and parent at (30,50) in the window shift it by (20,30). A
		/// hidden child leaves null, which removes ancestor's delegate.
		/// </summary>
		static void ExtendTouchArea(global::Android.Views.View ancestor, global::Android.Views.View child, Rect padding)
		{
			TouchDelegate touchDelegate = null;
			if (child.IsShown)
			{
				var hitRect = new Rect();
				child.GetHitRect (hitRect);
				int[] globalAccessLocation = new int[2];
				ancestor.GetLocationInWindow (globalAccessLocation);

				int[] childContainingAccessInternalLocation = new int[2];
				((global::Android.Views.View)child.Parent).GetLocationInWindow (childContainingAccessInternalLocation);

				var touchStartX = childContainingAccessInternalLocation [0] - globalAccessLocation [0];
				var touchStartY = childContainingAccessInternalLocation [1] - globalAccessLocation [1];


				hitRect.Left += touchStartX;
				hitRect.Right += touchStartX;
				hitRect.Top += touchStartY;
				hitRect.Bottom += touchStartY;

				hitRect.Top -= padding.Top;
				hitRect.Bottom += padding.Bottom;
				hitRect.Left -= padding.Left;
				hitRect.Right += padding.Right;

				touchDelegate = new TouchDelegate (hitRect, child);
			}
			ancestor.TouchDelegate = touchDelegate;
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			base.OnLayout (changed, l, t, r, b);

			// Skipped between Down and Up or Cancel, so the delegates aren't rebuilt in the middle
			// of a gesture.
			if (isTouched) return;

			var parent = GetChildAt (0) as ViewGroup;

			if (parent.ChildCount == 0) return; 

			var child = parent.GetChildAt (0) as ViewGroup;

			parent.SetClipChildren (false);
			child.SetClipChildren (false);

			var density = Resources.DisplayMetrics.Density;

			// Handle radius in pixels: 12 dp at density 2 gives 24 px of padding on every side.
			var extend = ((int)(MarkerViewNative.kHandleRadius * density));
			var p = new Rect (extend, extend, extend, extend);
			ExtendTouchArea (parent, child, p);
			ExtendTouchArea (this, child, p);
		}

		public override bool DispatchTouchEvent (MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) isTouched = true;
			else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
			{
				isTouched = false;
				// Relayout runs the delegate setup again, now that the touch is over.
				this.RequestLayout ();
			}

			return base.DispatchTouchEvent (e);
		}

	}

}
