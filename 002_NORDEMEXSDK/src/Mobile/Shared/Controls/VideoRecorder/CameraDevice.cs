/*
 * Identifies which camera, rear or front, recording should use.
 */
namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
	public enum CameraDevice
	{
		Rear,
		Front
	}
}
