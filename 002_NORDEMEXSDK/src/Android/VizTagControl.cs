/*
 * Wraps a child view, created from a given type, in a padded FrameLayout that draws an outline
 * and, when enabled, eight handles around it. In edit mode, touches move, resize and rotate the
 * control. The control must sit in an AbsoluteLayout, since every transformation rewrites its
 * AbsoluteLayout.LayoutParams along with Rotation and Pivot. A touch-down picks a handle or the
 * content area and fixes the pivot. Moves apply deltas taken in screen coordinates and rotated
 * into the right axes, and releases clear the handle and detect double taps. Changes on the
 * VizElement reach subclasses through OnElementPropertyChanged unless suppressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Runtime;

using Xamarin.Forms.Platform.Android;

using AE = Android.Content.Res.AssetManager;
using Color = Android.Graphics.Color;
using PointF = System.Drawing.PointF;
using NORDEMEX.Controls.SL;

namespace NORDEMEX.SDK.Android
{
    public abstract class VizTagControl : FrameLayout
    {
        const int kMinLayerSize = 72;
        /// <summary>
        /// Handle radius in density-independent units; GetHandleRadius converts it to pixels.
        /// </summary>
        const int kHandleRadius = 12;
        
        readonly Color kHandleFillColor = Color.White;
        
        /// <summary>
        /// Pivot used while dragging each handle, indexed like handlesPositions. Corner handles
        /// rotate about the centre, and each side handle resizes about the opposite side; for
        /// example, the top handle (1) uses the bottom centre (0.5, 1).
        /// </summary>
        readonly PointF[] kDraggingHandlesAnchorPoints = {
                        new PointF(0.5f, 0.5f),
                        new PointF(0.5f, 1),
                        new PointF(0.5f, 0.5f),
                        new PointF(1, 0.5f),
                        new PointF(0, 0.5f),
                        new PointF(0.5f, 0.5f),
                        new PointF(0.5f, 0),
                        new PointF(0.5f, 0.5f)};
        /// <summary>
        /// Handle positions as fractions of the control's size, in order: top-left, top, top-right,
        /// left, right, bottom-left, bottom, bottom-right. Indices 0, 2, 5 and 7 rotate; 1, 3, 4
        /// and 6 resize.
        /// </summary>
        PointF[] handlesPositions =
        {
            new PointF(0f, 0f),
            new PointF(0.5f, 0f),
            new PointF(1, 0f),
            new PointF(0, 0.5f),
            new PointF(1, 0.5f),
            new PointF(0, 1),
            new PointF(0.5f, 1),
            new PointF(1, 1)
        };

        #region Fields

        bool handlesVisible;
        /// <summary>
        /// Index into handlesPositions of the handle being dragged, or -1 when none is held; reset
        /// on every release or cancel.
        /// </summary>
        int selectedHandle = -1;

        View view;
        VizElement element;

        /// <summary>
        /// Last touch in raw screen coordinates, so drag deltas are not thrown off by the control
        /// moving under the finger.
        /// </summary>
        float lastTouchX;
        float lastTouchY;
        DateTime lastTouchTime;
        /// <summary>
        /// Offset between the finger's angle around the centre and the control's Rotation at
        /// touch-down, so rotation follows the finger without a jump.
        /// </summary>
        double lastRotation;
        bool editMode;
        /// <summary>
        /// Fraction of the size used as pivot; the touch-down code calls MoveAnchorPointTo only
        /// when a handle's anchor differs from this value.
        /// </summary>
        protected PointF lastPivot;
        
        #endregion

        #region Construction/Destruction
        //================================================================================
        protected VizTagControl(Context context, VizElement element, Type viewType) : base(context)
        {
            this.SetBackgroundColor(Color.Transparent);
            this.SetClipChildren(false);

            // Padding of two handle radii leaves room around the child view for the handles and
            // outline, and disabled clipping lets children draw beyond their bounds.
            int padding = 2 * GetHandleRadius(this.Context);
            this.SetPadding(padding, padding, padding, padding);

            this.element = element;
            this.element.PropertyChanged += OnElementPropertyChanged;
            
            // viewType must have a public constructor taking a Context; the created view fills the
            // padded area.
            view = Activator.CreateInstance(viewType, new object[] { context }) as View;
            view.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent, GravityFlags.Fill);

            this.AddView(view);
        }
        #endregion
        //================================================================================
        #region Measurements
        //================================================================================
        public static int GetHandleRadius(Context context)
        {
            // Converts kHandleRadius to pixels, rounding to nearest: density 1.5 gives (int)(0.5 +
            // 18) = 18, and density 2 gives 24.
            return (int)(0.5f + context.Resources.DisplayMetrics.Density * kHandleRadius);
        }
        public static int GetMinLayerSize(Context context)
        {
            // Smallest width or height a resize may leave, three handle diameters: 144 px at
            // density 2.
            return 6 * GetHandleRadius(context);
        }
        #endregion
        //================================================================================
        #region Properties
        //================================================================================
        /// <summary>
        /// Should the handles be drawn.
        /// </summary>
        public bool HandlesVisible
        {
            get { return handlesVisible; }
            set
            {
                // Redraws only on a change, since Draw is what shows or hides the handles.
                if (handlesVisible != value)
                {
                    handlesVisible = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Stores the flag only; subclasses override it to react, and the touch handlers read the
        /// field.
        /// </summary>
        public virtual bool EditMode
        {
            get { return editMode; }
            set
            {
                if (editMode != value)
                {
                    editMode = value;
                }
            }
        }
        /// <summary>
        /// The view inside the tagging control.
        /// </summary>
        public View View
        {
            get { return view; }
        }
        /// <summary>
        /// Gets or sets a delegate to be called when the view area is touched in edit mode.
        /// </summary>
        public Action OnTouch { get; set; }
        /// <summary>
        /// Gets or sets a delegate to be called when a transformation (such as 
        /// translation, scale or rotation) is applied.
        /// </summary>
        public Action OnTransformation { get; set; }
        
        /// <summary>
        /// Gets the HUD annotation element associated with this Android tagging control
        /// for data purposes. 
        /// </summary>
        public VizElement Element
        {
            get { return element; }
        }
        protected bool SuppressElementPropertyChangedEvents { get; set; }

        void OnElementPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Subclasses set SuppressElementPropertyChangedEvents around their own writes to the
            // element so they do not react to them.
            if (!SuppressElementPropertyChangedEvents)
            {
                OnElementPropertyChanged(args.PropertyName);
            }
        }
        protected virtual void OnElementPropertyChanged(String propertyName)
        {
        }
        #endregion

        #region Touch handling

        #region Markup for touch handling.

        /// <summary>
        /// Maps the touch point and the control's centre through its matrix and returns the angle
        /// of the line between them, in degrees, measured from straight down. A touch below the
        /// centre gives Atan2(0, d) = 0°, one to the right gives -90°, and one above gives 180°.
        /// </summary>
        double CalculateCurrentRotationAngle(MotionEvent touch)
        {
            float[] touchPoints = new float[2];
            touchPoints[0] = touch.GetX();
            touchPoints[1] = touch.GetY();

            // Make a line from the translaters mapped original translation, to the touched point.
            this.Matrix.MapPoints(touchPoints);

            float[] centerPoints = new float[2];
            centerPoints[0] = Width / 2;
            centerPoints[1] = Height / 2;
            this.Matrix.MapPoints(centerPoints);

            double rotationInDegrees = 180 * (Math.Atan2((double)(centerPoints[0] - touchPoints[0]), (double)(-centerPoints[1] + touchPoints[1]))) / Math.PI;
            
            return rotationInDegrees;
        }
        #endregion

        public override bool OnInterceptTouchEvent (MotionEvent ev)
        {
            // In edit mode every touch is taken from the children, so the control itself can be
            // moved, resized or rotated.
            if (editMode) return true;
            
            return base.OnInterceptTouchEvent(ev);
        }

        /// <summary>
        /// Changes the pivot to the given fraction of the view's size without visibly moving the
        /// view. The origin is mapped through the matrix before and after the change, and the
        /// difference is added to the AbsoluteLayout position. The view's layout parameters must be
        /// AbsoluteLayout.LayoutParams.
        /// </summary>
        protected static void MoveAnchorPointTo(View view, PointF pivot)
        {
            // Get the current transformation matrix.
            float[] m = new float[2];
            view.Matrix.MapPoints(m);

            // Calculate the new descretionary pivot.
            view.PivotX = pivot.X * view.Width;
            view.PivotY = pivot.Y * view.Height;

            // Get the new transformation matrix.
            float[] m2 = new float[2];
            view.Matrix.MapPoints(m2);

            // Calculate the delta.
            float dx = m[0] - m2[0];
            float dy = m[1] - m2[1];

            // Apply the delta.
            AbsoluteLayout.LayoutParams layoutParams = view.LayoutParameters as AbsoluteLayout.LayoutParams;
            RectangleF r = new RectangleF(layoutParams.X + dx, layoutParams.Y + dy, layoutParams.Width, layoutParams.Height);
            // Rounds half away from zero, since the int cast truncates toward zero: X = -3.6
            // becomes (int)(-4.1) = -4, and 3.6 becomes 4.
            float roundWithX = r.X >= 0 ? 0.5f : -0.5f;
            float roundWithY = r.Y >= 0 ? 0.5f : -0.5f;

            AbsoluteLayout.LayoutParams layoutParams2 = new AbsoluteLayout.LayoutParams(
                (int)(r.Width + 0.5f),
                (int)(r.Height + 0.5f),
                (int)(r.X + roundWithX),
                (int)(r.Y + roundWithY));
            view.LayoutParameters = layoutParams2;
        }
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);

            // Raw coordinates drive the deltas, and local coordinates drive the hit tests.
            float x = e.RawX;
            float y = e.RawY;

            float xx = e.GetX();
            float yy = e.GetY();

            // Despite its name this is the handle diameter, the same size Draw uses for each
            // handle.
            int handleRadius = 2 * GetHandleRadius(Context);
            int minSizeLayer = GetMinLayerSize(Context);

            if (e.Action == MotionEventActions.Down)
            {
                lastTouchX = x;
                lastTouchY = y;
                if (handlesVisible)
                {
                    // Are we clicking in any of the handles?
                    for (int i = 0; i < handlesPositions.Length; ++i)
                    {
                        // Same square as Draw: the handle slides from the left edge to the right
                        // edge as its fraction goes from 0 to 1. For example, width 300 and
                        // diameter 48 put the right handle at x 252 to 300.
                        float hx = handlesPositions[i].X * Width - handlesPositions[i].X * handleRadius;
                        float hy = handlesPositions[i].Y * Height - handlesPositions[i].Y * handleRadius;
                        float hxx = hx + handleRadius;
                        float hyy = hy + handleRadius;

                        RectF r = new RectF(hx, hy, hxx, hyy);
                        if (r.Contains(xx, yy))
                        {
                            selectedHandle = i;
                            this.Invalidate();
                            break;
                        }
                    }
                }

                RectF clickableArea = new RectF(0, 0, Width, Height);
                // The content area leaves out a handle-wide border on every side, so a press in
                // that border that misses every handle returns false and the touch passes on.
                clickableArea.Inset(handleRadius, handleRadius);

                // Whether we clicked in areas not covered by the handles.
                bool isPressingViewArea = clickableArea.Contains(xx, yy);
                if (selectedHandle < 0 && !isPressingViewArea)
                {
                    return false;
                }

                // Outside edit mode the touch is still consumed, so the release can count toward a
                // double tap, but nothing is transformed.
                if (!editMode)
                {
                    return true;
                }

                if (isPressingViewArea && OnTouch != null)
                {
                    OnTouch();
                }

                // If we're doing a transformation, figure which anchor point to set the
                // transformation around.
                if (selectedHandle >= 0)
                {
                    PointF pp = kDraggingHandlesAnchorPoints[selectedHandle];
                    // The layout position is adjusted only when the anchor actually changes.
                    if (lastPivot != pp)
                    {
                        lastPivot = pp;
                        
                        MoveAnchorPointTo(this, lastPivot);
                    }
                }

                // Calculate the touch angle relative to the rotation of the 
                // translater's gesture point.
                float currentRotation = (float)Rotation;
                // For example, with Rotation 10° and the finger at 30°, this stores 20°; when the
                // finger reaches 50°, the Move branch sets Rotation to 30°.
                lastRotation = CalculateCurrentRotationAngle(e) - currentRotation;
            }
            else if (e.Action == MotionEventActions.Move)
            {
                if (!editMode)
                {
                    return true;
                }

                // We're doing touches or drags.

                // Are doing a transformation?
                float dx = x - lastTouchX;
                float dy = y - lastTouchY;
                // Corner handles rotate: the new Rotation is the finger's current angle minus the
                // offset stored on touch-down.
                if (selectedHandle == 0 || selectedHandle == 2 || selectedHandle == 5 || selectedHandle == 7)
                {
                    // Rotation.
                    double CurrentRotation = CalculateCurrentRotationAngle(e) - lastRotation;
                    Rotation = (float)CurrentRotation;
                }
                else if (selectedHandle < 0)
                {
                    // Calculate offset.
                    VizTagContainerControl parent = Parent.Parent as VizTagContainerControl;
                    // A plain drag sums the Rotation of every enclosing container, each two levels
                    // up past its inner layout. The screen delta is then turned by the negative
                    // sum into the parent's axes; with a container rotated 90°, a drag of dx 10,
                    // dy 0 becomes dx 0, dy -10.
                    float sumRot = 0.0f;
                    while (parent != null)
                    {
                        sumRot += parent.Rotation;
                        parent = parent.Parent.Parent as VizTagContainerControl;
                    }
                    double angle = -sumRot * Math.PI / 180.0;
                    double cost = Math.Cos(angle);
                    double sint = Math.Sin(angle);
                    double dxt = dx * cost - dy * sint;
                    double dyt = dx * sint + dy * cost;
                    dx = (float)dxt;
                    dy = (float)dyt;

                    // The size is kept; only the position moves by the rotated delta, rounded as
                    // in MoveAnchorPointTo.
                    RectangleF r = new RectangleF(GetX() + dx, GetY() + dy, Width, Height);

                    // Apply transform
                    float roundWithX = r.X >= 0 ? 0.5f : -0.5f;
                    float roundWithY = r.Y >= 0 ? 0.5f : -0.5f;

                    float expectedBorder = 0.5f;
                    AbsoluteLayout.LayoutParams l = new AbsoluteLayout.LayoutParams(
                        (int)(r.Width + expectedBorder),
                        (int)(r.Height + expectedBorder),
                        (int)(r.X + roundWithX),
                        (int)(r.Y + roundWithY));
                    LayoutParameters = l;
                }
                else
                {
                    // Calculate offset.
                    VizTagContainerControl parent = Parent.Parent as VizTagContainerControl;
                    // Resizing also adds the control's own Rotation, so the delta is measured
                    // along its own edges.
                    float sumRot = Rotation;
                    while (parent != null)
                    {
                        sumRot += parent.Rotation;
                        parent = parent.Parent.Parent as VizTagContainerControl;
                    }
                    double angle = -sumRot * Math.PI / 180.0;
                    double cost = Math.Cos(angle);
                    double sint = Math.Sin(angle);
                    double dxt = dx * cost - dy * sint;
                    double dyt = dx * sint + dy * cost;
                    dx = (float)dxt;
                    dy = (float)dyt;

                    RectangleF r = new RectangleF(GetX(), GetY(), Width, Height);

                    // Resizing with a handle.
                    if (selectedHandle == 1)
                    {
                        // Each side handle moves one edge and clamps so the size is never left
                        // below minSizeLayer. Height 200, minimum 144 and dy 80 would leave 120,
                        // so dy becomes 56, Y moves down 56 and the height becomes 144.
                        if (r.Height - dy < minSizeLayer)
                        {
                            dy = r.Height - minSizeLayer;
                        }
                        r.Y = r.Y + dy;
                        r.Height = r.Height - dy;
                    }
                    else if (selectedHandle == 6)
                    {
                        if (r.Height + dy < minSizeLayer)
                        {
                            dy = -(r.Height - minSizeLayer);
                        }
                        r.Height = r.Height + dy;
                    }
                    else if (selectedHandle == 3)
                    {
                        if (r.Width - dx < minSizeLayer)
                        {
                            dx = r.Width - minSizeLayer;
                        }
                        r.X = r.X + dx;
                        r.Width = r.Width - dx;
                    }
                    else if (selectedHandle == 4)
                    {
                        if (r.Width + dx < minSizeLayer)
                        {
                            dx = -(r.Width - minSizeLayer);
                        }
                        r.Width = r.Width + dx;
                    }

                    // Apply transform
                    float roundWithX = r.X >= 0 ? 0.5f : -0.5f;
                    float roundWithY = r.Y >= 0 ? 0.5f : -0.5f;

                    float expectedBorder = 0.5f;
                    AbsoluteLayout.LayoutParams l = new AbsoluteLayout.LayoutParams(
                        (int)(r.Width + expectedBorder), 
                        (int)(r.Height + expectedBorder),
                        (int)(r.X + roundWithX),
                        (int)(r.Y + roundWithY));
                    LayoutParameters = l;

                    // The pivot is recomputed from the new size, because Width and Height change
                    // only at the next layout; this keeps the anchor on the opposite edge.
                    PivotX = lastPivot.X * r.Width;
                    PivotY = lastPivot.Y * r.Height;
                }
                
                // Deltas are incremental: each move is measured from the previous one.
                lastTouchX = x;
                lastTouchY = y;

                if (OnTransformation != null)
                {
                    OnTransformation();
                }

                // Redisplay.
                Invalidate();
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                // Clearing the selection redraws the released handle in the normal colour.
                selectedHandle = -1;
                Invalidate();

                // Two releases less than 250 ms apart make a double tap; the stored time is then
                // moved back 500 ms so a third quick release does not count again. With releases
                // at 0, 200 and 350 ms, 200 is a double tap, and 350 is 850 ms after the shifted
                // time, so it is recorded as a single release.
                if ((DateTime.Now - lastTouchTime).TotalMilliseconds < 250)
                {
                    OnControlDoubleTapped();
                    lastTouchTime = lastTouchTime.AddMilliseconds(-500);
                }
                else
                {
                    lastTouchTime = DateTime.Now;
                }

            }
            // Every event that reaches this point is consumed.
            return true;
        }
        protected virtual void OnControlDoubleTapped()
        {
        }
        #endregion
        //================================================================================
        #region Drawing
        //================================================================================
        public override void Draw(Canvas canvas)
        {
            int handleRadius = GetHandleRadius(Context);
            int handleSize = 2 * handleRadius;

            // Outline rectangle.
            RectF dashedBounds = new RectF(0, 0, Width, Height);
            // The outline sits inside the content area, inset by the handle diameter plus half the
            // 4 px stroke so the whole stroke stays inside. It is drawn before base.Draw so the
            // child view paints over it.
            dashedBounds.Inset(handleSize, handleSize);
            Paint dashedStroke = new Paint { Color = Color.Green };
            dashedStroke.StrokeWidth = 4;
            dashedStroke.SetStyle(Paint.Style.Stroke);
            dashedBounds.Inset(dashedStroke.StrokeWidth / 2, dashedStroke.StrokeWidth / 2);
            canvas.DrawRect(dashedBounds, dashedStroke);

            // Content
            base.Draw(canvas);

            RectF solidBounds = new RectF(0, 0, Width, Height);
            // The white border is inset by only the radius, so it runs through the handle centres.
            solidBounds.Inset(handleRadius, handleRadius);
            Paint solidStroke = new Paint { Color = Color.White };
            Paint handleFill = new Paint { Color = kHandleFillColor };
            Paint handleFillSelected = new Paint { Color = Color.Red };

            if (handlesVisible)
            {
                // Rectangle border
                solidStroke.StrokeWidth = 4;
                solidStroke.Color = Color.White;
                solidStroke.SetStyle(Paint.Style.Stroke);
                canvas.DrawRect(solidBounds, solidStroke);

                // Corner knobs
                for (int i = 0; i < handlesPositions.Length; ++i)
                {
                    // The handle being dragged is filled red, and the others white.
                    Paint fillPaint = (selectedHandle == i) ? handleFillSelected : handleFill;

                    // Handle's positions: 0.0,0.0 to 1.0,1.0
                    float x = handlesPositions[i].X * Width - handlesPositions[i].X * handleSize;
                    float y = handlesPositions[i].Y * Height - handlesPositions[i].Y * handleSize;

                    RectF c = new RectF(x, y, x + handleSize, y + handleSize);

                    canvas.DrawOval(c, fillPaint);
                }
            }
        }
        #endregion
    }
}
