using NORDEMEX.Services;
using NORDEMEX.Services.Logging;

#if __ANDROID__

using NORDEMEX.SDK.Android;

#else

using NORDEMEX.SDK.Android;

#endif

namespace NORDEMEX.SDK.Android.Controls
{
    public static class Renderers
    {
        public static void Init()
        {
        }
    }
}
