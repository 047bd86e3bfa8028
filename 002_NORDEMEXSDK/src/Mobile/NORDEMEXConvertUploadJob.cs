/*
 * Holds the inputs, flags and result state of one convert-and-upload job as public fields that
 * other code fills in and reads. Its only behaviour is in UploadPercentage. Reads and writes of
 * that value take objlock, and each write then raises OnJobProgress on the setter's thread.
 */
using System.Threading.Tasks;
using NORDEMEX.Infrastructure;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Mobile;

namespace NORDEMEX.SDK.Mobile
{
	public class NORDEMEXConvertUploadJob {
		public NORDEMEX.Infrastructure.HyperMedia.HyperStoreSynchronizer HyperSynchronizer;
		public NORDEMEX.Infrastructure.HyperMedia.NetStore RemoteNetHyperStore;
		public string LocalFileName;
		public string UploadServerProtocol;
		public string UploadServerDns; 
		public string UploadServerPort;
		/// <summary>
		/// Each completion source is created with the job and can be completed only once, so code
		/// awaiting it sees a single result per job object.
		/// </summary>
		public TaskCompletionSource<bool> AssetTaskComplete = new TaskCompletionSource<bool> ();
		public NORDEMEX.Infrastructure.HyperMedia.HyperAsset LocalAsset;
		public int StandardRotation;
		public bool UploadAfterConvert = true;
		public bool CacheTSFileAfterUpload = true;
		public delegate void JobProgressUpdateDelegate( NORDEMEXConvertUploadJob job);
		public event JobProgressUpdateDelegate OnJobProgress;
		public TaskCompletionSource<bool> UploadTaskComplete = new TaskCompletionSource<bool> ();
		public bool SuccessfulAssetCreation = false;
		public bool SuccessfulUploadtoNode = false;
		public object Tag { get; set; }
		public System.IO.Stream LocalFileStream;

		public object objlock = new object ();
		private float _uploadPercentage;
		public float UploadPercentage {
			get {
				lock (objlock) {
					return _uploadPercentage;
				}
			}
			set {
				lock(objlock) {
					_uploadPercentage = value;
				}
				// The event is raised after the lock is released, so a handler can read
				// UploadPercentage without blocking on objlock.
				if (OnJobProgress != null) {
					OnJobProgress (this);
				}
			}
		}
	}
}
