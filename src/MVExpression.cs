/*
 * Parses and formats numbers with a fixed en-US culture, normalizes user-entered names and
 * expressions, and checks variable and plot names. Number and symbol checks run an anchored regex
 * and then compare the match length with the input length, so only a whole-string match counts.
 * Name validation runs length limits, then the symbol pattern, then a case-insensitive lookup in
 * the reserved built-in symbol list. Validators append one tab-indented German message line to a
 * caller-owned string and return false at the first failure.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MVs2
{
    public class MVExpression
    {
        #region constants

        public const int mvMaxValidNameLength = 16;
        public const int mvMaxValidPlotNameLength = 36;

        /// <summary>
        /// The regexes use only a leading "^", so callers must compare match length with input
        /// length themselves; the patterns they reference are compile-time constants, so declaring
        /// them further down is fine.
        /// </summary>
        private static readonly Regex rxAlsoNegNumberMatch = new Regex("^" + mvValidAlsoNegativeNumberMatch, RegexOptions.Compiled);
        private static readonly Regex rxSymbolMatch = new Regex("^" + mvValidSymbolMatch, RegexOptions.Compiled);
        /// <summary>
        /// Removes every space, carriage return, line feed and tab, interior ones included.
        /// </summary>
        private static readonly Regex rxCharsToDelete = new Regex(@"[ \r\n\t]", RegexOptions.Compiled);

        private const string mvValidSymbolMatch = @"[a-zA-Z][a-zA-Z_0-9]*";
        private const string mvValidNumberMatch = @"(([0-9]*\.[0-9]+)|([0-9]+))([eE][-+]?[0-9]+)?";
        /// <summary>
        /// Allows an optional leading minus but no plus: "-7", ".5" and "1.5e-3" match fully, while
        /// "5." matches only "5".
        /// </summary>
        private const string mvValidAlsoNegativeNumberMatch = @"-?(([0-9]*\.[0-9]+)|([0-9]+))([eE][-+]?[0-9]+)?";

        /// <summary>
        /// A fixed culture makes "." the decimal separator whatever the machine locale is.
        /// </summary>
        public static readonly IFormatProvider cultureProvider = CultureInfo.CreateSpecificCulture("en-US");
        public const string mvInternalDummyVariableName = "ks2cbwd_g8r";

        /// <summary>
        /// Lowercase reserved names; isApplicationSymbol lowercases its input before comparing, so
        /// these must stay lowercase.
        /// </summary>
        private static readonly string[] mvInternalSymbols = {
                                                                  "pi","e",
                                                                  "abs","acos","acosec","acot","arcosech","arcosh",
                                                                  "arcoth","arsech","arsinh","artanh","asec","asin",
                                                                  "atan","atan2","ceiling","cos","cosec","cosech",
                                                                  "cosh","cot","coth","exp","floor","ln","log",
                                                                  "log10","max","min","pow","round","sec","sech",
                                                                  "sign","sin","sinh","sqr","sqrt","tan","tanh",
                                                                  "truncate"
                                                              };

        #endregion constants

        /// <summary>
        /// Returns true only when the whole trimmed string is one number, but d_value still gets
        /// the value of a matching prefix: " -3.5 " gives -3.5 and true, "12abc" gives 12 and
        /// false, "abc" gives 0 and false.
        /// </summary>
        public static bool getDoubleFromString(string str, out double d_value)
        {
            string newStr = str.Trim();
            Match numberMatch = rxAlsoNegNumberMatch.Match(newStr);
            if (numberMatch.Success)
            {
                d_value = Double.Parse(numberMatch.Value, cultureProvider);
                return numberMatch.Length == newStr.Length;
            }

            d_value = 0.0;
            return false;
        }

        public static double getDoubleFromString(string str_value)
        {
            // Uses the fixed culture, like the overload above, so "1.5" is 1.5 on a German locale too.
            return Double.Parse(str_value.Trim(), cultureProvider);
        }

        /// <summary>
        /// With a null format the value uses the default formatting, still with "." as separator.
        /// </summary>
        public static string getValueString(double d_value, string format = null)
        {
            if (null == format)
            {
                return d_value.ToString(cultureProvider);
            }
            else
            {
                return d_value.ToString(format, cultureProvider);
            }
        }

        public static string getPreparedNameString(string name)
        {
            // Interior spaces become underscores: " my var " gives "my_var".
            return name.Trim().Replace(' ', '_');
        }

        public static string getPreparedPlotNameString(string name)
        {
            return name.Trim();
        }

        public static string prepareForProcessing(string str)
        {
            return rxCharsToDelete.Replace(str, string.Empty);
        }

        public static bool isValidSymbolMatch(string n)
        {
            // "a-b" matches only "a" (length 1 of 3) and is rejected; "1a" does not match at all.
            Match symbolMatch = rxSymbolMatch.Match(n);
            if (symbolMatch.Success)
            {
                if (symbolMatch.Length == n.Length)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool isApplicationSymbol(string str)
        {
            // Trimming and lowercasing make " PI " and "Sin" count as reserved.
            string loc_str = str.Trim().ToLower();
            foreach (string key in mvInternalSymbols)
            {
                if (0 == string.Compare(loc_str, key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts lengths 1 to 36; on failure one message line is appended to rc_str.
        /// </summary>
        public static bool isValidPlotName(string n, ref string rc_str)
        {
            if (n.Length == 0)
            {
                rc_str += "\t- Der Name hat die ungültige Länge 0!\r\n";
                return false;
            }
            else if (n.Length > mvMaxValidPlotNameLength)
            {
                rc_str += "\t- Name zu lang (max: " + mvMaxValidPlotNameLength + ")!\r\n";
                return false;
            }
            return true;
        }


        /// <summary>
        /// Checks length, then the symbol pattern, then the reserved list, returning at the first
        /// failure so at most one message is appended per call.
        /// </summary>
        public static bool isValidName(string n, ref string rc_str)
        {
            if (n.Length == 0)
            {
                rc_str += "\t- Fehlender Variablenname!\r\n";
                return false;
            }
            else if (n.Length > mvMaxValidNameLength)
            {
                rc_str += "\t- Variablenname zu lang (max: " + mvMaxValidNameLength + ")!\r\n";
                return false;
            }

            if (false == isValidSymbolMatch(n))
            {
                rc_str += "\t- Variablenname [" + n + "] ist kein gültiger Name!\r\n";
                return false;
            }

            if (isApplicationSymbol(n))
            {
                rc_str += "\t- Variablenname [" + n + "] wird bereits intern verwendet!\r\n";
                return false;
            }

            return true;
        }
    }
}
