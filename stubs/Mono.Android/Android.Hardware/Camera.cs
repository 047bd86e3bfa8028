// Stands in for Mono.Android's Android.Hardware.Camera (android.hardware.Camera, the first camera
// API): the stand-in phone's two cameras, a back one (0) with flash and continuous video focus and
// a front one (1). A camera opens for one user at a time, until released; its parameters are kept
// as set.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Hardware
{
	[Register ("android/hardware/Camera", DoNotGenerateAcw = true)]
	public class Camera : Java.Lang.Object
	{
		// What each camera of the phone is: facing, mounting orientation, flash and focus modes, sizes.
		static readonly CameraInfo[] infos = {
			new CameraInfo { Facing = CameraFacing.Back, Orientation = 90 },
			new CameraInfo { Facing = CameraFacing.Front, Orientation = 270 },
		};
		static readonly bool[] opened = new bool [infos.Length];

		readonly int cameraId;
		Parameters parameters;
		bool released;

		Camera (int cameraId)
		{
			this.cameraId = cameraId;
			var back = infos [cameraId].Facing == CameraFacing.Back;
			parameters = new Parameters {
				FlashMode = back ? "off" : null,
				FocusMode = back ? "auto" : "fixed",
				SupportedFlashModes = back ? new List<string> { "off", "auto", "on", "torch" } : null,
				SupportedFocusModes = back ? new List<string> { "auto", "continuous-video", "continuous-picture" } : new List<string> { "fixed" },
				SupportedPreviewSizes = back ? Sizes (1920, 1080, 1280, 720, 640, 480) : Sizes (1280, 720, 640, 480),
				SupportedVideoSizes = back ? Sizes (1920, 1080, 1280, 720, 640, 480) : Sizes (1280, 720, 640, 480),
			};
		}

		static IList<Size> Sizes (params int[] dims)
		{
			var sizes = new List<Size> ();
			for (int i = 0; i + 1 < dims.Length; i += 2)
				sizes.Add (new Size (dims [i], dims [i + 1]));
			return sizes;
		}

		public static int NumberOfCameras {
			get { return infos.Length; }
		}

		public static void GetCameraInfo (int cameraId, CameraInfo cameraInfo)
		{
			cameraInfo.Facing = infos [cameraId].Facing;
			cameraInfo.Orientation = infos [cameraId].Orientation;
		}

		public static Camera Open (int cameraId)
		{
			lock (opened) {
				if (cameraId < 0 || cameraId >= infos.Length || opened [cameraId])
					throw new Java.Lang.RuntimeException ("Fail to connect to camera service");
				opened [cameraId] = true;
			}
			return new Camera (cameraId);
		}

		// The largest video size of a camera, the size its high-quality profile records at.
		internal static Size LargestVideoSize (int cameraId)
		{
			return new Camera (cameraId).parameters.SupportedVideoSizes [0];
		}

		public Parameters GetParameters ()
		{
			return parameters.Copy ();
		}

		public void SetParameters (Parameters @params)
		{
			CheckOpen ();
			parameters = @params.Copy ();
		}

		public int DisplayOrientation { get; private set; }

		public void SetDisplayOrientation (int degrees)
		{
			DisplayOrientation = degrees;
		}

		public SurfaceTexture PreviewTexture { get; private set; }

		public void SetPreviewTexture (SurfaceTexture surfaceTexture)
		{
			PreviewTexture = surfaceTexture;
		}

		public bool Previewing { get; private set; }

		public void StartPreview ()
		{
			CheckOpen ();
			Previewing = true;
		}

		public void StopPreview ()
		{
			Previewing = false;
		}

		// Lets a media recorder take the camera (and lock it again when done).
		public void Unlock ()
		{
			CheckOpen ();
		}

		public void Lock ()
		{
			CheckOpen ();
		}

		public void Release ()
		{
			if (released)
				return;
			released = true;
			Previewing = false;
			lock (opened)
				opened [cameraId] = false;
		}

		void CheckOpen ()
		{
			if (released)
				throw new Java.Lang.RuntimeException ("Camera is being used after Camera.release() was called");
		}

		[Register ("android/hardware/Camera$CameraInfo", DoNotGenerateAcw = true)]
		public class CameraInfo : Java.Lang.Object
		{
			public CameraFacing Facing { get; set; }
			public int Orientation { get; set; }
		}

		[Register ("android/hardware/Camera$Parameters", DoNotGenerateAcw = true)]
		public class Parameters : Java.Lang.Object
		{
			internal Parameters ()
			{
			}

			public string FlashMode { get; set; }
			public string FocusMode { get; set; }
			public IList<string> SupportedFlashModes { get; internal set; }
			public IList<string> SupportedFocusModes { get; internal set; }
			public IList<Size> SupportedPreviewSizes { get; internal set; }
			public IList<Size> SupportedVideoSizes { get; internal set; }

			internal Parameters Copy ()
			{
				return (Parameters) MemberwiseClone ();
			}

			// Flattened as key=value pairs, as Android does.
			public override string ToString ()
			{
				return "flash-mode=" + FlashMode + ";focus-mode=" + FocusMode;
			}
		}

		[Register ("android/hardware/Camera$Size", DoNotGenerateAcw = true)]
		public class Size : Java.Lang.Object
		{
			public Size (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}
	}

	public enum CameraFacing
	{
		Back = 0,
		Front = 1,
	}
}
