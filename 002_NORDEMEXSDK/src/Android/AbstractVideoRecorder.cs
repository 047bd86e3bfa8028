/*
 * Abstract Android base for a segmented video recorder: subclasses supply the camera, preview and
 * recording members, and this class post-processes recorded clips with ffmpeg. TranscodeAllVideos
 * transcodes one PathList entry per call, by index, into a 480x480 square that is rotated
 * according to which camera is in use. With several source clips each output is a numbered part
 * file; with one clip the output is written directly as the final upload file. JoinVideosToUpload
 * later concatenates a list of parts into that same upload file. Subclasses set the file-name
 * fields the output paths are built from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using Android.Content;
using Android.Hardware;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Org.Ffmpeg.Android;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NORDEMEX.SDK.Android
{
    public abstract class AbstractVideoRecorder : IDroidVideoRecorder
    {
        /// <summary>
        /// Source clip paths, read by index in TranscodeAllVideos; their count also decides whether
        /// Transcode writes numbered parts or the final upload file.
        /// </summary>
        protected List<String> PathList = new List<String>();
        protected string FfmpegCommand;
        public List<string> VideoList { get; set; } = new List<String>();
        protected int recordCounter = 0;
        protected string _videoContent_Temp;
        protected string _videoContent_Final;
        protected string _videoContent_FinalToUpload;
        protected System.Timers.Timer recordingTime;
        /// <summary>
        /// Suffix for part file names, advanced once per Transcode call, so parts are named _0, _1,
        /// ... in call order.
        /// </summary>
        int countVideos = 0;
        readonly double recordTimeIntervalMS = 500;

        public AbstractVideoRecorder()
        {
        }

        protected FormsVideoRecorder FormsRecorder { get; set; }
        public int VideoCounter { get; protected set; }
        public bool IsLastVideo { get; set; }
        protected FfmpegController ffmpegc { get; set; }
        protected FormsVideoRecorder LiveVideoFeed { get; set; }
        public abstract double Percentage { get; set; }
        public abstract bool ActiveFlash { get; set; }
        public abstract bool NeedCameraRelease { get; }
        public abstract void CleanUp();
        public abstract void StartRecording(string recordingPath);
        public abstract void StopRecording();
        public abstract void DisableIdleScreen();
        public abstract void EnableIdleScreen();
        public abstract void ComposeVideo();
        public abstract void SwitchCamera(CameraDevice cameraId);
        public abstract ViewGroup CreatePreviewSuface();
        public abstract void ReleaseCamera();
        public abstract void TransformExistingVideo(string filepath, string videoContent);

        public void TranscodeAllVideos(int b)
        {
            // Checked before the increment below, so with three entries in VideoList the call made
            // while VideoCounter is 3 sets the flag.
            if (VideoCounter == VideoList.Count)
                IsLastVideo = true;

            if (PathList != null)
                Transcode(PathList[b]);

            // Advances on every call, including when no transcode was started.
            VideoCounter++;
        }

        public void JoinVideosToUpload(List<String> VideoList)
        {
            // Holds the path of the list file, not a command line; ConcatVideoFiles receives it as
            // its input.
            FfmpegCommand = System.IO.Path.GetTempPath() + @"files.txt";
            System.IO.StreamWriter list = new System.IO.StreamWriter(Path.GetTempPath() + @"files.txt");
            foreach (String video in VideoList)
            {
                // Each line uses the ffmpeg concat list form file 'path', in VideoList order,
                // which sets the order of the joined video.
                list.WriteLine("file \'" + video + "\'");
            }
            list.Close();

            var finalVideoFile = Path.Combine(Path.GetTempPath(), _videoContent_FinalToUpload + ".mp4");
            // A file left from an earlier run is removed so the concatenation writes a fresh file.
            if (File.Exists(finalVideoFile))
            {
                File.Delete(finalVideoFile);
            }

            Clip videoUpload = new Clip();
            videoUpload.Path = finalVideoFile;
            ffmpegc.ConcatVideoFiles(FfmpegCommand, videoUpload, new SecondPassShellCallback(finalVideoFile, LiveVideoFeed));
        }

        protected async void Transcode(String moviePath)
        {
            var media = new MediaMetadataRetriever();

            // Awaited so the metadata below is read only after the source has been opened.
            await media.SetDataSourceAsync(moviePath); ;

            var strHeight = media.ExtractMetadata(MetadataKey.VideoHeight);
            var strWidth = media.ExtractMetadata(MetadataKey.VideoWidth);
            // Convert.ToInt32 returns 0 for a null string, so a clip without rotation metadata is
            // handled as unrotated.
            var strRotation = Convert.ToInt32(media.ExtractMetadata(MetadataKey.VideoRotation));
            var strDuration = media.ExtractMetadata(MetadataKey.Duration);

            int timeDuration = 0;
            // Duration is in milliseconds; an unreadable value becomes 0 before it is passed to
            // the callback as a TimeSpan.
            if (!int.TryParse(strDuration, out timeDuration))
            {
                timeDuration = 0;
            }

            string numcores = "1";
            string _movieTempPath;
            // Several clips produce numbered parts for a later join; a single clip goes straight
            // to the upload file name.
            if (PathList.Count > 1)
                _movieTempPath = Path.Combine(Path.GetTempPath(), _videoContent_Final + "_" + countVideos.ToString() + ".mp4");
            else
                _movieTempPath = Path.Combine(Path.GetTempPath(), _videoContent_FinalToUpload + ".mp4");
            Clip videoIn = new Clip();
            videoIn.Path = moviePath;
            // The filters below scale to 480 pixels high keeping aspect ratio, crop a centred
            // 480x480 square, and transpose=1 or 2 rotate by 90 degrees clockwise or
            // counter-clockwise; a front-camera 640x480 clip with rotation 0 has width greater
            // than height, so it gets transpose=2.
            Clip videoOut = new Clip();
            videoOut.Path = _movieTempPath;

            //Orientation the same as the camera
            if (FormsRecorder.Camera == CameraDevice.Front)
            {
                // Front-camera clips get a transpose only when rotation is 0; otherwise they are
                // only scaled and cropped.
                if (strRotation == 0)
                    videoOut.VideoFilter = Convert.ToInt32(strWidth) > Convert.ToInt32(strHeight) ?
                    "scale=-1:480,crop=480:480 , transpose=2" : "scale=-1:480,crop=480:480 , transpose=1";
                else
                    videoOut.VideoFilter = "scale=-1:480,crop=480:480";
            }
            else
            {
                //Orientation opposite of the camera
                videoOut.VideoFilter = Convert.ToInt32(strWidth) > Convert.ToInt32(strHeight) ?
                    "scale=-1:480,crop=480:480 , transpose=1" : "scale=-1:480,crop=480:480";
            }


            // Encoding starts on a background task that is not awaited, so Transcode returns
            // before ffmpeg finishes; completion is reported through FirstPassShellCallback.
            System.Threading.Tasks.Task.Run(() =>
            {
                ffmpegc.ScaleCropAndApplyFilterProperly(videoIn, videoOut, numcores, true, new FirstPassShellCallback(_movieTempPath, LiveVideoFeed, _videoContent_Temp, TimeSpan.FromMilliseconds(timeDuration), PathList.Count, this));
            });

            // The output path was already built, so this increment only affects the name chosen by
            // the next call.
            countVideos++;
        }
    }
}
