/*
 * Gets a table name by walking fixed child positions under the first statement node, picked by
 * that statement's first keyword. A null tree, a missing root or statement, or any other keyword
 * gives an empty string.
 */
using System.Linq;
using Irony.Parsing;

namespace EtwDataViewer.Common
{
    public class EtwSqlUtils
    {
        public static string ExtractTableName(ParseTree parseTree)
        {
            if (null == parseTree)
                return string.Empty;

            if (null == parseTree.Root)
                return string.Empty;

            if (null == parseTree.Root.ChildNodes)
                return string.Empty;

            var firstChild = parseTree.Root.ChildNodes.FirstOrDefault();

            if (null == firstChild)
                return string.Empty;

            var firstChildName = firstChild.ChildNodes.First().Term.Name;

            if (firstChildName == "SELECT")
            {
                // The fifth child is read as the optional FROM part. It has no children when the
                // query names no table.
                if (0 == firstChild.ChildNodes[4].ChildNodes.Count)
                    return string.Empty;

                // Only the first name listed is returned, so "SELECT * FROM a, b" gives "a".
                return firstChild.ChildNodes[4].ChildNodes[1].ChildNodes[0].ChildNodes[0].Token.Text;
            }

            if (firstChildName == "UPDATE")
            {
                // In UPDATE t SET ..., the table is the second child.
                return firstChild.ChildNodes[1].ChildNodes[0].Token.Text;
            }

            if (firstChildName == "DELETE")
            {
                // After DELETE and FROM, the table is the third child. The INSERT branch below
                // reads the same position for INSERT INTO t.
                return firstChild.ChildNodes[2].ChildNodes[0].Token.Text;
            }

            if (firstChildName == "INSERT")
            {
                return firstChild.ChildNodes[2].ChildNodes[0].Token.Text;
            }

            return string.Empty;
        }
    }
}
