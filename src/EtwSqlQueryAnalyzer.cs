/*
 * Parses SQL text with one shared Irony parser built from the sample SQL grammar. When a parse
 * yields no root, it retries once with every question mark replaced by NULL.
 */
using System;
using Irony.Parsing;
using Irony.Samples.SQL;

namespace EtwDataViewer.Common
{
    public static class EtwSqlQueryAnalyzer
    {
        /// <summary>
        /// Static initializers run in textual order, so the grammar exists before the language data
        /// and the parser that depend on it.
        /// </summary>
        private static SqlGrammar _sqlGrammar = new SqlGrammar();
        private static LanguageData _languageData = new LanguageData(_sqlGrammar);
        private static Parser _parser = new Parser(_languageData);

        public static ParseTree Parse(string query, bool tryRecover = true)
        {
            var parseTree = _parser.Parse(query);

            if (parseTree.Root != null)
            {
                return parseTree;
            }

            if (tryRecover)
            {
                // Passing false stops any further retry. Text like "id = ?" is parsed again as "id
                // = NULL".
                return Parse(query.Replace("?", "NULL"), false);
            }

            return parseTree;
        }
    }
}
