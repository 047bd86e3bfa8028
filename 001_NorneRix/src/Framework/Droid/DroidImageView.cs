/*
 * Shows an image loaded by URL inside a frame layout, layered over an optional default view and,
 * while loading, a centered spinning progress bar. Setting Url does one of four things: clears to
 * the default view, uses a bitmap cached within the last 15 minutes, waits on a cache entry whose
 * bitmap has not arrived yet, or starts an asynchronous load. The cache calls HandleBitmapUpdated
 * when a bitmap is ready. Each bitmap is wrapped as a rounded-rectangle or circle drawable, or set
 * directly, according to BitmapDrawable, and a delivered bitmap fades in.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Content.Res;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using System.Net;
using System.Drawing;
using System.Net.Http;
using Android.Views.Animations;
using Android.Views;
using Java.Lang;
using Android.Animation;

namespace NorneRix.Framework.Droid
{
    public class DroidImageView : FrameLayout
    {
        public enum BitmapDrawableType
        {
            None,
            RoundedRect,
            Circle
        }

        /// <summary>
        /// Chooses how setBitmapToImage wraps each bitmap. It is read at that moment, so changing
        /// it does not re-wrap an image already shown.
        /// </summary>
        public BitmapDrawableType BitmapDrawable 
        { get; set; }

        /// <summary>
        /// Corner radius for the rounded-rectangle drawable, used only with RoundedRect.
        /// </summary>
        public float RoundedRectRadius 
        { get; set; }

        /// <summary>
        /// Runs when a cache entry reports a bitmap. It first removes this view's handler from that
        /// entry so later updates of the entry do not reach this view.
        /// </summary>
        private void HandleBitmapUpdated(object sender, EventArgs args)
        {
            DroidImageViewCacheItem item = sender as DroidImageViewCacheItem;
            if (item == null)
            {
                return;
            }
            item.OnBitmapUpdated -= HandleBitmapUpdated;
            Bitmap bitmap = item.bitmap;
            if (bitmap == null)
            {
                return;
            }

            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            if (_height != 0 && _width != 0)
            {
                // Calculate inSampleSize
                options.InSampleSize = options.OutWidth > options.OutHeight ? options.OutHeight / _height : options.OutWidth / _width;
            }

            options.InJustDecodeBounds = false;

            // Url may have changed while the bitmap was loading. A bitmap for an older URL is
            // dropped so it cannot replace the current image.
            if (item.Url != Url)
            {
                return;
            }

            setBitmapAndFadeIn(bitmap);
        }

        /// <summary>
        /// The drawables take the view's current Width and Height. OnLayout updates them later if
        /// the size changes.
        /// </summary>
        private void setBitmapToImage(Bitmap bitmap)
        {
            switch (BitmapDrawable)
            {
                case BitmapDrawableType.RoundedRect:
                    urlImage.SetImageDrawable(new DroidRoundedBitmapDrawable(bitmap, Width, Height, RoundedRectRadius));
                    break;
                case BitmapDrawableType.Circle:
                    urlImage.SetImageDrawable(new DroidCircleBitmapDrawable(bitmap, Width, Height));
                    break;
                case BitmapDrawableType.None:
                    urlImage.SetImageBitmap(bitmap);
                    break;
            }
        }

        /// <summary>
        /// Immediate path for a cached bitmap, with no fade. The default view is hidden by setting
        /// its alpha to zero rather than by removing it, and any progress bar is removed.
        /// </summary>
        private void setBitmap(Bitmap bitmap)
        {
            setBitmapToImage(bitmap);
            if (DefaultImage != null)
            {
                DefaultImage.Alpha = 0;
            }
            if (_progressBar != null)
            {
                HideProgressBar();
            }
        }

        private void setBitmapAndFadeIn(Android.Graphics.Bitmap bitmap)
        {
            // Posted to the activity's UI thread so the view changes happen there, whatever thread
            // delivered the bitmap.
            _context.RunOnUiThread(() =>
                {
                        setBitmapToImage(bitmap);
                        urlImage.Alpha = 0f;
                        urlImage.Animate()
                        .Alpha(1f)
                        .SetDuration(300)
                        .SetInterpolator(new Android.Views.Animations.DecelerateInterpolator())
                        .SetListener(null);

                        if (DefaultImage != null)
                        {
                            DefaultImage.Animate()
                                .Alpha(0f)
                                .SetDuration(300)
                                .SetInterpolator(new Android.Views.Animations.DecelerateInterpolator())
                                .SetListener(null);
                        }

                        if (_progressBar != null)
                        {
                            // All three fades last 300 ms. The progress bar is removed only when
                            // its fade ends, and the null check covers the case where it was
                            // already removed, for example by a new Url.
                            var objAnimator = ObjectAnimator.OfFloat(_progressBar, "Alpha", 1f, 0f);
                            objAnimator.SetDuration(300);
                            objAnimator.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
                            objAnimator.AnimationEnd += (sender, e) =>
                            {
                                if (_progressBar != null)
                                {
                                    HideProgressBar();
                                }
                            };
                            objAnimator.Start();
                        }

                });
        }

        void HandleDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }

        void cancelDownload(object sender, EventArgs ea)
        {
        }

        private Android.Views.View _ivwDefault;
        private Android.App.Activity _context;
        private ProgressBar _progressBar;
        private FrameLayout _progressBarLayout;
        /// <summary>
        /// Fixed size from the frame constructor; zero when the view is built without a frame.
        /// </summary>
        private int _width, _height;
        private ImageView _urlImage;
        private string _url;

        public DroidImageView(Activity context, RectangleF frame) : base(context)
        {
            this._width = (int)frame.Width;
            this._height = (int)frame.Height;
            this.Layout(0, 0, this._width, this._height);
            FrameLayout.LayoutParams lay = new FrameLayout.LayoutParams(this._width, this._height)
                    {
                        Gravity = Android.Views.GravityFlags.Center
                    };
            finishConstructing(context, lay);
        }

        public DroidImageView(Activity context) : base(context)
        {
            this._width = 0;
            this._height = 0;
            // -1 is MatchParent, so this view fills its parent.
            this.Layout(0, 0, -1, -1);
            FrameLayout.LayoutParams lay = new FrameLayout.LayoutParams(-1, -1)
                    {
                        Gravity = GravityFlags.Fill
                    };
            finishConstructing(context, lay);
        }

        /// <summary>
        /// With caller-supplied layout parameters, _width and _height stay zero.
        /// </summary>
        public DroidImageView(Activity context, FrameLayout.LayoutParams lay) : base(context)
        {
            finishConstructing(context, lay);
        }

        private void finishConstructing(Activity context, FrameLayout.LayoutParams lay)
        {
            this._context = context;
            this.LayoutParameters = lay;
        }

        private void ShowProgressBar()
        {
            // Each call adds a fresh wrapper and spinner. The Url setter calls HideProgressBar
            // first, so only one is shown at a time.
            _progressBarLayout = new FrameLayout(_context);
            var layoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent, GravityFlags.Center);
            AddView(_progressBarLayout, layoutParams);
            _progressBar = new ProgressBar(_context);
            _progressBar.Indeterminate = true;
            var lay = new FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            _progressBarLayout.AddView(_progressBar, lay);
        }

        public void HideProgressBar()
        {
            if (_progressBar != null)
            {
                // Removes both views and clears both fields, so a second call does nothing.
                _progressBar.Visibility = Android.Views.ViewStates.Gone;
                _progressBarLayout.Visibility = Android.Views.ViewStates.Gone;
                _progressBarLayout.RemoveView(_progressBar);
                _progressBar = null;
                this.RemoveView(_progressBarLayout);
                _progressBarLayout = null;
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Sets the view's bounds to the fixed size before measuring. With zero width and
            // height, the bounds are set empty.
            this.Layout(0, 0, _width, _height);
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            // Only a change of size or position needs the drawable resized. A plain bitmap, an
            // unsized view or a drawable that is not a DroidBitmapDrawable is left alone.
            if (!changed)
            {
                return;
            }
            if (_urlImage == null || BitmapDrawable == BitmapDrawableType.None || Width <= 0 || Height <= 0)
            {
                return;
            }
            var bitmapDrawable = _urlImage.Drawable as DroidBitmapDrawable;
            if (bitmapDrawable == null)
            {
                return;
            }

            bitmapDrawable.SetViewSize(Width, Height);
        }

        private ImageView urlImage
        {
            get
            {
                // The image view is created on first use and added above the children present at
                // that time. A default view set afterwards is stacked above it, which is why the
                // default view's alpha is driven to zero when an image shows.
                if (_urlImage == null)
                {
                    _urlImage = new ImageView(_context);
                    _urlImage.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    var lay = new FrameLayout.LayoutParams(-1, -1, GravityFlags.Center);
                    _urlImage.LayoutParameters = lay;
                    _urlImage.SetScaleType(Android.Widget.ImageView.ScaleType.CenterCrop);
                    AddView(_urlImage);
                }
                return _urlImage;
            }
        }

        public Android.Views.View DefaultImage
        {
            get
            {
                return _ivwDefault;
            }
            set
            {
                // Replacing the default view also removes any progress bar. The new view is added
                // last and fully opaque.
                HideProgressBar();
                if (_ivwDefault != null)
                {
                    this.RemoveView(_ivwDefault);
                }
                _ivwDefault = value;
                if (_ivwDefault != null)
                {
                    _ivwDefault.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    var lay = new FrameLayout.LayoutParams(-1, -1, GravityFlags.Center);
                    _ivwDefault.LayoutParameters = lay;
                    _ivwDefault.Alpha = 1.0F;
                    AddView(_ivwDefault);
                }
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                HideProgressBar();

                if (_url == null)
                {
                    // A null Url clears the image and shows the default view again.
                    urlImage.SetImageBitmap(null);

                    if (DefaultImage != null)
                    {
                        DefaultImage.Alpha = 1;
                    }
                    return;
                }

                var item = DroidImageViewCacheHelper.GetFromCache(_url);
                if (item != null)
                {
                    // Cache entries older than 15 minutes count as missing, so one cached 20
                    // minutes ago falls through to a new load.
                    if (item.DateCached > DateTime.UtcNow.AddMinutes(-15))
                    {
                        // The entry has no bitmap yet, so the view waits for it through
                        // HandleBitmapUpdated and shows the default view, without a progress bar.
                        if (item.bitmap == null)
                        {
                            item.OnBitmapUpdated += HandleBitmapUpdated;
                            urlImage.SetImageBitmap(null);
                            if (DefaultImage != null)
                            {
                                DefaultImage.Alpha = 1;
                            }
                        }
                        else
                        {
                            setBitmap(item.bitmap);
                        }
                        return;
                    }
                }
                urlImage.SetImageBitmap(null);
                if (DefaultImage != null)
                {
                    DefaultImage.Alpha = 1;
                }
                ShowProgressBar();

                // HandleBitmapUpdated is passed as the callback for the new bitmap. A fault in the
                // load task is logged.
                var task = DroidImageViewCacheHelper.addBitmapToCacheAsync(Url, HandleBitmapUpdated);
                task.LogOnFaulted();
            }
        }
    }
}
