// The library's resource ids, as the Android build numbers them (the app's Resource.designer.cs
// holds the same values).
[assembly: global::Android.Runtime.ResourceDesignerAttribute("NORDEMEX.SDK.Android.Resource", IsApplication = false)]

namespace NORDEMEX.SDK.Android
{
    public partial class Resource
    {
        public partial class Raw
        {
            // aapt resource value: 0x7f050000
            public static int ffmpeg = 2131034112;
        }
    }
}
