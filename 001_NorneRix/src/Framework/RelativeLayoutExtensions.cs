/*
 * Extension helpers for RelativeLayout children: one stretches a view over the whole parent, and
 * the other centres a view whose size is not known in advance.
 */
using System;
using Xamarin.Forms;


namespace NorneRix.Framework
{
    public static class RelativeLayoutExtensions
    {
        public static void AddFillingParent(
            this RelativeLayout.IRelativeList<View> children, View view)
        {
            children.Add(view,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height));
        }

        public static void AddCenteringInParent(
            this RelativeLayout.IRelativeList<View> children, Func<View> getView)
        {
            // getView must return a fresh, equally sized view on each of its two calls. An
            // invisible, input-transparent copy sits with its top-left at the parent's centre. The
            // visible copy is then shifted back by half the copy's size; for example, a 40x40 view
            // in a 300x200 parent lands at (130, 80).
            var indicatorView = getView();
            var sentinel = getView();
            sentinel.Opacity = 0.0;
            sentinel.InputTransparent = true;
            children.Add(sentinel,
                Constraint.RelativeToParent(parent => parent.Width / 2.0),
                Constraint.RelativeToParent(parent => parent.Height / 2.0),
                null,
                null);
            children.Add(indicatorView,
                Constraint.RelativeToView(sentinel,
                    (parent, sibling) => sibling.X - sibling.Width / 2.0),
                Constraint.RelativeToView(sentinel,
                    (parent, sibling) => sibling.Y - sibling.Height / 2.0),
                null,
                null);
        }
    }
}
