namespace CashStar
{
    /// <summary>
    /// Top level (which will cause them to be global) declared extension methods of the 
    /// string class.
    /// </summary>
    public static class StringExt
    {
        /// <summary>
        /// Truncate a string to the passed size.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // "abcdef" with 3 gives "abc". Null or empty input comes back unchanged, and a
            // negative maxLength makes Substring throw.
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
