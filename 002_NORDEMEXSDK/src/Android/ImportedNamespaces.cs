// Namespaces that the SDK's files import and use nothing from: the SDK's own that hold no type,
// and the outside libraries' whose types the SDK does not use (so their stand-ins hold none).
namespace NORDEMEX.SDK.Core { }
namespace NORDEMEX.SDK.Auto.Common { }
namespace NORDEMEX.SDK.Auto.Common.Extensions { }
namespace NORDEMEX.SDK.Mobile.Shared.Common { }
namespace NORDEMEX.SDK.Mobile.Shared.ViewModels.PropertyGrid { }
namespace NORDEMEX.Infrastructure.Common.Collections { }
namespace NORDEMEX.Infrastructure.Common.SL.Common { }
namespace NORDEMEX.Services { }
namespace NORDEMEX.Services.Logging { }
namespace Matrix.Common.Core { }
namespace Android.Gestures { }
namespace Android.Support.V4 { }
namespace Android.Support.V4.View { }
namespace Android.Support.V4.Widget { }
namespace Java.Util.Regex { }
namespace Xamarin.Exoplayer.Metadata.Id3 { }
namespace Xamarin.Exoplayer.Text.Eia608 { }
