/*
 * Mirrors a VizCanvas model, a tree of VizElement items held in containers, as nested Android
 * views inside a black AbsoluteLayout, and lets the user select and transform them. SetDataSource
 * rebuilds the view tree from the model and subscribes to the canvas's notifications. Those
 * notifications then add, remove or reorder child views so view order keeps matching element
 * order. Elements and views are paired by index paths from VizTagUtils, which only works while
 * every container view holds its children in the same order as the container's Elements. Touch
 * callbacks keep a single selection in the element's SelectedElement, and transform callbacks
 * write layout changes back into the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using NORDEMEX.Controls.SL;
using NORDEMEX.SDK.Mobile.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using AbsoluteLayout = Android.Widget.AbsoluteLayout;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(VizTag), typeof(NORDEMEX.SDK.Android.VizTagRenderer))]

namespace NORDEMEX.SDK.Android
{
    public class VizTagRenderer : ViewRenderer<VizTag, AbsoluteLayout>
    {
        /// <summary>
        /// The canvas currently shown. Only SetDataSource sets it, and that method also moves the
        /// notification subscription to the new canvas.
        /// </summary>
        private VizCanvas vizCanvas;

        /// <summary>
        /// Only these two element types have a control; for any other element type, the dictionary
        /// lookup in CreateVizTagControl throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<Type, Type> elementTypeToControlTypeMapping = new Dictionary<Type, Type>
        {
            { typeof (VizDualStateButton), typeof (VizTagButtonControl) },
            { typeof (VizContainer), typeof (VizTagContainerControl) },
        };

        public VizTagRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VizTag> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                VizTag oldElement = e.OldElement;
            }

            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    // The root layout is created once and kept when the element is replaced;
                    // SetDataSource then clears and refills it.
                    SetNativeControl(new AbsoluteLayout(Context)
                    {
                        Background = new ColorDrawable(Color.Black),
                    });
                }

                VizTag newElement = e.NewElement;
                // A missing DataSource is replaced by an empty canvas; this local value reaches
                // the field through SetDataSource.
                VizCanvas vizCanvas = newElement.DataSource;
                if (vizCanvas == null)
                {
                    vizCanvas = new VizCanvas();
                }
                SetDataSource(vizCanvas);
            }
        }

        /// <summary>
        /// Finds the ViewGroup that holds a container's children. For the canvas's top-level
        /// container this is the root layout. Otherwise it is the content view of the matching
        /// container control, found by its index path from the root.
        /// </summary>
        private ViewGroup GetContainerControlContentView(VizContainer containerElement)
        {
            VizContainer rootContainer = vizCanvas.Container;
            ViewGroup containerControlView = null;
            if (containerElement == rootContainer)
            {
                containerControlView = Control;
            }
            else
            {
                int[] path = VizTagUtils.GetPathFromElement(containerElement, rootContainer.Elements);
                VizTagContainerControl containerControl = GetControlFromPath(path) as VizTagContainerControl;
                containerControlView = containerControl.View as ViewGroup;                
            }
            return containerControlView;
        }

        /// <summary>
        /// Each notification carries the container and the child index. The view at that index is
        /// changed the same way the model was, which keeps view order equal to element order.
        /// </summary>
        private void VizCanvas_OnNotification(VizCanvas canvas, VizNotification notification)
        {
            if (notification.Type == VizNotification.Types.ItemAdded)
            {
                VizContainer container = notification.Container;
                VizElement element = notification.Element;
                ViewGroup containerView = GetContainerControlContentView(container);
                VizTagControl control = CreateVizTagControl(element);
                // The new control is appended as the last child view.
                containerView.AddView(control);
            }
            else if (notification.Type == VizNotification.Types.ItemRemoved)
            {
                VizContainer container = notification.Container;
                VizElement element = notification.Element;
                ViewGroup containerView = GetContainerControlContentView(container);
                View view = containerView.GetChildAt(notification.Index);
                containerView.RemoveViewAt(notification.Index);
                // The removed view is disposed and the selection is cleared, whichever element was
                // removed.
                view.Dispose();
                Element.SelectedElement = null;
            }
            else if (notification.Type == VizNotification.Types.BroughtToFront)
            {
                VizContainer container = notification.Container;
                VizElement element = notification.Element;
                ViewGroup containerView = GetContainerControlContentView(container);
                View view = containerView.GetChildAt(notification.Index);
                containerView.RemoveViewAt(notification.Index);
                // Moving the view to the last position draws it on top, because a ViewGroup draws
                // its children in order; SentToBack below moves it to index 0 instead.
                containerView.AddView(view);
            }
            else if (notification.Type == VizNotification.Types.SentToBack)
            {
                VizContainer container = notification.Container;
                VizElement element = notification.Element;
                ViewGroup containerView = GetContainerControlContentView(container);
                View view = containerView.GetChildAt(notification.Index);
                containerView.RemoveViewAt(notification.Index);
                containerView.AddView(view, 0);
            }
        }

        /// <summary>
        /// A touch that no control consumes reaches the background and deselects the current
        /// element, hiding its handles; returning true consumes the event.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            base.OnTouchEvent(e);

            VizElement selectedElement = Element.SelectedElement;
            VizElement[] elements = vizCanvas.Container.Elements;
            int[] path = (selectedElement != null) ? VizTagUtils.GetPathFromElement(selectedElement, elements) : null;
            VizTagControl selectedControl = (path != null) ? GetControlFromPath(path) : null;
            if (selectedControl != null)
            {
                selectedControl.HandlesVisible = false;
                Element.SelectedElement = null;
            }

            return true;
        }

        /// <summary>
        /// Order matters: old views are removed and the selection is reset first. Then the handler
        /// moves from the previous canvas to the new one. Finally one control is created for each
        /// top-level element, in model order. Without the unsubscribe, the old canvas would keep
        /// changing this renderer's views.
        /// </summary>
        private void SetDataSource(VizCanvas vizCanvas)
        {
            ClearSubviews();

            if (this.vizCanvas != null)
            {
                this.vizCanvas.OnNotification -= VizCanvas_OnNotification;
            }
            vizCanvas.OnNotification += VizCanvas_OnNotification;
            this.vizCanvas = vizCanvas;
            
            VizElement[] elements = vizCanvas.Container.Elements;
            foreach (VizElement element in elements)
            {
                VizTagControl control = CreateVizTagControl(element);

                Control.AddView(control);
            }
        }

        /// <summary>
        /// Builds the control for one element, recursing into containers, and wires its touch and
        /// transform callbacks. Each control is larger than its element by handleSize on every side
        /// so the handles fit. Example: a handle radius of 10 gives handleSize 20, so an element at
        /// 100, 50 sized 200 by 80 gets a 240 by 120 layout at 80, 30.
        /// </summary>
        private VizTagControl CreateVizTagControl(VizElement element)
        {
            Type controlType = elementTypeToControlTypeMapping[element.GetType()];
            int handleSize = 2 * VizTagControl.GetHandleRadius(Context);
            VizTagControl control = (VizTagControl)Activator.CreateInstance(controlType, Context, element);
            int w = (int)(element.Width + 2 * handleSize);
            int h = (int)(element.Height + 2 * handleSize);
            int x = (int)(element.X - handleSize);
            int y = (int)(element.Y - handleSize);
            control.LayoutParameters = new AbsoluteLayout.LayoutParams(w, h, x, y);
            control.Rotation = (float) element.Transformation.AngleDeg;
            // Selects this control if it is not already selected. The previous selection's handles
            // are hidden, SelectedElement is set to this control's element, and this control's
            // handles are shown.
            control.OnTouch = () =>
                {
                    VizElement selectedElement = Element.SelectedElement;
                    VizElement[] elements = vizCanvas.Container.Elements;
                    int[] path = (selectedElement != null) ? VizTagUtils.GetPathFromElement(selectedElement, elements) : null;
                    VizTagControl selectedControl = (path != null) ? GetControlFromPath(path) : null;
                    if (selectedControl != control)
                    {
                        if (selectedControl != null)
                        {
                            selectedControl.HandlesVisible = false;
                        }
                        selectedControl = control;
                        Element.SelectedElement = selectedControl.Element;
                        selectedControl.HandlesVisible = true;
                    }
                };
            // Reverses the margin arithmetic: with handleSize 20, a 240 by 120 layout at 80, 30
            // becomes a 200 by 80 element at 100, 50. The element is looked up from the control's
            // current position in the view tree.
            control.OnTransformation = () =>
                {
                    int[] path = GetPathFromControl(control);
                    VizElement[] elements = vizCanvas.Container.Elements;
                    VizElement element0 = VizTagUtils.GetElementFromPath(path, elements);
                    float angle = control.Rotation;
                    AbsoluteLayout.LayoutParams l = control.LayoutParameters as AbsoluteLayout.LayoutParams;
                    float x2 = l.X + handleSize;
                    float y2 = l.Y + handleSize;
                    float w2 = l.Width - 2 * handleSize;
                    float h2 = l.Height - 2 * handleSize;
                    element0.Transformation.AngleDeg = angle;
                    element0.X = x2;
                    element0.Y = y2;
                    element0.Width = w2;
                    element0.Height = h2;
                };
            // New controls take the current EditMode, so controls added later match the existing
            // ones.
            control.EditMode = Element.EditMode;
            // Container children are added to the container control's content view in model order,
            // which keeps index paths valid at every level.
            if (control is VizTagContainerControl)
            {
                VizContainer container = element as VizContainer;
                VizElement[] containerElements = container.Elements;
                VizTagContainerControl containerControl = control as VizTagContainerControl;
                if (containerElements != null)
                {
                    foreach (VizElement element0 in containerElements)
                    {
                        VizTagControl control0 = CreateVizTagControl(element0);

                        ViewGroup g = containerControl.View as ViewGroup;
                        g.AddView(control0);
                    }
                }
            }
            return control;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null DataSource is replaced by an empty canvas, as in OnElementChanged.
            if (e.PropertyName == VizTag.DataSourceProperty.PropertyName)
            {
                SetDataSource(Element.DataSource ?? new VizCanvas());
            }
            else if (e.PropertyName == VizTag.EditModeProperty.PropertyName)
            {
                bool useEditMode = Element.EditMode;
                // Only direct children of the root layout are updated here, and each one is cast
                // to VizTagControl.
                for (int i = 0; i < Control.ChildCount; i++)
                {
                    VizTagControl control = Control.GetChildAt(i) as VizTagControl;
                    control.EditMode = useEditMode;
                }

                VizElement selectedElement = Element.SelectedElement;
                VizElement[] elements = vizCanvas.Container.Elements;
                int[] path = (selectedElement != null) ? VizTagUtils.GetPathFromElement(selectedElement, elements) : null;
                VizTagControl selectedControl = (path != null) ? GetControlFromPath(path) : null;
                // The selected control's handles follow EditMode: they are shown while editing and
                // hidden otherwise.
                if (selectedControl != null)
                {
                    selectedControl.HandlesVisible = useEditMode;
                }
            }
            else
            {
                // Other properties go to the base renderer; DataSource and EditMode changes are
                // handled above without calling it.
                base.OnElementPropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// Removes and disposes the view at index 0 until no children remain, then clears the
        /// selection, since no selected view exists any more.
        /// </summary>
        private void ClearSubviews()
        {
            while (Control.ChildCount > 0)
            {
                View subview = Control.GetChildAt(0);
                Control.RemoveViewAt(0);
                subview.Dispose();
            }
            Element.SelectedElement = null;
        }

        /// <summary>
        /// Walks an index path from the root. A null container stands for the root layout,
        /// otherwise the container control's content view is used, and each step takes the child at
        /// that index.
        /// </summary>
        private VizTagControl GetControlFromPath(int[] path)
        {
            return VizTagUtils.GetControlFromPath<VizTagControl, VizTagContainerControl>(path, (c, i) =>
            {
                return (c != null) ? (c.View as ViewGroup).GetChildAt(i) as VizTagControl
                    : Control.GetChildAt(i) as VizTagControl;
            });
        }

        /// <summary>
        /// Gives VizTagUtils child-count and child-at lookups, using the root layout when the
        /// container is null, so it can compute the control's index path.
        /// </summary>
        private int[] GetPathFromControl(VizTagControl control)
        {
            return VizTagUtils.GetPathFromControl<VizTagControl, VizTagContainerControl>(control, c =>
            {
                return (c != null) ? (c.View as ViewGroup).ChildCount : Control.ChildCount;
            }, (c, i) =>
            {
                return (c != null) ? (c.View as ViewGroup).GetChildAt(i) as VizTagControl
                    : Control.GetChildAt(i) as VizTagControl;
            });
        }
    }
}
