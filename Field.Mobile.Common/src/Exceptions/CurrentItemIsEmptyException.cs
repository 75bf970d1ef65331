using System;

namespace Field.Mobile.Common.Exceptions
{
    /// <summary>
    /// A page acted on its current item before it had one.
    /// </summary>
    public class CurrentItemIsEmptyException : Exception
    {
        public CurrentItemIsEmptyException() : base("The page has no current item.")
        {
        }
    }
}
