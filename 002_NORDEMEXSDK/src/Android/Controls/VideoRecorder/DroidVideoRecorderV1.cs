/*
 * Records Android video with the legacy Camera API and MediaRecorder, then hands the recorded
 * clips to an ffmpeg controller for scaling, cropping and transcoding. The constructors obtain a
 * camera, build a recorder through LoadRecorder, and use the Forms recorder as the live feed that
 * receives start and progress events. Each StartRecording rebuilds the recorder with a new temp
 * file name and starts a half-second timer that reports elapsed length. StopRecording tears the
 * recorder down and appends that temp path to PathList, which ComposeVideo then transcodes.
 * DisableIdleScreen holds a wake lock that keeps the screen on until EnableIdleScreen releases it.
 */
using System.Linq;
using System;
using Android.Hardware;
using System.Collections.Generic;
using Android.Media;
using System.IO;
using Java.IO;
using Android.OS;
using Android.Views;
using Org.Ffmpeg.Android;
using System.Timers;
using System.Threading;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Android.Runtime;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin;
namespace NORDEMEX.SDK.Android.Controls.VideoRecorder
{
    public class DroidVideoRecorderV1 : AbstractVideoRecorder, IDroidVideoRecorder
    {
        /// <summary>
        /// Rebuilt for every take in StartRecording; the timer updates VideoLength on this instance
        /// and passes it to RecordingProgress.
        /// </summary>
        VideoRecorderEventArgs recorderEventArgs;
        protected bool _activeFlash = false;

        /// <summary>
        /// Elapsed seconds reported by OnTimedEvent, advanced 0.5 per tick to match the 500 ms
        /// timer interval.
        /// </summary>
        double time;

        /// <summary>
        /// OpenOptimalCamera sets CameraID as a side effect, so it must run before LoadRecorder,
        /// which looks up the camcorder profile by CameraID. The ffmpeg controller is built on a
        /// thread-pool task, so the constructor does not wait for it.
        /// </summary>
        public DroidVideoRecorderV1(FormsVideoRecorder recorder)
        {
            Camera = OpenOptimalCamera(recorder.Camera);
            Percentage = 0f;
            this.FormsRecorder = recorder;
            this.LoadRecorder();
            Task.Run(() =>
            {
                ffmpegc = new FfmpegController(Forms.Context, default(Java.IO.File), Resource.Raw.ffmpeg);
            });
            this.LiveVideoFeed = FormsRecorder;
            PM = (PowerManager)Forms.Context.GetSystemService("power");
        }

        /// <summary>
        /// The caller supplies an already opened camera together with its index; the index must
        /// match the camera, because LoadRecorder uses CameraID for the profile lookup.
        /// </summary>
        public DroidVideoRecorderV1(FormsVideoRecorder recorder, Camera cam, int cameraID)
        {
            Camera = cam;
            this.CameraID = cameraID;
            Percentage = 0f;
            this.FormsRecorder = recorder;
            this.LoadRecorder();
            Task.Run(() =>
            {
                ffmpegc = new FfmpegController(Forms.Context, default(Java.IO.File), Resource.Raw.ffmpeg);
            });
            this.LiveVideoFeed = FormsRecorder;
            PM = (PowerManager)Forms.Context.GetSystemService("power");
        }
        protected MediaRecorder Recorder
        {
            get;
            set;
        }

        public Camera Camera { get; protected set; }

        CameraPreviewV1 PreviewSurface
        {
            get;
            set;
        }

        /// <summary>
        /// The preview is given the same Camera instance that the MediaRecorder records from.
        /// SwitchCamera goes through PreviewSurface, so this method must have run before
        /// SwitchCamera is called.
        /// </summary>
        public override ViewGroup CreatePreviewSuface()
        {
            this.PreviewSurface = new CameraPreviewV1(Forms.Context);
            this.PreviewSurface.PreviewCamera = this.Camera;

            return this.PreviewSurface;
        }

        /// <summary>
        /// Builds a fresh MediaRecorder: it turns on continuous-video focus for the rear camera
        /// when supported and takes the High camcorder profile for CameraID. It replaces the
        /// profile's frame size with the supported size nearest 1280x720, sets the sources before
        /// the profile as MediaRecorder requires, then sets the output file in the temp directory.
        /// </summary>
        public void LoadRecorder()
        {
            var camParams = Camera.GetParameters();
            Insights.Track("VideoRecorder", "Params", camParams == null ? "null" : camParams.ToString());

            if (FormsRecorder.Camera == CameraDevice.Rear && camParams.SupportedFocusModes != null && camParams.SupportedFocusModes.Contains("continuous-video"))
            {
                camParams.FocusMode = "continuous-video";
            }

            Camera.SetParameters(camParams);
            var profile = default(CamcorderProfile);
            profile = CamcorderProfile.Get(CameraID, CamcorderQuality.High);

            Insights.Track("VideoRecorder", "Profile", profile == null ? "null" : profile.ToString());

            Insights.Track("VideoRecorder", "SupportedVideoSize", camParams.SupportedVideoSizes == null ? "null" : camParams.SupportedVideoSizes.ToString());

            var sizes = camParams.SupportedVideoSizes;
            // A null list of video sizes means the device has no separate video sizes, so the
            // preview sizes are used instead.
            if (sizes == null)
                sizes = camParams.SupportedPreviewSizes;


            // Example: from 1920x1080, 1280x720 and 640x480, the result is 1280x720, since it has
            // the 16:9 ratio and a height difference of 0.
            var closeToIDealSize = ComputeOptimalPreviewSize(sizes, 1280, 720);


            Insights.Track("VideoRecorder", "ClosestToIdealIsNull", (closeToIDealSize == null).ToString());
            Insights.Track("VideoRecorder", "SupportedWidth", closeToIDealSize.Height.ToString());
            Insights.Track("VideoRecorder", "SupportedHeight", closeToIDealSize.Width.ToString());

           

            profile.VideoFrameHeight = closeToIDealSize.Height;
            profile.VideoFrameWidth = closeToIDealSize.Width;

         

            Recorder = new MediaRecorder();
            Recorder.SetCamera(this.Camera);
            Recorder.SetAudioSource(AudioSource.Camcorder);
            Recorder.SetVideoSource(VideoSource.Camera);
            Recorder.SetProfile(profile);
			// These values from MovieEncoding override the profile's audio settings. If one of
			// these calls throws, the calls after it are skipped and the profile's values stay in
			// place for those.
			try 
			{
				Recorder.SetAudioEncodingBitRate((int)this.FormsRecorder.MovieEncoding.AudioBitRate);
				Recorder.SetAudioSamplingRate((int)this.FormsRecorder.MovieEncoding.AudioSampleRate);
				Recorder.SetAudioChannels((int)this.FormsRecorder.MovieEncoding.AudioNoOfChannels);
			}
			catch (Exception) 
			{
			}
            // StopRecording rebuilds this same path from _videoContent_Temp, so that field must
            // not change between the start and the stop of a take.
            Recorder.SetOutputFile(Path.Combine(System.IO.Path.GetTempPath(),_videoContent_Temp + ".mp4"));
            System.Console.WriteLine(Path.Combine(System.IO.Path.GetTempPath(),_videoContent_Temp + ".mp4"));
        }

        public override void CleanUp()
        {
            this.Recorder.Release();
        }
        /// <summary>
        /// True while any camera instance is held.
        /// </summary>
        public override bool NeedCameraRelease
        {
            get
            {
                return Camera != null;
            }
        }
        public override void ReleaseCamera()
        {
            Camera.Release();
        }

        /// <summary>
        /// OpenOptimalCamera updates CameraID first, so the preview receives the index of the newly
        /// opened camera.
        /// </summary>
        public override void SwitchCamera(CameraDevice cameraID)
        {
            var camera = OpenOptimalCamera(cameraID);
            PreviewSurface.SwitchCamera(camera, this.CameraID);
        }

        public void SwitchCamera(Camera cam)
        {
            PreviewSurface.SwitchCamera(cam, this.CameraID);
        }

        /// <summary>
        /// Scans every camera index and tries to open each one whose facing matches the request;
        /// the last such camera that opens is returned. If none opens, it opens the last
        /// non-matching index, which is 0 when there are none. CameraID is set to the index of the
        /// returned camera. Example: with back camera 0 and front camera 1, a Front request records
        /// 0 as the fallback, opens 1, and sets CameraID to 1.
        /// </summary>
        public Camera OpenOptimalCamera(CameraDevice camera)
        {
            int frontCamID = 0;
            int backCamID = 0;
            Camera cam = null;
            Camera backCamera = null;
            var camInfo = new Camera.CameraInfo();

            for (int i = 0, count = Camera.NumberOfCameras; i < count; i++)
            {
                Camera.GetCameraInfo(i, camInfo);

                // && binds tighter than ||, so this reads as (front and Front requested) or (back
                // and Rear requested).
                if (camInfo.Facing == CameraFacing.Front && (camera == CameraDevice.Front) || (camInfo.Facing == CameraFacing.Back && (camera == CameraDevice.Rear)))
                {

                    try
                    {
                        cam = Camera.Open(i);
                        frontCamID = i;

                    }
                    catch (Java.Lang.RuntimeException e)
                    {
                        Insights.Report(e);
                    }

                }
                else
                {
                    try
                    {
                        backCamID = i;

                    }
                    catch (Java.Lang.RuntimeException e)
                    {
                        Insights.Report(e);
                    }
                }
            }
            // This fallback open has no try block, so a failure to open the camera here reaches
            // the caller.
            if (cam == null)
            {
                backCamera = Camera.Open(backCamID);
            }
            this.CameraID = cam == null ? backCamID : frontCamID;

            return cam == null ? backCamera : cam;
        }

        /// <summary>
        /// The first pass keeps sizes whose width/height ratio is within 0.2 of w/h and picks the
        /// one whose height is nearest h, keeping the earlier size on ties. If nothing passes the
        /// ratio test, the second pass ignores the ratio. A null or empty list yields null. Example
        /// for 1280x720 (ratio 1.78): 640x480 has ratio 1.33 and is skipped; 1920x1080 has a
        /// difference of 360; 1280x720 has a difference of 0 and wins.
        /// </summary>
        Camera.Size ComputeOptimalPreviewSize(IList<Camera.Size> sizes, int w, int h)
        {
            double ASPECT_TOLERANCE = 0.2;
            double targetRatio = (double)w / (double)h;


            if (sizes != null)
            {
                Insights.Track("VideoRecorder", "CameraIsNull", (Camera == null).ToString());
                Camera.Size optimalSize = null;
                double minDiff = double.MaxValue;

                int targetHeight = h;

                foreach (Camera.Size size in sizes)
                {
                    Insights.Track("VideoRecorder", "SizeIsNull", (size == null).ToString());
                    Insights.Track("VideoRecorder", "Size", size.Height + " " + size.Width);
                    double ratio = (double)size.Width / (double)size.Height;
                    if (Math.Abs(ratio - targetRatio) > ASPECT_TOLERANCE)
                        continue;
                    if (Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = Math.Abs(size.Height - targetHeight);
                    }
                }

                if (optimalSize == null)
                {
                    minDiff = double.MaxValue;
                    foreach (Camera.Size size in sizes)
                    {
                        Insights.Track("VideoRecorder", "FallBackSizeIsNull", (size == null).ToString());
                        Insights.Track("VideoRecorder", "FallBackSize", size.Height + " " + size.Width);
                        if (Math.Abs(size.Height - targetHeight) < minDiff)
                        {
                            optimalSize = size;
                            minDiff = Math.Abs(size.Height - targetHeight);
                        }
                    }
                }

                return optimalSize;
            }

            return null;
        }

        /// <summary>
        /// The stored value changes even when no camera is present. Turning the flash on prefers
        /// "torch" (continuous light for video) over "on", and turning it off uses "off". When no
        /// suitable mode is supported, the camera parameters are left untouched.
        /// </summary>
        public override bool ActiveFlash
        {
            get
            {
                return _activeFlash;
            }
            set
            {
                _activeFlash = value;
                if (Camera == null)
                {
                    System.Console.WriteLine("Null Camera");

                }
                else
                {
                    var camParams = Camera.GetParameters();
                    var flashModes = camParams.SupportedFlashModes;
                    if (flashModes == null)
                    {
                        flashModes = new List<string>();
                    }
                    string flashMode = string.Empty;
                    if (_activeFlash)
                    {
                        if (flashModes.Contains("torch"))
                        {
                            flashMode = "torch";
                        }
                        else if (flashModes.Contains("on"))
                        {
                            flashMode = "on";
                        }
                    }
                    else
                    {
                        if (flashModes.Contains("off"))
                        {
                            flashMode = "off";
                        }
                    }

                    if (!string.IsNullOrEmpty(flashMode))
                    {
                        camParams.FlashMode = flashMode;
                        Camera.SetParameters(camParams);
                    }
                }

            }
        }

        /// <summary>
        /// The counter gives every take distinct names; for example, the third take of "clip"
        /// records to "clip_Temp_3" with final name "clip3". The camera must be unlocked before
        /// Prepare so that MediaRecorder can use it. RecordingWillStart fires before
        /// Recorder.Start, and the timer starts only after recording has begun.
        /// </summary>
        public override void StartRecording(string videoContent)
        {
            try
            {
                recordCounter += 1;
                _videoContent_Temp = videoContent+"_Temp_"+recordCounter;            
                _videoContent_Final = videoContent+recordCounter;
                _videoContent_FinalToUpload = videoContent;
        
                LoadRecorder();
                Camera.Unlock();
                Recorder.Prepare();
                recorderEventArgs = new VideoRecorderEventArgs() { NativeFilePath = videoContent };
                // A new timer is created for each take; its Elapsed handler runs on a thread-pool
                // thread every 500 ms, not on the UI thread.
                recordingTime = new System.Timers.Timer();
                recordingTime.Interval = 500;
                recordingTime.Elapsed += OnTimedEvent;
                recordingTime.Enabled = true;
                LiveVideoFeed.RecordingWillStart(recorderEventArgs);
                Recorder.Start();
				recordingTime.Start ();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                // A take that did not start stops its timer, frees its recorder and locks the
                // camera again.
                if (recordingTime != null)
                    recordingTime.Stop();
                if (Recorder != null)
                {
                    Recorder.Reset();
                    Recorder.Release();
                    this.Recorder = null;
                }
                if (Camera != null)
                    Camera.Lock();
            }
        }
        private static object previousTimerIsRunningLock = new object();
        private static bool previousTimerIsRunning = false;

        /// <summary>
        /// The length is reported before time is advanced, so the first tick reports 0 s and the
        /// second reports 0.5 s.
        /// </summary>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            recorderEventArgs.VideoLength = TimeSpan.FromSeconds(time);
            time += 0.5;
            LiveVideoFeed.RecordingProgress(recorderEventArgs, null, 0);
        }

        /// <summary>
        /// Any exception is caught and logged. If Stop throws, the path is never added, so that
        /// take is left out of ComposeVideo.
        /// </summary>
        public override void StopRecording()
        {
            try
            {
                
				recordingTime.Stop();
                // Stop, Reset and Release must run in this order, the last two also when Stop
                // throws; Recorder is then null until the next LoadRecorder.
                try
                {
                    Recorder.Stop();
                }
                finally
                {
                    Recorder.Reset();
                    Recorder.Release();
                    this.Recorder = null;
                }
                var path = Path.Combine(System.IO.Path.GetTempPath(),_videoContent_Temp + ".mp4");
                PathList.Add(path);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// With several takes, every take is transcoded starting from VideoCounter; with exactly
        /// one take, only that file is transcoded.
        /// </summary>
        public override void ComposeVideo()
        {
            if (PathList.Count > 1)
                TranscodeAllVideos(VideoCounter);
            else
                Transcode(PathList[0]);
        }

        /// <summary>
        /// Uses the fixed temp name "Temp1" and starts the transcode without awaiting it, because
        /// TranscodeUpload is async void.
        /// </summary>
        public override void TransformExistingVideo(string filepath,string videoContent)
        {
            _videoContent_Final = videoContent;
            _videoContent_Temp= "Temp1";
            TranscodeUpload(filepath);
        }

        /// <summary>
        /// Reads rotation and duration from the file's metadata, where a missing or non-numeric
        /// duration becomes 0. It then scales the height to 480 keeping the aspect ratio, crops a
        /// 480x480 square, and writes the result to the temp directory under _videoContent_Final. A
        /// video count of 1 makes the callback report RecordingDidStop as soon as the pass
        /// completes.
        /// </summary>
        async void TranscodeUpload(string moviePath)
        {
            var dr2 = new MediaMetadataRetriever();

            await dr2.SetDataSourceAsync(moviePath);

            var meta = dr2.ExtractMetadata(MetadataKey.VideoHeight);
            var length = dr2.ExtractMetadata(MetadataKey.VideoWidth);

            var rotation = Convert.ToInt32(dr2.ExtractMetadata(MetadataKey.VideoRotation));

            var timespand = dr2.ExtractMetadata(MetadataKey.Duration);
            var timeDuration = 0;
            if (!int.TryParse(timespand, out timeDuration))
            {
                timeDuration = 0;
            }
            string numcores = "1";
            var _movieTempPath = Path.Combine(System.IO.Path.GetTempPath(), (_videoContent_Final + ".mp4"));
            var ffmpegc = new FfmpegController(Forms.Context, null, Resource.Raw.ffmpeg);

            var videoIn = new Clip() {Path = moviePath };
            var videoOut = new Clip() { Path =_movieTempPath};

            // For ffmpeg, transpose=1 rotates 90 degrees clockwise and transpose=2 rotates
            // counter-clockwise, so 90 and 270 degree recordings come out upright. The 180 and
            // default cases apply no rotation.
            if (rotation == 270)
            {
                videoOut.VideoFilter = "scale=-1:480,crop=480:480 , transpose=2";
            }
            else if (rotation == 90)
            {
                videoOut.VideoFilter = "scale=-1:480,crop=480:480 , transpose=1";
            }
            else if (rotation == 180)
            {
                videoOut.VideoFilter = "scale=-1:480,crop=480:480";
            }
            else            
            {
                  videoOut.VideoFilter = "scale=-1:480,crop=480:480";
            }


                    // ffmpeg runs on a thread-pool task, so this method returns before the
                    // transcode finishes; the outcome arrives through the callback.
                    Task.Run(() =>
                    {
                        ffmpegc.ScaleCropAndApplyFilterProperly(videoIn, videoOut, numcores.ToString(), true, new FirstPassShellCallback(_movieTempPath, this.LiveVideoFeed, _videoContent_Temp, TimeSpan.FromMilliseconds(timeDuration), 1, this));
                    });
                    System.Console.WriteLine("GREEK IS HERE 3");
                    System.Console.WriteLine(videoOut.Path);
        }

        /// <summary>
        /// Errors from Release are logged and swallowed, and WL is null afterwards in every case.
        /// </summary>
        public override void EnableIdleScreen()
        {
            if (WL != null)
            {
                try
                {
                    if (WL.IsHeld)
                        WL.Release();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
                finally
                {
                    WL = null;
                }
            }
        }

        /// <summary>
        /// Drops any earlier lock first, so at most one lock is held, then acquires a full wake
        /// lock that keeps the screen on. Errors from Release are not caught here, so a failing
        /// release skips the new acquire.
        /// </summary>
        public override void DisableIdleScreen()
        {
            if (WL != null)
            {
                try
                {
                    if (WL.IsHeld)
                        WL.Release();
                }
                finally
                {
                    WL = null;
                }
            }
            WL = PM.NewWakeLock(WakeLockFlags.Full, "Challenge");
            WL.Acquire();
        }
        PowerManager PM { get; set; }
        PowerManager.WakeLock WL { get; set; }
        /// <summary>
        /// Running conversion percentage, which FirstPassShellCallback adds to after each video.
        /// </summary>
        public override double Percentage { get; set; }
        /// <summary>
        /// Index passed to CamcorderProfile.Get; it is set by OpenOptimalCamera or by the second
        /// constructor.
        /// </summary>
        public int CameraID { get; protected set; }
    }
}
