using System.Threading.Tasks;

namespace NorneRix.Framework
{
    public partial class FormsVideoRecorder
    {
        /// <summary>
        /// The native recorder already writes the clip at MovieEncoding's size and bit rates, so no
        /// further pass is made; true when the clip has a local file to upload.
        /// </summary>
        Task<bool> CompressVideo(CachedContent content)
        {
            return Task.FromResult(!string.IsNullOrWhiteSpace(content?.LocalFilename));
        }
    }
}
