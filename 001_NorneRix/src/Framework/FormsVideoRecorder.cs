/*
 * A Xamarin.Forms view exposes recording state, camera choice and the bound video content as
 * bindable properties, and relays recorder lifecycle calls to subscribers. The recording page
 * calls RecordingWillStart and RecordingWillStop, and the native side calls RecordingDidStart,
 * RecordingProgress and RecordingDidStop. Every event except OnRecordingWillStart is raised from a
 * posted main-thread callback. VideoContent is the shared state: start marks it as video and
 * notifies a CachedContent, and stop compresses the clip, then either replaces the content with an
 * empty CachedContent or copies the recorded URL onto it, clears Recording and raises
 * OnRecordingCompleted.
 */
using System;

using NorneRix.DataObjects;

using Xamarin.Forms;

using XLabs.Platform.Services.Media;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Xamarin;

namespace NorneRix.Framework
{
    public partial class FormsVideoRecorder : View
    {
        /// <summary>
        /// Defaults are Recording false, Camera front and VideoContent null, so VideoContent must
        /// be assigned before RecordingWillStart, which dereferences it.
        /// </summary>
        public static readonly BindableProperty RecordingProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.Recording, false);
        public static readonly BindableProperty CameraProperty = BindableProperty.Create<FormsVideoRecorder, CameraDevice>(p => p.Camera, CameraDevice.Front);
        public static readonly BindableProperty VideoContentProperty = BindableProperty.Create<FormsVideoRecorder, Content>(p => p.VideoContent, null);
        public MovieEncodingDefaults MovieEncoding = new MovieEncodingDefaults();

        #region Constructors

        public FormsVideoRecorder()
        {

        }



        #endregion

        #region FormsVideoRecorder.Impelemtation

        #region Binded Properties

        public bool Recording
        {
            get
            { return this.GetValue<bool>(RecordingProperty); }
            set
            {
                // Assigning the value already held skips SetValue entirely.
                if (value != Recording)
                {
                    SetValue(RecordingProperty, value);
                }
            }
        }

        public CameraDevice Camera
        {
            get
            { return this.GetValue<CameraDevice>(CameraProperty); }
            set
            { SetValue(CameraProperty, value); }
        }

        public Content VideoContent
        {
            get
            { return this.GetValue<Content>(VideoContentProperty); }
            set
            {
                // Assigning the current content again does nothing.
                if (value != VideoContent)
                {
                    SetValue(VideoContentProperty, value);
                }
            }
        }

        #endregion

        // Events
        #region Events

        public event EventHandler<VideoRecorderEventArgs> OnRecordingWillStart;
        public event EventHandler<VideoRecorderEventArgs> OnRecordingDidStart;
        public event EventHandler<VideoRecorderEventArgs> OnRecordingProgress;
        public event EventHandler<VideoRecorderEventArgs> OnRecordingWillStop;
        public event EventHandler<VideoRecorderEventArgs> OnRecordingCompleted;
        #endregion

        #region Triggered by Native Part

        public void RecordingDidStop(VideoRecorderEventArgs args)
        {
            // Compression is awaited inside this callback, so Recording stays true until
            // compression has finished.
            Device.BeginInvokeOnMainThread(async () =>
            {
                CachedContent cachedVideo = VideoContent as CachedContent;
                if (cachedVideo != null)
                {
                    cachedVideo.RecordingDidStop();
                }
                // The timer is stopped only after the await, so the tracked time covers the whole
                // compression.
                var trackHandle = Insights.TrackTime("CompressVideo");
                trackHandle.Start();


                var compressResult = await CompressVideo(args.VideoContent);
                trackHandle.Stop();

                // On failure the clip is dropped: the bound content is replaced with an empty cached
                // item.
                if (!args.Success)
                {
                    VideoContent = new CachedContent();
                }

                // Recording is cleared after a failed clip is replaced but before the URL is
                // copied on success.
                Recording = false;

                if (args.Success)
                {
                    // The URL is copied onto the existing bound object rather than replacing it,
                    // so holders of that instance see the new URL.
                    VideoContent.Url = args.VideoContent.Url;
                }

                if (OnRecordingCompleted != null)
                {
                    OnRecordingCompleted(this, args);
                }
            });


        }

        public void RecordingProgress(VideoRecorderEventArgs args, byte[] nalu = null, double timestamp = 0)
        {
            // Progress is only forwarded to subscribers on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (OnRecordingProgress != null)
                {
                    OnRecordingProgress(this, args);
                }
            });
        }
        #endregion

        #region called by Recording Page


        public void RecordingWillStart(VideoRecorderEventArgs args)
        {
            // The content is marked as video before subscribers see the event, and the
            // CachedContent hook runs only after they return.
            VideoContent.Type = ContentType.Video;
            if (OnRecordingWillStart != null)
            {
                OnRecordingWillStart(this, args);
            }

            CachedContent cachedVideo = VideoContent as CachedContent;
            if (cachedVideo != null)
            {
                cachedVideo.RecordingWillStart();
            }
        }

        public void RecordingWillStop(VideoRecorderEventArgs args)
        {
            // The clip is cached synchronously on the calling thread, before the will-stop event
            // is posted.
            IContentFileHelper ifh = DependencyService.Get<IContentFileHelper>();
            ifh.CacheVideo(args.VideoContent);

            if (OnRecordingWillStop != null)
            {
                // Copying the delegate means the posted callback calls the subscribers present at
                // the null check, even if they unsubscribe before it runs.
                var handler = OnRecordingWillStop;

                Device.BeginInvokeOnMainThread(() =>
                {
                    handler(this, args);
                });
            }
        }

        public void RecordingDidStart(VideoRecorderEventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (OnRecordingDidStart != null)
                {
                    OnRecordingDidStart(this, args);
                }
            });
        }
        #endregion


        #endregion
    }

    public static class BindableObjectExtensions
    {
        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            // This is an unchecked cast, so a stored value of another type throws
            // InvalidCastException, and a null stored for a value type T throws on unboxing.
            return (T)bindableObject.GetValue(property);
        }
    }
}
