/*
 * Decides whether an exception's message matches any pattern in a list of SQL LIKE-style patterns,
 * where % stands for any text.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace de.allalia.Libraries.Utils
{
    public class ExceptionFilter
    {
        private readonly List<string> _exceptionPatterns;

        public ExceptionFilter(List<string> exceptionPatterns)
        {
            _exceptionPatterns = exceptionPatterns;
        }

        public bool MatchesAnyPattern(Exception ex)
        {
            string exceptionMessage = ex.Message;
            // Only ex.Message is checked, not inner exceptions; an empty list yields false.
            foreach (var pattern in _exceptionPatterns)
            {
                // Pattern von SQL-Syntax in Regex übertragen: % ersetzen durch .*
                string regexPattern = Regex.Escape(pattern).Replace("%", ".*");

                // Prüfung, ob das Pattern im Fehlermeldungs-String vorkommt
                if (Regex.IsMatch(exceptionMessage, regexPattern, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
