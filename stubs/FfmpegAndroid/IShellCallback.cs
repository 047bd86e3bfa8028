// Replaces the ffmpeg-android ShellUtils.ShellCallback: told each output line of an ffmpeg run,
// then its exit code.
namespace Org.Ffmpeg.Android.ShellUtils
{
	public interface IShellCallback
	{
		void ShellOut (string p0);

		void ProcessComplete (int p0);
	}
}
