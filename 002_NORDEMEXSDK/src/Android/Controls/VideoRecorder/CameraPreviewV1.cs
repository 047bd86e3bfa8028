using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Views;

namespace NORDEMEX.SDK.Android.Controls.VideoRecorder
{
    /// <summary>
    /// Shows the live picture of the recorder's camera (first camera API) in a TextureView that fills
    /// the view. The preview runs while both a camera and the texture's surface are there.
    /// </summary>
    public class CameraPreviewV1 : ViewGroup, TextureView.ISurfaceTextureListener
    {
        private readonly TextureView textureView;
        private SurfaceTexture surfaceTexture;
        private Camera previewCamera;
        private int cameraId;

        public CameraPreviewV1(Context context) : base(context)
        {
            textureView = new TextureView(context);
            textureView.SurfaceTextureListener = this;
            AddView(textureView);
        }

        /// <summary>
        /// The recorder that records from the previewed camera.
        /// </summary>
        public IDroidVideoRecorder Recorder { get; set; }

        public Camera PreviewCamera
        {
            get { return previewCamera; }
            set
            {
                StopPreview();
                previewCamera = value;
                StartPreview();
            }
        }

        /// <summary>
        /// Moves the preview to another opened camera; cameraId is its index, which tells how it is
        /// mounted.
        /// </summary>
        public void SwitchCamera(Camera camera, int cameraId)
        {
            this.cameraId = cameraId;
            PreviewCamera = camera;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            textureView.Layout(0, 0, r - l, b - t);
        }

        private void StartPreview()
        {
            if (previewCamera == null || surfaceTexture == null)
                return;
            // The picture is turned upright for a portrait screen: by the camera's mounting angle,
            // mirrored for a front camera.
            var info = new Camera.CameraInfo();
            Camera.GetCameraInfo(cameraId, info);
            previewCamera.SetDisplayOrientation(info.Facing == CameraFacing.Front ? (360 - info.Orientation) % 360 : info.Orientation);
            previewCamera.SetPreviewTexture(surfaceTexture);
            previewCamera.StartPreview();
        }

        private void StopPreview()
        {
            if (previewCamera != null && surfaceTexture != null)
                previewCamera.StopPreview();
        }

        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            surfaceTexture = surface;
            StartPreview();
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            StopPreview();
            surfaceTexture = null;
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }
    }
}
