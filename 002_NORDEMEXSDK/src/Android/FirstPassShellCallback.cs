/*
 * Holds two ffmpeg shell callbacks, both treating exit code 0 as success. FirstPassShellCallback
 * follows one transcode pass: ShellOut turns "frame=" output lines into this video's share of the
 * progress. Its ProcessComplete adds that share to the recorder's Percentage and stores the output
 * path in VideoList. It then reports completion, starts the next video, or joins all videos once
 * the last one is done. SecondPassShellCallback copies the finished file to Test.mp4 in external
 * storage and reports the result.
 */
using System;
using Android.Runtime;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Org.Ffmpeg.Android.ShellUtils;
using System.IO;
using Android.OS;
using Org.Ffmpeg.Android;

namespace NORDEMEX.SDK.Android
{
    public class SecondPassShellCallback : Java.Lang.Object, IShellCallback
    {
        string path;
        FormsVideoRecorder _recorder;
        public SecondPassShellCallback(string MoviePath, FormsVideoRecorder recorder)
        {
            path = MoviePath;

            _recorder = recorder;
        }
        public void ProcessComplete(int p0)
        {


            if (p0 != 0)
            {
                _recorder.RecordingDidStop(new VideoRecorderEventArgs() { Success = false });
                return;
            }
            // Any existing copy is deleted first, because File.Copy without overwrite throws when
            // the target exists.
            var filepath = Path.Combine(global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Test.mp4");
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            File.Copy(path, filepath);
            _recorder.RecordingDidStop(new VideoRecorderEventArgs()
            {
                Success = true
            });
        }
        public void ShellOut(string p0)
        {

        }

    }

    public class FirstPassShellCallback : Java.Lang.Object, IShellCallback
    {
        string _moviePath;
        string _videoContent;
        FormsVideoRecorder _recorder;
        DateTime StartDate;
        IDroidVideoRecorder droidvideorecorder;

        public FirstPassShellCallback(string moviePath, FormsVideoRecorder recorder, string videoContent, TimeSpan videoDuration, int videoCount, IDroidVideoRecorder droidVideoRecorder)
        {
            StartDate = DateTime.Now;

            droidvideorecorder = droidVideoRecorder;
            VideoCount = videoCount;
            _moviePath = moviePath;
            _recorder = recorder;

            _videoContent = videoContent;

            VideoDuration = videoDuration;
            // Example: a 10 s video at 30 fps gives 300 frames, the denominator used for progress
            // in ShellOut.
            TotalFrame = VideoDuration.TotalSeconds * recorder.MovieEncoding.FrameRate;
        }
        TimeSpan VideoDuration { get; set; }
        double TotalFrame { get; set; }
        public double VideoCount { get; private set; }


        public void ProcessComplete(int p0)
        {
            var TimeProcessed = (DateTime.Now - StartDate).TotalSeconds;


            // Progress still holds the last share computed in ShellOut, so Percentage accumulates
            // across the videos of a multi-video job.
            droidvideorecorder.Percentage +=  Progress;
            _recorder.VideoConversionProgressChanged((int)(droidvideorecorder.Percentage));


            var filepath = Path.Combine(global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, _videoContent + VideoCount.ToString() + ".mp4");

            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            if (p0 != 0)
            {
                _recorder.RecordingDidStop(new VideoRecorderEventArgs() { Success = false });
                return;
            }

            droidvideorecorder.VideoList.Add(_moviePath);

            if (VideoCount == 1)
            {
                _recorder.RecordingDidStop(new VideoRecorderEventArgs()
                {
                    Success = true
                });
            }
            else
            {
                // Each completed pass starts the next transcode until VideoCounter reaches
                // VideoCount, so the videos are processed one after another.
                if (droidvideorecorder.VideoCounter < VideoCount)
                {
                    droidvideorecorder.TranscodeAllVideos(droidvideorecorder.VideoCounter);
                }
                else
                {
                    if (droidvideorecorder.IsLastVideo)
                        droidvideorecorder.JoinVideosToUpload(droidvideorecorder.VideoList);
                }
            }
        }

        public void ShellOut(string msg)
        {
            // Takes the first whole-number token after splitting on spaces. Example: "frame=  150
            // fps=30" skips "frame=" and the empty tokens and parses 150. With 300 total frames
            // and 2 videos, Progress is 150*100/300/2 = 25.
            if (msg.StartsWith("frame="))
            {
                string[] vals = msg.Split(new char[] { ' ' });

                int framenumber = 0;

                foreach (string val in vals)
                {
                    if (string.IsNullOrWhiteSpace(val))
                        continue;

                    if (int.TryParse(val, out framenumber))
                        break;

                }

                // A zero duration makes TotalFrame 0, so no progress is computed in that case.
                if (this.VideoDuration.TotalMilliseconds != 0)
                {
                    Progress = framenumber * 100 / TotalFrame / VideoCount;
                    if (Progress > 100)
                    {
                        droidvideorecorder.Percentage = 100;
                    }
                    _recorder.VideoConversionProgressChanged((int)droidvideorecorder.Percentage+(int)Progress);
				}
            }
        }
        double Progress;
    }
}
