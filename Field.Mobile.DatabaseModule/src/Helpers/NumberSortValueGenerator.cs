using System.Text;

namespace Field.Mobile.DatabaseModule.Helpers
{
    /// <summary>
    /// Turns a record number such as "RFI-12" into a text whose plain (binary) order is the order
    /// of StringsAsNumbersComparer: each run of digits is padded with zeros to one width, so "2"
    /// sorts before "10", and letters are upper-cased, so case does not count.
    /// </summary>
    public static class NumberSortValueGenerator
    {
        private const int DigitRunWidth = 20;

        public static string NumberColumnToSortableNumberString(string number)
        {
            if (number == null)
            {
                return null;
            }

            var sortValue = new StringBuilder();
            var index = 0;
            while (index < number.Length)
            {
                if (char.IsDigit(number[index]))
                {
                    var start = index;
                    while (index < number.Length && char.IsDigit(number[index]))
                    {
                        index++;
                    }
                    // Leading zeros are dropped first, so "007" and "7" give the same value.
                    var digits = number.Substring(start, index - start).TrimStart('0');
                    sortValue.Append(digits.PadLeft(DigitRunWidth, '0'));
                }
                else
                {
                    sortValue.Append(char.ToUpperInvariant(number[index]));
                    index++;
                }
            }

            return sortValue.ToString();
        }
    }
}
