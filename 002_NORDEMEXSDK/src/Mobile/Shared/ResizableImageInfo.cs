namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// An image that stretches between its cap insets, which keep their size.
    /// </summary>
    public class ResizableImageInfo
    {
        public ResizableImageInfo(string fileName, EdgeInsets capInsets)
        {
            FileName = fileName;
            CapInsets = capInsets;
        }

        public string FileName { get; }
        public EdgeInsets CapInsets { get; }
    }
}
