namespace SysStartUpHelper
{
    /// <summary>
    /// The licence types a launch token carries, and the activation values of Main's second argument.
    /// </summary>
    public static class LicenseTypeInfo
    {
        public const string DemoVersion = "DemoVersion";
        public const string FullProduct = "FullProduct";
        public const string NormalActivation = "NormalActivation";
        public const string PreActivation = "PreActivation";
    }
}
