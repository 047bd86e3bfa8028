// Stands in for the SDK maker's infrastructure library: the package manager whose
// MessagingCenter message tells that the local server is initialised.
namespace NORDEMEX.Infrastructure.ApplicationPackageManger
{
    public class NORDEMEXPackageManager
    {
        public const string ServerInitiatializedKey = "ServerInitiatialized";
    }
}
