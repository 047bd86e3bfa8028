/*
 * Places one marker over an area. MarkerView is a bindable description of the marker's shape,
 * colours, icon and handle state. MarkerEditor hosts a single MarkerView in an AbsoluteLayout with
 * proportional bounds. It translates between the caller's fractional rectangle and
 * AbsoluteLayout's proportional coordinates. It also turns taps, touches and long presses into
 * selection changes, moves, and the MarkerSelected, MarkerUnselected and EmptyAreaTapped events.
 * Point markers never show handles and move only by long press.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public class MarkerView : View {
		public static readonly BindableProperty ShapeProperty = BindableProperty.Create<MarkerView, ShapeKind>(p =>
			p.Shape, ShapeKind.Rectangle);

		public static readonly BindableProperty HandlesVisibleProperty = BindableProperty.Create<MarkerView, bool>(p =>
			p.HandlesVisible, false);

		public static readonly BindableProperty HighlightedProperty = BindableProperty.Create<MarkerView, bool>(p =>
			p.Highlighted, false);

		public static readonly BindableProperty DraggableProperty = BindableProperty.Create<MarkerView, bool>(p =>
			p.Draggable, true);

		public static readonly BindableProperty MarkerColorProperty = BindableProperty.Create<MarkerView, Xamarin.Forms.Color>(p =>
			p.MarkerColor, Xamarin.Forms.Color.FromRgba (1.0, 1.0, 1.0, 0.4));

		public static readonly BindableProperty MarkerStrokeColorProperty = BindableProperty.Create<MarkerView, Xamarin.Forms.Color>(p =>
			p.MarkerStrokeColor, Xamarin.Forms.Color.Transparent);

		public static readonly BindableProperty HighlightColorProperty = BindableProperty.Create<MarkerView, Xamarin.Forms.Color>(p =>
			p.HighlightColor, Xamarin.Forms.Color.Red);

		public static readonly BindableProperty IconDataProperty = BindableProperty.Create<MarkerView, byte[]>(p =>
			p.IconData, null);

		public event EventHandler OnTouch;

		public byte[] IconData {
			get { 
				return (byte[])GetValue(IconDataProperty); 
			}
			set { 
				SetValue(IconDataProperty, value); 
			}
		}

		public Xamarin.Forms.Color MarkerColor {
			get { 
				return (Xamarin.Forms.Color)GetValue(MarkerColorProperty); 
			}
			set { 
				SetValue(MarkerColorProperty, value); 
			}
		}

		public Xamarin.Forms.Color MarkerStrokeColor {
			get { 
				return (Xamarin.Forms.Color)GetValue(MarkerStrokeColorProperty); 
			}
			set { 
				SetValue(MarkerStrokeColorProperty, value); 
			}
		}

		public Xamarin.Forms.Color HighlightColor {
			get { 
				return (Xamarin.Forms.Color)GetValue(HighlightColorProperty); 
			}
			set { 
				SetValue(HighlightColorProperty, value); 
			}
		}

		public ShapeKind Shape {
			get { 
				return (ShapeKind)GetValue(ShapeProperty); 
			}
			set { 
				SetValue(ShapeProperty, value); 
			}
		}

		public bool HandlesVisible {
			get { 
				return (bool)GetValue(HandlesVisibleProperty); 
			}
			set { 
				SetValue(HandlesVisibleProperty, value); 
			}
		}

		public bool Highlighted {
			get { 
				return (bool)GetValue(HighlightedProperty); 
			}
			set { 
				SetValue(HighlightedProperty, value); 
			}
		}

		public bool Draggable {
			get { 
				return (bool)GetValue(DraggableProperty); 
			}
			set { 
				SetValue(DraggableProperty, value); 
			}
		}

		/// <summary>
		/// Raises OnTouch with this view as sender; MarkerEditor handles it in MarkerTouched.
		/// </summary>
		internal void SendTouch() {
			if (OnTouch != null) {
				OnTouch (this, EventArgs.Empty);
			}
		}

	}

	public class MarkerEditor: ContentView {

		public MarkerEditor() {
			markersArea = new AbsoluteLayout ();
			this.Content = markersArea;
			IsClippedToBounds = true;

			tapGesure = new TapGestureRecognizer ();
			// A tap on the area first clears an existing selection; it is reported as an
			// empty-area tap only when no handles are showing.
			tapGesure.Tapped += (sender, e) => {
				
				if (marker.HandlesVisible) {
					marker.HandlesVisible = false;
					MarkerUnselected?.Invoke (this, EventArgs.Empty);
				}
				else {
					EmptyAreaTapped?.Invoke (this, EventArgs.Empty);
				}
			};
			markersArea.GestureRecognizers.Add (tapGesure);

			marker = new MarkerView {
				BackgroundColor = Xamarin.Forms.Color.Transparent,
				Shape = ShapeKind.Rectangle,
			};
			marker.OnTouch += MarkerTouched;

			// Rectangle.Zero is empty, so the setter takes its default branch and the marker
			// starts centred at its default size.
			MarkerBounds = Rectangle.Zero;
			markersArea.Children.Add (marker);
		}

		protected override void OnPropertyChanged (string propertyName)
		{
			base.OnPropertyChanged (propertyName);

			if (propertyName == "IsVisible") {
				if (IsVisible) {
					this.markersArea.GestureRecognizers.Add (tapGesure);
				} else {
					this.markersArea.GestureRecognizers.Remove (tapGesure);
				}
			}
		}

		/// <summary>
		/// With proportional flags, AbsoluteLayout places a child at X * (parent - child), so the
		/// left edge as a fraction of the area is X * (1 - width). Example: stored X 0.4 with width
		/// 0.5 gives 0.2.
		/// </summary>
		public Rectangle MarkerBounds {
			get {
				Rectangle bounds = AbsoluteLayout.GetLayoutBounds (marker);
				bounds.X *= (1.0 - bounds.Width);
				bounds.Y *= (1.0 - bounds.Height);
				return bounds;
			}
			set {
				var b = value;
				var newPos = new Rectangle ();
				// Inverse of the getter: X 0.2 with width 0.5 stores 0.4. A width or height of 1
				// or more leaves that position at 0, which also avoids dividing by zero.
				if (!b.IsEmpty) {
					newPos.X = 0.0;
					newPos.Y = 0.0;
					if (b.Width < 1.0) {
						newPos.X = b.X / (1.0 - b.Width);
					}
					if (b.Height < 1.0) {
						newPos.Y = b.Y / (1.0 - b.Height);
					}
					newPos.Width = b.Width;
					newPos.Height = b.Height;
				} else {
					// An empty value gives a marker centred at (0.5, 0.5). A point is a square
					// width/12 units wide, so its fractions are 1/12 and width/(12*height). Other
					// shapes take 1/6 of each dimension.
					var width = Width - Padding.HorizontalThickness;
					var height = Height - Padding.VerticalThickness;
					double markerWidth;
					double markerHeight;
					if (marker.Shape == ShapeKind.Point) {
						markerWidth = markerHeight = width / 12;
					} else {
						markerWidth = width / 6;
						markerHeight = height / 6;
					}
					newPos = new Rectangle (0.5, 0.5, markerWidth / width, markerHeight / height);
				}
				// Flag All makes every component of the bounds proportional, which the fractions
				// above rely on.
				AbsoluteLayout.SetLayoutFlags (marker, AbsoluteLayoutFlags.All);
				AbsoluteLayout.SetLayoutBounds (marker, newPos);
			}
		}

		public void ShowMarkerHandles() {
			if (marker.Shape != ShapeKind.Point) {
				marker.HandlesVisible = true;
			}
		}

		public ShapeKind MarkerShape {
			get {
				return marker.Shape;
			}
			set {
				if (marker.Shape != value) {
					// Switching to a point hides handles first, so points never keep handles;
					// assigning the current shape does nothing.
					if (value == ShapeKind.Point) {
						marker.HandlesVisible = false;
					}
					marker.Shape = value;
				}
			}
		}

		public void SetMarkerIcon(byte[] data) {
			marker.IconData = data;
		}

		/// <summary>
		/// Moves a point marker to a long-press location; other shapes ignore it. x and y are
		/// combined with fractional bounds, so they are read as fractions. Layout X is x/(1 - W) -
		/// W/2, clamped to 0..1; for example, x 0.5 with W 0.1 gives about 0.506. The size is kept.
		/// </summary>
		public void OnLongPressGesture(double x, double y) {
			if (marker.Shape != ShapeKind.Point) {
				return;
			}

			var bounds = AbsoluteLayout.GetLayoutBounds (marker);
			var newPos = new Rectangle ();
			newPos.X = 0.0;
			newPos.Y = 0.0;
			if (bounds.Width < 1.0) {
				newPos.X = x / (1.0 - bounds.Width) - bounds.Width / 2.0;
			}
			if (bounds.Height < 1.0) {
				newPos.Y = y / (1.0 - bounds.Height) - bounds.Height / 2.0;
			}
			newPos.X = Math.Max (0.0, Math.Min (1.0, newPos.X));
			newPos.Y = Math.Max (0.0, Math.Min (1.0, newPos.Y));
			newPos.Width = bounds.Width;
			newPos.Height = bounds.Height;
			AbsoluteLayout.SetLayoutFlags (marker, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds (marker, newPos);
		}

		/// <summary>
		/// Touching an unselected non-point marker shows its handles and raises MarkerSelected
		/// once. Touching it again changes nothing, since deselection goes through the area tap.
		/// </summary>
		private void MarkerTouched(object sender, EventArgs args) {
			if (marker.Shape == ShapeKind.Point) {
				return;
			}
			if (!marker.HandlesVisible) {
				marker.HandlesVisible = true;
				MarkerSelected?.Invoke (this, EventArgs.Empty);
			}
		}

		public event EventHandler MarkerSelected;
		public event EventHandler MarkerUnselected;
		public event EventHandler EmptyAreaTapped;

		private MarkerView marker;
		private TapGestureRecognizer tapGesure;

		AbsoluteLayout markersArea;
	}

}
