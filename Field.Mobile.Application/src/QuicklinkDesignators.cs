/*
 * Holds fixed string designators in two groups: Development, Test, Demo and Custom, then US, PDX
 * and CZK.
 */
namespace Field.Mobile.Application
{
    public class QuicklinkDesignators
    {
        public static readonly string Development = "Development";
        public static readonly string Test = "Test";
        public static readonly string Demo = "Demo";
        public static readonly string Custom = "Custom";

        public static readonly string US = "US";
        public static readonly string PDX = "PDX";
        public static readonly string CZK = "CZK";
    }
}
