/*
 * Wraps a Content item with local video state: it copies a Content, tracks a local file by
 * LocalId, and runs the upload of a recorded clip. RecordingWillStart resets state and gives a
 * fresh LocalId, RecordingDidStop marks the item Uploading and starts UploadDataAsync, and
 * WaitUntilUploadedAsync hands out tasks that complete when that upload raises onUploadFinished.
 * canceledUploads ties the steps together: an upload overtaken by a new recording is recognised by
 * its old LocalId and its result is discarded. The file helper and HUD services come from
 * DependencyService.
 */
using System;
using NorneRix.DataObjects;
using System.Threading.Tasks;
using NorneRix.Proxies;
using NorneRix.Communication;
using Xamarin.Forms;

using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;
using NorneRix.DataFilters;

namespace NorneRix.Framework
{
    public class CachedContent : Content
    {		
        /// <summary>
        /// Json.NET leaves this out of serialization, like the other JsonIgnore members here.
        /// </summary>
        [JsonIgnore]
        public double RotationToUseForPlayback;

        /// <summary>
        /// Set by FormsVideoPlayer as playback starts and stops.
        /// </summary>
        [JsonIgnore]
        public bool IsPlaying;

        [JsonIgnore]
        public string UploadStatus { get; private set; } = string.Empty;
        /// <summary>
        /// LocalIds of uploads overtaken by a new recording; UploadDataAsync and
        /// HandleProgressUpdated check it, and UploadDataAsync removes an id once its upload
        /// returns.
        /// </summary>
        List<string> canceledUploads = new List<string>();

        /// <summary>
        /// Sources from WaitUntilUploadedAsync, completed first in, first out, one per
        /// onUploadFinished handler call.
        /// </summary>
        Queue<TaskCompletionSource<bool>> uploadTcs = new Queue<TaskCompletionSource<bool>>();

        public CachedContent() : base() { }

        public CachedContent(Content cloneFromContent) : this()
        {
            this.Id = cloneFromContent.Id;
            this.Created = cloneFromContent.Created;
            this.LastUpdated = cloneFromContent.LastUpdated;

            Type = cloneFromContent.Type;
            Text = cloneFromContent.Text;
            Width = cloneFromContent.Width;
            Height = cloneFromContent.Height;
            Format = cloneFromContent.Format;
            ResourceId = cloneFromContent.ResourceId;
            ResourceNodeId = cloneFromContent.ResourceNodeId;
            foreach (var kv in cloneFromContent.Context)
            {
                Context.Add(kv.Key, kv.Value);
            }
            this.Rotation = cloneFromContent.Rotation;
            // A video whose Url is blank fails the check below.
            Url = cloneFromContent.Url;
            ThumbnailUrl = cloneFromContent.ThumbnailUrl;
            HlsUrl = cloneFromContent.HlsUrl;
            // The throw is caught right below: a video missing ResourceId or Url is reported to
            // Insights with its key fields and turned into Text content, so this check never
            // escapes the constructor.
            try {
                if (Type == ContentType.Video && (string.IsNullOrWhiteSpace(ResourceId) || string.IsNullOrWhiteSpace (Url)))
                {
                    throw new Exception("Broken Video Content");
                }
            } catch (Exception ex) {
                ex.Data.Add("Id", Id);
                ex.Data.Add ("Created", this.Created);
                ex.Data.Add("Text", this.Text);
                ex.Data.Add("Url", this.Url ?? "null");
                ex.Data.Add("HlsUrl", this.HlsUrl ?? "null");
                ex.Data.Add("ResourceId", this.ResourceId ?? "null");
                Xamarin.Insights.Report(ex);
                this.Type = ContentType.Text;
                // A blank Text becomes an empty string rather than staying null or whitespace.
                if (string.IsNullOrWhiteSpace (this.Text)) {
                    this.Text = string.Empty;
                }
            } 
			// A video reaching this point passed the check above, since a failing one is now Text;
			// its status starts at NoLocalData before Cache runs.
			if (Type == ContentType.Video && !string.IsNullOrWhiteSpace(ResourceId))
            {
                CachedContentStatus = CachedContentStatus.NoLocalData;
                Cache();
            }
        }
            
        [JsonIgnore]
        public string LocalId {
            get {
                // The id lives in Context under the key LocalId; a missing key or a non-string
                // value reads as null.
                if (Context.ContainsKey("LocalId"))
                {
                    return Context["LocalId"] as string;
                }
                return null;
            }
            set {
                // Removing first keeps Add from meeting an existing LocalId entry.
                if (Context.ContainsKey ("LocalId")) {
                    Context.Remove ("LocalId");
                }
                Context.Add("LocalId",value);
            }
        }

        [JsonIgnore]
        public CachedContentStatus CachedContentStatus { get; private set; }

        [JsonIgnore]
        public string LocalFilename
        {
            get {
                string f = null;
                // The first non-blank of LocalId, ResourceId and Id wins: with LocalId "a1" and
                // ResourceId "r9" the name is "a1.mp4"; with all three blank the result is null.
                if (!string.IsNullOrWhiteSpace(LocalId)) {
                    f = string.Format ("{0}.mp4", LocalId);
                }else if (!string.IsNullOrWhiteSpace(ResourceId))
                {
                    f = string.Format ("{0}.mp4", ResourceId);
                }else if (!string.IsNullOrWhiteSpace(Id))
                {
					f = string.Format ("{0}.mp4", Id);
                }
                return f;
            }
        }

        public void Reset()
        {
            IContentFileHelper fileHelper = DependencyService.Get<IContentFileHelper>();
            // The file is deleted before the ids are cleared, because LocalFilename is built from
            // them; clearing first would point it at the name built from Id.
            if (!string.IsNullOrWhiteSpace(ResourceId))
            {
                fileHelper.DeleteFile(LocalFilename);
            }
            ResourceId = null;
            LocalId = null;
            CachedContentStatus = CachedContentStatus.Empty;
        }

        public void RecordingWillStart()
        {
            // An upload still running is marked cancelled by its LocalId, so when it returns
            // UploadDataAsync deletes its file and leaves the new recording's state alone.
            if (CachedContentStatus == CachedContentStatus.Uploading)
            {
                canceledUploads.Add(LocalId);
            }
            Reset();

            // The fresh GUID becomes the file name base through LocalFilename, keeping the new
            // clip apart from a cancelled upload's file.
            LocalId = Guid.NewGuid().ToString();
            CachedContentStatus = CachedContentStatus.Recording;
        }

        /// <summary>
        /// The recorded clip is on the phone: its upload starts at once, and WaitUntilUploadedAsync
        /// waits for it.
        /// </summary>
        public void RecordingDidStop()
        {
            PreparedForUploadDataAsync();
            UploadDataAsync().LogOnFaulted();
        }

        /// <summary>
        /// Raised once per UploadDataAsync run after AppendDataAsync returns, on the cancel,
        /// failure and success paths alike.
        /// </summary>
        private event EventHandler onUploadFinished;
        private void FireUploadedEndedEvent()
        {
            // Copying to a local before the null check keeps an unsubscribe between check and call
            // from leaving a null delegate.
            var handler = this.onUploadFinished;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// Must run before UploadDataAsync, which throws unless the status is Uploading.
        /// </summary>
        public void PreparedForUploadDataAsync()
        {
            CachedContentStatus = CachedContentStatus.Uploading;
        }

        public async Task UploadDataAsync()
        {
            // The id and file name are captured before the await, since RecordingWillStart may
            // replace LocalId while the upload runs; the captured values still name this upload's
            // clip.
            var id = LocalId;
            var fn = LocalFilename;
            Response<string> response;
            if (CachedContentStatus != CachedContentStatus.Uploading)
            {
                throw new ArgumentException("You must call PreparedForUploadDataAsync first");
            }
            IContentFileHelper fileHelper = DependencyService.Get<IContentFileHelper>();
            response = await fileHelper.AppendDataAsync(this, new Progress<ProgressReport> (HandleProgressUpdated));
            // A cancelled upload is dropped without touching ResourceId or status, which by now
            // belong to the newer recording; waiters still get the event and see that recording's
            // status.
            if (canceledUploads.Contains(id))
            {
                canceledUploads.Remove(id);
                fileHelper.DeleteFile(fn);
                FireUploadedEndedEvent();
                return;
            }
            // On failure ResourceId stays as it was, and waiters are released with false because
            // the status is not HasLocalData.
            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning("fileHelper.AppendDataAsync", response, id);

                CachedContentStatus = CachedContentStatus.UploadFailed;
                FireUploadedEndedEvent();
                return;
            }

            // The response result becomes the ResourceId, and the HasLocalData status is what
            // makes waiters resolve true.
            ResourceId = response.Result;
            CachedContentStatus = CachedContentStatus.NoLocalData;

            CachedContentStatus = CachedContentStatus.HasLocalData;
            FireUploadedEndedEvent();
        }

        void HandleProgressUpdated(ProgressReport report)
        {
            // Progress from a cancelled upload is not shown, so it cannot overwrite the HUD for
            // the recording that replaced it.
            if (canceledUploads.Contains(report.UploadId))
                return;
            IHudService hud = DependencyService.Get<IHudService>();
            hud.SetProgress (report.Progress, "Uploading ");
        }

        public async Task Cache()
        {
            IContentFileHelper fileHelper = DependencyService.Get<IContentFileHelper>();

        }

        public Task<bool> WaitUntilUploadedAsync()
        {
            var tcs = new TaskCompletionSource<bool>();
            // Waiting during recording is refused outright, since no upload has started yet.
            if (CachedContentStatus == CachedContentStatus.Recording)
            {
                throw new Exception("Content is still Recording");
            }
            // Only a video that is Uploading is waited on; any other status, such as HasLocalData
            // or UploadFailed, resolves true at once.
            if (Type != ContentType.Video || CachedContentStatus != CachedContentStatus.Uploading)
            {
                tcs.TrySetResult(true);
                return tcs.Task;
            }
            // Each waiter enqueues its source and subscribes one more handler, so two waiters mean
            // two handler calls on the next event, each dequeuing one source.
            uploadTcs.Enqueue(tcs);
            onUploadFinished += HandleonUploadFinished;
            return tcs.Task;
        }

        void HandleonUploadFinished (object sender, EventArgs e)
        {
            // The handler removes itself, so a waiter is released by one upload's end only, and a
            // later upload needs new waiters.
            onUploadFinished -= HandleonUploadFinished;
            if (uploadTcs.Count > 0)
            {
                var tcs = uploadTcs.Dequeue();
                // True only after a successful upload; the cancel and failure paths give false.
                var result = CachedContentStatus == CachedContentStatus.HasLocalData;
                tcs.TrySetResult(result);
            }
        }
    }
}
