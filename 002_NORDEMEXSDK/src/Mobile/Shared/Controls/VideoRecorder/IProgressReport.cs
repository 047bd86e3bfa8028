/*
 * Exposes a progress value and the identifier of an upload.
 */
using System;

namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
	public interface IProgressReport
	{
		float Progress { get; set; }
		string UploadId { get; set;}
	}
}
