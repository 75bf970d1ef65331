/*
 * Checks a value against a pattern string that is either a bare .NET regex or a /pattern/flags
 * literal, turning the i, m and s flags into RegexOptions. A null pattern or a null value counts
 * as valid.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DralaRix.Forms.Helpers
{
    public class ValidationHelper
    {
        private static Regex GetRegExp(string regexStr)
        {
            if (regexStr == null)
            {
                return null;
            }

            var reParts  = Regex.Split(regexStr, "^(?:/(.*)/([a-z]*)|(.*))$").ToList();

            // In both forms index 1 holds the pattern; index 0 is the empty string before the match.
            regexStr = reParts.Count > 1 ? reParts[1] : reParts[0];
            // Only the slash form yields four parts, ["", pattern, flags, ""], so "/abc/i" gives
            // flags "i". A bare "abc" yields three parts and no flags. A string like "/abc" with
            // no closing slash is taken whole as a bare pattern.
            string flags = reParts.Count > 3 ? reParts[2] : null;
            return new Regex(regexStr, GetRegexOptionsFromString(flags?.ToCharArray()));
        }     
        public static bool ValidateRegex(string regex, string value)
        {
            if (regex == null || value == null)
            {
                return true;
            }

            Regex r = GetRegExp(regex);
            return r == null || r.IsMatch(value);
        }

        private static RegexOptions GetRegexOptionsFromString(char[] flags)
        {
            RegexOptions options = RegexOptions.None;
            if (flags == null)
                return options;

            // Letters other than i, m and s, such as g, are ignored.
            foreach (var flag in flags)
            {
                switch (flag)
                {
                    case 'i':
                        options |= RegexOptions.IgnoreCase;
                        break;
                    case 'm':
                        options |= RegexOptions.Multiline;
                        break;
                    case 's':
                        options |= RegexOptions.Singleline;
                        break;
                }
            }
            return options;
        }
    }
}
