/*
 * Extension form of string.IsNullOrEmpty that also works on a null reference.
 */
namespace DralaRix.Forms.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
