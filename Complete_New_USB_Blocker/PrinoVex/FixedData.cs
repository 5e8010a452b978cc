namespace PrinoVex
{
    /// <summary>
    /// The key of the block flag in the state file, which the service reads with the same key.
    /// </summary>
    public static class FixedData
    {
        public const string keyString = "520898";
    }
}
