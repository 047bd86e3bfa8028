/*
 * A horizontally scrolling bar of text-and-image buttons built from a list of (title, image name)
 * pairs. SetButtons replaces all the buttons, styles each one from the bar's properties at that
 * moment, and tags it with its list index. A click on any button becomes an ItemChoiced event that
 * carries that index. ClearButtons detaches the click handler from every child before removing it,
 * and Dispose uses it to empty the bar.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;


namespace NorneRix.Framework.Droid
{
    public class DroidButtonBar : HorizontalScrollView
    {
        public class ItemChoicedEventArgs : EventArgs
        {
            public int ItemIndex 
            { get; set; }
        }

        public event EventHandler<ItemChoicedEventArgs> ItemChoiced;

        public DroidButtonBar(Context context) : base(context)
        {
            // The inner row wraps its content horizontally and fills the height. Once the buttons
            // are wider than the bar, the scroll view lets them scroll sideways.
            layout = new LinearLayout(Context);
            layout.Orientation = Orientation.Horizontal;
            layout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.FillParent);
            AddView(layout);
        }

        /// <summary>
        /// Width in pixels given to each button. Like the style properties below, it is read only
        /// when SetButtons runs, so changing it later does not restyle existing buttons.
        /// </summary>
        public int ButtonWidth 
        { get; set; }

        public int ButtonImageWidth
        { get; set; }
        public int ButtonImageHeight
        { get; set; }
        public int ButtonImageTextSpacing
        { get; set; }
        public Typeface ButtonTextFontTypeface
        { get; set; }
        public float ButtonTextFontSize
        { get; set; }
        public Color ButtonTextNormalColor
        { get; set; }
        public Color ButtonTextHighlightedColor
        { get; set; }
        public Color ButtonTextDisabledColor
        { get; set; }
        private LinearLayout layout;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // layout is null after the first disposal, so a second Dispose skips the cleanup.
                if (layout != null)
                {
                    ClearButtons();
                    RemoveAllViews();
                    layout = null;
                }
            }
            base.Dispose(disposing);
        }

        public void SetButtons(List<Tuple<string, string>> items)
        {
            ClearButtons();
            for (int i = 0; i < items.Count; ++i)
            {
                var item = items[i];
                var button = new DroidTextImageButton(Context);
                // HandleItemClicked reports this index, so it must match the item's position in
                // items.
                button.Tag = i;

                button.Orientation = Orientation.Vertical;
                button.LayoutParameters = new LinearLayout.LayoutParams(ButtonWidth, ViewGroup.LayoutParams.FillParent);
                button.SetImageViewSize(ButtonImageWidth, ButtonImageHeight);
                button.SetImageViewMargins(0, 0, 0, ButtonImageTextSpacing);

                button.TextView.Typeface = ButtonTextFontTypeface;
                button.TextView.SetTextSize(ComplexUnitType.Sp, ButtonTextFontSize);

                button.ButtonTextNormalColor = ButtonTextNormalColor;
                button.ButtonTextHighlightedColor = ButtonTextHighlightedColor;
                button.ButtonTextDisabledColor = ButtonTextDisabledColor;

                button.TextView.Text = item.Item1;
                button.Enabled = true;

                Drawable drawable;
                // If no drawable is found for the name, the button shows only its text.
                if (RendererHelper.TryGetDrawable(Context, item.Item2, out drawable))
                {
                    button.ImageView.SetImageDrawable(drawable);
                }
                button.Click += HandleItemClicked;
                layout.AddView(button);
            }
        }

        public void ClearButtons()
        {
            for(var i = 0; i < layout.ChildCount; ++i)
            {
                layout.GetChildAt(i).Click -= HandleItemClicked;
            }
            layout.RemoveAllViews();
        }

        private void HandleItemClicked(object sender, EventArgs args)
        {
            var button = sender as DroidTextImageButton;
            // The event is dropped when there are no subscribers. ItemIndex is the tag set in
            // SetButtons, so the third tuple reports 2.
            if (ItemChoiced != null && button.Tag != null)
            {
                ItemChoiced(this, new ItemChoicedEventArgs
                    {
                        ItemIndex = (int) button.Tag
                    });
            }
        }
    }
}
