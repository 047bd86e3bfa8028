/*
 * Defines named integer error-code constants, split into a 4001 value and a 4101–4103 group.
 */
namespace NorneRix.Communication
{
    public static class ErrorCodes
    {
        public const int EmailConfirmationNeededCode = 4001;

        public const int NewerAppVersionCode = 4101;
        public const int OSVersionUnsupportedCode = 4102;
        public const int DeviceUnsupportedCode = 4103;
    }
}
