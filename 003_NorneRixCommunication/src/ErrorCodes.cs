namespace NorneRix.Communication
{
    public static class ErrorCodes
    {
        /// <summary>
        /// These are public static fields rather than constants, so any code can reassign them at
        /// run time.
        /// </summary>
        public static int EmailConfirmationNeededCode = 4001;

        public static int NewerAppVersionCode = 4101;
        public static int OSVersionUnsupportedCode = 4102;
        public static int DeviceUnsupportedCode = 4103;
    }
}
