/*
 * Provides a Frame that serves only as a gesture surface and turns gesture callbacks into events.
 * Four bindable flags record which gestures are enabled. Each public virtual On* method builds the
 * matching event-args object and raises one event, and does nothing when no handler is attached.
 * All swipes share the Swiped event and are told apart by SwipeDirection and finger count. Pans
 * carry an EventStage so handlers can follow a drag from Started through Moved to Ended.
 */
using System;
using Xamarin.Forms;
using System.Linq.Expressions;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public class GesturesFrame : Frame
	{
		/// <summary>
		/// A transparent background and outline, zero padding and no shadow keep the frame
		/// invisible around its content.
		/// </summary>
		public GesturesFrame ()
		{
			BackgroundColor = Color.Transparent;
			Padding = new Thickness (0);
			OutlineColor = Color.Transparent;
			HasShadow = false;
		}

		/// <summary>
		/// Defaults to false, as do the other three flags; the On* methods here do not read any of
		/// them.
		/// </summary>
		public static readonly BindableProperty TapGestureEnabledProperty = BindableProperty.Create<GesturesFrame, bool> (p => p.TapGestureEnabled, false);

		public bool TapGestureEnabled
		{
			get { return (bool) GetValue (TapGestureEnabledProperty); }

			set { SetValue (TapGestureEnabledProperty, value); }
		}

		public static readonly BindableProperty PanGestureEnabledProperty = BindableProperty.Create<GesturesFrame, bool> (p => p.PanGestureEnabled, false);

		public bool PanGestureEnabled
		{
			get { return (bool) GetValue (PanGestureEnabledProperty); }

			set { SetValue (PanGestureEnabledProperty, value); }
		}

		public static readonly BindableProperty LongPressGestureEnabledProperty = BindableProperty.Create<GesturesFrame, bool> (p => p.LongPressGestureEnabled, false);

		public bool LongPressGestureEnabled
		{
			get { return (bool) GetValue (LongPressGestureEnabledProperty); }

			set { SetValue (LongPressGestureEnabledProperty, value); }
		}

		public static readonly BindableProperty SwipeGestureEnabledProperty = BindableProperty.Create<GesturesFrame, bool> (p => p.SwipeGestureEnabled, false);

		public bool SwipeGestureEnabled
		{
			get { return (bool) GetValue (SwipeGestureEnabledProperty); }

			set { SetValue (SwipeGestureEnabledProperty, value); }
		}

		public event EventHandler<SwipeEventArgs> Swiped;
		public event EventHandler Tapped;
		public event EventHandler<LongPressEventArgs> LongPress;
		public event EventHandler<PanEventArgs> Pan;

		/// <summary>
		/// Each swipe method passes fingersCount through unchanged; the null check avoids invoking
		/// an event with no subscribers, which would throw.
		/// </summary>
		public virtual void OnSwipeDown (int fingersCount)
		{
			if (Swiped != null)
				Swiped (this, new SwipeEventArgs(SwipeDirection.Down, fingersCount));
		}

		public virtual void OnSwipeTop (int fingersCount)
		{
			if (Swiped != null)
				Swiped (this, new SwipeEventArgs(SwipeDirection.Top, fingersCount));
		}

		public virtual void OnSwipeLeft (int fingersCount)
		{
			if (Swiped != null)
				Swiped (this, new SwipeEventArgs(SwipeDirection.Left, fingersCount));
		}

		public virtual void OnSwipeRight (int fingersCount)
		{
			if (Swiped != null)
				Swiped (this, new SwipeEventArgs(SwipeDirection.Right, fingersCount));
		}

		/// <summary>
		/// Logs the tap coordinates but raises Tapped with EventArgs.Empty, so handlers do not
		/// receive the position.
		/// </summary>
		public virtual void OnTap (float x, float y)
		{
			Console.WriteLine ("tapx:{0} tapy:{1}", x, y);
			if (Tapped != null)
				Tapped (this, EventArgs.Empty);
		}

		/// <summary>
		/// Unlike OnTap, passes the coordinates on to handlers in LongPressEventArgs.
		/// </summary>
		public virtual void OnLongPress (float x, float y)
		{
			Console.WriteLine ("longtapx:{0} longtapy:{1}", x, y);
			if (LongPress != null)
				LongPress (this, new LongPressEventArgs(x, y));
		}

		/// <summary>
		/// Distances are forwarded as given; this method does not add them up across stages.
		/// </summary>
		public virtual void OnPan (EventStage stage, float distanceX, float distanceY)
		{
			if (Pan != null)
				Pan (this, new PanEventArgs (stage, distanceX, distanceY));
		}

		public enum SwipeDirection
		{
			Down,
			Top,
			Left,
			Right
		}

		public enum EventStage {
			None,
			Started,
			Moved,
			Ended
		}

		public class PanEventArgs : EventArgs
		{
			public PanEventArgs (EventStage stage, float dx, float dy)
			{
				Stage = stage;
				DistanceX = dx;
				DistanceY = dy;
			}

			public float DistanceX { get; private set; }

			public float DistanceY { get; private set; }

			public EventStage Stage { get; private set; }
		}

		public class LongPressEventArgs : EventArgs
		{
			public LongPressEventArgs(float x, float y)
			{
				X = x;
				Y = y;
			}

			public float X { get; private set; }

			public float Y { get; private set; }
		}

		public class SwipeEventArgs : EventArgs
		{
			public SwipeEventArgs(SwipeDirection direction, int fingersCount)
			{
				Direction = direction;
				FingersCount = fingersCount;
			}

			public SwipeDirection Direction { get; private set; }

			public int FingersCount { get; private set; }
		}
	}
}
