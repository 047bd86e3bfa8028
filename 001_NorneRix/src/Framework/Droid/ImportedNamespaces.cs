// Namespaces that the Droid files import and use nothing from: the app's own that hold no type,
// and the outside libraries' whose types the app does not use (so their stand-ins hold none).
namespace NorneRix.App.Utilities { }
namespace NorneRix.App.Droid.PageRenderers { }
namespace NorneRix.App.Droid.Renderers { }
namespace NorneRix.Proxies.Facebook { }
namespace NorneRix.Framework.Controls { }
namespace NorneRix.Services { }
namespace NORDEMEX.SDK.Auto.Android { }
namespace Challenged.Pages { }
namespace DroidRecorder { }
namespace Android.Graphics.Drawables.Shapes { }
namespace Android.Preferences { }
namespace Android.Text.Method { }
namespace Android.Text.Style { }
namespace XLabs.Forms.Controls { }
namespace XLabs.Forms.Services { }
namespace Xamarin.Facebook.Login.Widget { }
namespace Xamarin.Facebook.Share { }
namespace Xamarin.Facebook.Share.Internal { }
namespace Xamarin.Facebook.Share.Model { }
namespace Xamarin.Facebook.Share.Widget { }
