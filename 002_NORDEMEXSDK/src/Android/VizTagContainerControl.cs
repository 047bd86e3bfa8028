/*
 * Turns a tagging control into a group that hosts other tagging controls inside an AbsoluteLayout,
 * with a title strip across its top. The group can collapse to the minimum layer height and expand
 * back, driven by the VizContainer element. A double tap flips the element's IsCollapsed, the
 * property-change notification sets the control's IsCollapsed, and that setter saves or restores
 * the layout height. A resize above the minimum height marks both control and element as expanded,
 * with element notifications suppressed so the change is not fed back. Edit mode is pushed down to
 * every child of the inner layout.
 */
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Runtime;

using Xamarin.Forms.Platform.Android;

using AE = Android.Content.Res.AssetManager;
using NORDEMEX.Controls.SL;

namespace NORDEMEX.SDK.Android
{
    public class VizTagContainerControl : VizTagControl
    {
        TextView titleLabel;
        bool isCollapsed;
        float fullHeight;

        //================================================================================
        #region Properties
        //================================================================================
        VizContainer ContainerElement
        {
            get { return Element as VizContainer; }
        }
        public override bool EditMode
        {
            get
            {
                return base.EditMode;
            }
            set
            {
                base.EditMode = value;

                // Every child of the inner layout is expected to be a VizTagControl; the title
                // label is added to this control itself, not to the inner layout, so it is not
                // visited here.
                var viewGroup = View as ViewGroup;
                for (int i = 0 ; i < viewGroup.ChildCount; i++)
                {
                    var viewTagControl = viewGroup.GetChildAt(i) as VizTagControl;
                    viewTagControl.EditMode = value;
                }
            }
        }
        public bool IsCollapsed
        {
            get
            {
                return isCollapsed;
            }
            set
            {
                // Only a real change acts, so collapsing twice does not overwrite the saved height
                // with the collapsed one.
                if (isCollapsed != value)
                {
                    isCollapsed = value;
                    if (!isCollapsed)
                    {
                        SetHeight(fullHeight);
                    }
                    else
                    {
                        // The current layout height is saved before shrinking. For example, at
                        // density 2 the collapsed height is 6 × 24 = 144 px, and expanding
                        // restores the saved value.
                        fullHeight = GetHeight();
                        SetHeight(GetMinLayerSize(Context));
                    }
                }
            }
        }
        #endregion
        //================================================================================
        #region Creation
        //================================================================================
        public VizTagContainerControl(Context context, VizElement element) : base(context, element, typeof(AbsoluteLayout))
        {
            // The title strip is one handle diameter tall, twice the handle radius, matching the
            // padding VizTagControl leaves around its content.
            int bottomBarHeight = 2 * GetHandleRadius(Context);

            // Top label
            titleLabel = new TextView(Context);
            titleLabel.Text = "Title";
            titleLabel.Gravity = GravityFlags.Center;
            titleLabel.SetTextColor(Color.Black);
            titleLabel.SetBackgroundColor(global::Android.Graphics.Color.Argb(192, 255, 255, 255));
            titleLabel.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, bottomBarHeight, GravityFlags.Top | GravityFlags.FillHorizontal);
            AddView(titleLabel);
        }
        #endregion
        //================================================================================
        #region Notifications
        //================================================================================
        protected override void OnElementPropertyChanged(string propertyName)
        {
            base.OnElementPropertyChanged(propertyName);

            var containerElement = Element as VizContainer;
            if (propertyName == "IsCollapsed")
            {
                IsCollapsed = containerElement.IsCollapsed;
            }
        }
        protected override void OnControlDoubleTapped()
        {
            var containerElement = ContainerElement;
            // Only the element is changed here; the control follows through
            // OnElementPropertyChanged when the element reports IsCollapsed.
            containerElement.IsCollapsed = !containerElement.IsCollapsed;

            base.OnControlDoubleTapped();
        }
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (h > GetMinLayerSize(Context))
            {
                // The field is set directly rather than through IsCollapsed, so no height is saved
                // or restored during a size change.
                isCollapsed = false;

                SuppressElementPropertyChangedEvents = true;
                ContainerElement.IsCollapsed = false;
                SuppressElementPropertyChangedEvents = false;
            }
        }
        #endregion
        //================================================================================
        #region Touch handling
        //================================================================================
        void SetHeight(float height)
        {
            // The pivot is pinned to the top centre first, with MoveAnchorPointTo compensating the
            // position, so the top edge stays in place while the height changes, even when
            // rotated. The layout parameters must be AbsoluteLayout.LayoutParams.
            lastPivot = new System.Drawing.PointF(0.5f, 0.0f);
            VizTagControl.MoveAnchorPointTo (this, lastPivot);

            AbsoluteLayout.LayoutParams layoutParams = LayoutParameters as AbsoluteLayout.LayoutParams;
            layoutParams.Height = (int)height;
            LayoutParameters = layoutParams;
        }
        float GetHeight()
        {
            // Returns the requested layout height, not the measured height.
            return this.LayoutParameters.Height;
        }
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Never intercepts, unlike the base class in edit mode, so nested tagging controls get
            // their own touches first.
            return false;
        }
        #endregion
    }
}
