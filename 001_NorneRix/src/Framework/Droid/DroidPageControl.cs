/*
 * A row of page-indicator dots, one image view per page: the current page shows the selected
 * drawable and every other page shows the normal drawable. Setting PagesCount adds or removes dots
 * at the end, then reapplies sizes and images. The image and page setters redraw only the
 * drawables, while Spacing and ImageSize redo the layout parameters. New dots get both passes, so
 * the setters can be called in any order.
 */
using System.Drawing;
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using Android.App;
using Android.Graphics;
using Android.Views.Animations;
using Android.Animation;

namespace NorneRix.Framework.Droid
{
    public class DroidPageControl : LinearLayout
    {
        Drawable selectedImage;
        Drawable normalImage;
        int spacing;
        int currentPage = 0;
        int pagesCount = 0;
        /// <summary>
        /// Defaults to 0 by 0, so the dots have no size until ImageSize is set.
        /// </summary>
        Size imageSize;

        public DroidPageControl(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
        }

        public Drawable SelectedImage
        {
            get { return selectedImage; }
            set
            {
                selectedImage = value;
                UpdateImages();
            }
        }

        public Drawable NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                UpdateImages();
            }
        }

        public int Spacing
        {
            get { return spacing; }
            set
            {
                spacing = value;
                UpdateLayoutParams();
            }
        }

        public Size ImageSize
        {
            get { return imageSize; }
            set 
            { 
                imageSize = value;
                UpdateLayoutParams();
            }
        }

        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                UpdateImages();
            }
        }

        public int PagesCount
        {
            get { return pagesCount; }
            set
            {
                pagesCount = value;
                UpdateChildren();
            }
        }


        private void UpdateChildren()
        {
            if (ChildCount == pagesCount)
            {
                return;
            }

            int prevChildCount = ChildCount;
            if (ChildCount > pagesCount)
            {
                // Removes from the end. Going from 5 dots to 3 runs i = 3 and 4, removing the last
                // child twice.
                for(int i = pagesCount; i < prevChildCount; ++i)
                {
                    RemoveViewAt(ChildCount - 1);
                }
            }
            else
            {
                for (int i = prevChildCount; i < pagesCount; ++i)
                {
                    var childView = new ImageView(Context);
                    AddView(childView);
                }
            }
            UpdateLayoutParams();
            UpdateImages();
        }

        private void UpdateLayoutParams()
        {
            for (int i = 0; i < ChildCount; ++i)
            {
                var childView = GetChildAt(i) as ImageView;
                LinearLayout.LayoutParams lp = new LayoutParams(imageSize.Width, imageSize.Height);
                if (i > 0)
                {
                    // Spacing goes only between dots, so the first dot has no left margin.
                    lp.LeftMargin = spacing;
                }

                childView.LayoutParameters = lp;
            }
        }

        private void UpdateImages()
        {
            for (int i = 0; i < ChildCount; ++i)
            {
                var childView = GetChildAt(i) as ImageView;
                // A CurrentPage outside 0 to PagesCount - 1 leaves every dot showing the normal
                // drawable.
                childView.SetImageDrawable(i == currentPage ? selectedImage : normalImage);
            }
        }
    }
}
