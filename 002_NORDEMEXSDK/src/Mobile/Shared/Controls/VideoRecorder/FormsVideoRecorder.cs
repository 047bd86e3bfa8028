/*
 * Xamarin.Forms view that holds the settings of a video recording as bindable properties and
 * relays recording lifecycle notifications to subscribers through events. The settings are flash,
 * camera, file paths, and the save, compose and transform flags. Code outside the class calls the
 * public notification methods, and each one raises its matching event. All of these methods except
 * RecordingWillStart post the raise to the main thread with Device.BeginInvokeOnMainThread, so
 * handlers may touch the UI. RecordingWillStart raises on the caller's thread. Property getters
 * read through the GetValue<T> extension below, which casts the stored object.
 * VideoRecorderEventArgs carries the file path, success flag and length to every recording event.
 */
using System;
using System.Linq.Expressions;
using Xamarin.Forms;


namespace  NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    public class FormsVideoRecorder : View
    {
        public static readonly BindableProperty RecordingProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.Recording, false);

        public static readonly BindableProperty FlashProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.Flash, false);
        public static readonly BindableProperty SaveToCameraRollProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.SaveToCameraRoll, false);
        public static readonly BindableProperty ScreenProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.Screen, false);
        public static readonly BindableProperty ComposeVideoProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.ComposeVideo, false);
        public static readonly BindableProperty TransformVideoProperty = BindableProperty.Create<FormsVideoRecorder, bool>(p => p.TransformVideo, false);
        /// <summary>
        /// Both path properties default to an empty string, not null.
        /// </summary>
        public static readonly BindableProperty VideoFilePathProperty = BindableProperty.Create<FormsVideoRecorder, string>(p => p.VideoFilePath, string.Empty);
        public static readonly BindableProperty RecordingFilePathProperty = BindableProperty.Create<FormsVideoRecorder, string>(p => p.RecordingFilePath, string.Empty);
		/// <summary>
		/// Unlike the other properties, defaults to CameraDevice.Front rather than false or an
		/// empty string.
		/// </summary>
		public static readonly BindableProperty CameraProperty = BindableProperty.Create<FormsVideoRecorder,CameraDevice>(p=>p.Camera, CameraDevice.Front);

        public static readonly BindableProperty MultipleVideoRecorderProperty = BindableProperty.Create<FormsVideoRecorder,bool>(p=>p.MultipleVideoRecorder,false);

        /// <summary>
        /// A plain public field rather than a bindable property, so replacing or changing it raises
        /// no property change and it cannot be bound.
        /// </summary>
        public MovieEncodingDefaults MovieEncoding = new MovieEncodingDefaults();

      	public FormsVideoRecorder()
		{
		}

        public bool Recording
        {
            set
            {
                // Skips SetValue when unchanged; bindings bypass this setter and call SetValue
                // directly.
                if(value != Recording)                
                    SetValue(RecordingProperty, value);                                    
            }

            get
            {
				return this.GetValue<bool>(RecordingProperty);
            }
        }

        public bool Flash
        {
            set
            {
                if(value != Flash)
                    SetValue(FlashProperty, value);
            }

            get
            {
				return this.GetValue<bool>(FlashProperty);
            }
        }

        public bool SaveToCameraRoll
        {
            set
            {
                if(value != SaveToCameraRoll)
                    SetValue(SaveToCameraRollProperty, value);
            }

            get
            {
				return this.GetValue<bool>(SaveToCameraRollProperty);
            }
        }
		
        public bool Screen
        {
            set
            {
                if(value != Screen)
                    SetValue(ScreenProperty, value);
            }

            get
            {
				return this.GetValue<bool>(ScreenProperty);

            }
        }

        public bool ComposeVideo
        {
            set
            {
                if(value != ComposeVideo)
                    SetValue(ComposeVideoProperty, value);
            }

            get
            {
				return this.GetValue<bool>(ComposeVideoProperty);
            }
        }

        public bool TransformVideo
        {
            set
            {
                if(value != TransformVideo)
                    SetValue(TransformVideoProperty, value);
            }
                
            get
            {
				return this.GetValue<bool>(TransformVideoProperty);
            }
        }

        public string VideoFilePath
        {
            set
            {
                // String != compares contents, so assigning an equal but distinct string is
                // skipped too.
                if(value != VideoFilePath)
                    SetValue(VideoFilePathProperty, value);
            }

            get
            {
				return this.GetValue<string>(VideoFilePathProperty);
            }
        }

        public string RecordingFilePath
        {
            set
            {
                if(value != RecordingFilePath)
                    SetValue(RecordingFilePathProperty, value);
            }

            get
            {
				return this.GetValue<string>(RecordingFilePathProperty);
            }
        }

		public CameraDevice Camera
		{
			// Passes every value to SetValue, without the equality check the other setters use.
			set { SetValue (CameraProperty, value); }
			get { 
				return this.GetValue<CameraDevice> (CameraProperty);
			}
		}

        public bool MultipleVideoRecorder
        {
            set
            {
                if(value != MultipleVideoRecorder)
                    SetValue(MultipleVideoRecorderProperty, value);
            }
            get
            {
				return this.GetValue<bool>(MultipleVideoRecorderProperty);
            }
        }


        public event EventHandler<VideoRecorderEventArgs> OnRecordingWillStart;

        public event EventHandler<VideoRecorderEventArgs> OnRecordingDidStart;

        public event EventHandler<VideoRecorderEventArgs> OnRecordingProgress;

        public event EventHandler<VideoRecorderEventArgs> OnRecordingWillStop;

        public event EventHandler<VideoRecorderEventArgs> OnRecordingCompleted;

        public event EventHandler<int> OnVideoConversionProgressChanged;

        public void VideoConversionProgressChanged(int progress)
        {
            
            // The null check runs inside the posted action, so the subscribers present when the
            // main thread runs it are the ones that count, not those present at the call.
            Device.BeginInvokeOnMainThread(() =>
                {
                    if(OnVideoConversionProgressChanged != null)
                        OnVideoConversionProgressChanged(this, progress);
                });
        }

        public void RecordingDidStop(VideoRecorderEventArgs args)
        {            
            Device.BeginInvokeOnMainThread(() =>
                {
                    // RecordingDidStop raises OnRecordingCompleted; there is no separate did-stop
                    // event.
                    if(OnRecordingCompleted != null)
                        OnRecordingCompleted(this, args);
                });
        }

        public void RecordingProgress(VideoRecorderEventArgs args, byte[] nalu = null, double timestamp = 0.0)
        {
            Device.BeginInvokeOnMainThread(() =>
                {
                    
                    if(OnRecordingProgress != null)
                        OnRecordingProgress(this, args);
                });
        }

        /// <summary>
        /// Raises on the caller's thread and before returning, unlike the other notification
        /// methods, which post to the main thread.
        /// </summary>
        public void RecordingWillStart(VideoRecorderEventArgs args)
        {
            if(OnRecordingWillStart != null)
                OnRecordingWillStart(this, args);
        }

        public void RecordingWillStop(VideoRecorderEventArgs args)
        {
            if(OnRecordingWillStop != null)
            {
                // Copies the delegate before posting, so the subscribers present at call time are
                // invoked later even if the event is cleared meanwhile, and the posted call cannot
                // hit a null event.
                var handler = OnRecordingWillStop;
                Device.BeginInvokeOnMainThread(() => handler(this, args));
            }
        }

        public void RecordingDidStart(VideoRecorderEventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
                {
                    if(OnRecordingDidStart != null)
                        OnRecordingDidStart(this, args);
                });
        }
    }

    public static class BindableObjectExtensions
    {
        /// <summary>
        /// The cast unboxes value types, so T must match the property's type exactly: asking for
        /// int from a bool property throws InvalidCastException.
        /// </summary>
        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            return (T)bindableObject.GetValue(property);
        } 
    }
  
    /// <summary>
    /// Payload shared by all five recording events; Success defaults to false, NativeFilePath to
    /// null and VideoLength to zero until the raiser sets them.
    /// </summary>
    public sealed class VideoRecorderEventArgs : EventArgs
    {
        public string NativeFilePath
        {
            get;
            set;
        }

        public bool Success;

        public TimeSpan VideoLength = TimeSpan.Zero;
    }
}
