/*
 * Hosts a camera preview for FormsVideoRecorder and turns its bindable properties into calls on an
 * IDroidVideoRecorder. CreateRecorder builds a DroidVideoRecorderV1, asks it for a preview
 * ViewGroup and installs that view as the native control. The recorder is released, cleaned up or
 * rebuilt when the element changes, when the view becomes invisible or visible again, when it is
 * detached from the window and when it is disposed. Property changes are dispatched by name to the
 * current recorder. A Camera change swaps in a new recorder bound to the newly opened camera.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Android.Hardware;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(FormsVideoRecorder), typeof(NORDEMEX.SDK.Android.Controls.VideoRecorder.DroidVideoRecorderRenderer))]

namespace NORDEMEX.SDK.Android.Controls.VideoRecorder
{
    public class DroidVideoRecorderRenderer : ViewRenderer<FormsVideoRecorder, ViewGroup>
    {
        /// <summary>
        /// Chooses the recorder implementation; CreateRecorder and the Camera case only do their
        /// work when it is true, and it starts as true.
        /// </summary>
        private bool UsingV1 = true;

        public DroidVideoRecorderRenderer()
        {
			
        }

        /// <summary>
        /// The current recorder. CreateRecorder and the Camera case replace it, and it is set to
        /// null after an old element is detached.
        /// </summary>
        protected IDroidVideoRecorder Recorder
        {
            get;
            set;
        }
        /// <summary>
        /// The preview view returned by the recorder and installed as the native control; the
        /// Camera case hands the new recorder to it.
        /// </summary>
        protected ViewGroup PreviewSurface
        {
            get;
            set;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FormsVideoRecorder> e)
        {
            base.OnElementChanged(e);

            // The recorder built for the old element is cleaned up and dropped before any new one
            // is created.
            if (e.OldElement != null)
            {
                this.Recorder.CleanUp();
                this.Recorder = null;
            }

            if (e.NewElement != null)
            {
                // A recorder may still exist here; if it still holds its camera, the camera is
                // released before CreateRecorder replaces it.
                if (this.Recorder != null)
                {
                    if (this.Recorder.NeedCameraRelease)
                    {
                        this.Recorder.ReleaseCamera();
                    }
                }
                this.CreateRecorder();
            }
        }
        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (this.Recorder != null && this.Recorder.NeedCameraRelease)
            {
                this.Recorder.ReleaseCamera();
            }
        }
        protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);

            // Hiding the view only releases the camera; the recorder object is kept.
            if (visibility == ViewStates.Invisible)
            {
                if (this.Recorder.NeedCameraRelease)
                {
                    this.Recorder.ReleaseCamera();
                }
            }
            else if (visibility == ViewStates.Visible)
            {
                if (this.Recorder != null)
                {
                    if (this.Recorder.NeedCameraRelease)
                    {
                        this.Recorder.ReleaseCamera();
                    }
                    this.Recorder.CleanUp();
                }
                this.CreateRecorder();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			base.OnElementPropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case "Camera":
                    if (UsingV1)
                    {
                        // Order matters: the current camera is released first, and only then does
                        // OpenOptimalCamera open the one matching Element.Camera.
                        this.Recorder.ReleaseCamera();

                        Camera cam = ((DroidVideoRecorderV1)this.Recorder).OpenOptimalCamera(this.Element.Camera);
                        ((DroidVideoRecorderV1)this.Recorder).SwitchCamera(cam);
                        // CameraID is read from the previous recorder, after SwitchCamera, because
                        // the right side is evaluated before the assignment; the preview surface
                        // then gets the new recorder.
                        this.Recorder = new DroidVideoRecorderV1(this.Element, cam, ((DroidVideoRecorderV1)this.Recorder).CameraID);
                        ((CameraPreviewV1)this.PreviewSurface).Recorder = this.Recorder;
                    }
                    else
                    { 
                    
                    }
					break;
				// When Element.Recording is true, recording starts into RecordingFilePath; when it
				// is false, recording stops. Nothing happens if there is no recorder.
				case "Recording":
					if (this.Recorder != null)
					{
						if (this.Element.Recording)
						{
                            this.Recorder.StartRecording(this.Element.RecordingFilePath);
						}
						else
						{
							this.Recorder.StopRecording();
						}
					}
					break;
				case "Flash":
					if (this.Recorder != null)
					{
						if (this.Element.Flash)
						{
							this.Recorder.ActiveFlash = true;
						}
						else
						{
							this.Recorder.ActiveFlash = false;
						}
					}
					break;
				// When Screen is true, DisableIdleScreen is called; when it is false,
				// EnableIdleScreen is called.
				case "Screen":
                    if (this.Recorder != null)
					{
						if (this.Element.Screen)
						{
							this.Recorder.DisableIdleScreen();
						}
						else
						{
                            this.Recorder.EnableIdleScreen();
						}
					}
					break;
                // Both one-shot operations run only when their flag turns true; setting the flag
                // to false does nothing. TransformExistingVideo receives VideoFilePath first and
                // RecordingFilePath second.
                case "TransformVideo":
                    if (this.Recorder != null && this.Element.TransformVideo)
                    {
                        this.Recorder.TransformExistingVideo(this.Element.VideoFilePath, this.Element.RecordingFilePath);
                    }
                    break;
                case "ComposeVideo":
                    if (this.Recorder != null && this.Element.ComposeVideo)
                    {
                        this.Recorder.ComposeVideo();
                    }
                    break;
				default:
					break;
			}
        }

        /// <summary>
        /// On disposal the camera is released through the recorder before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Recorder != null)
            {
                this.Recorder.ReleaseCamera();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each call replaces both Recorder and the native control; the callers release or clean up
        /// the previous recorder before calling it.
        /// </summary>
        protected async void CreateRecorder()
        {
            if (this.UsingV1)
            {
				this.Recorder = new DroidVideoRecorderV1(this.Element);

				this.PreviewSurface = this.Recorder.CreatePreviewSuface();
				this.SetNativeControl(this.PreviewSurface);
            }
            else
            {
            }
        }
    }
}
