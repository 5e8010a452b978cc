namespace SysFrame
{
    /// <summary>
    /// Stands for strings that the code keeps hidden from a reader; none is given here.
    /// </summary>
    public static class StringProvider
    {
        public static string ClassConstStr()
        {
            return string.Empty;
        }

        public static string FunctionConstStr()
        {
            return string.Empty;
        }
    }
}
