// Stand-in for Irony's sample SQL grammar, which ships in no package: a small SQL subset whose tree
// has the shape that src/EtwSqlUtils.cs reads by fixed child indexes. "?" is not part of it.
using Irony.Parsing;

namespace Irony.Samples.SQL
{
    public class SqlGrammar : Grammar
    {
        public SqlGrammar() : base(false)
        {
            var id = new IdentifierTerminal("id");
            var comma = ToTerm(",");
            // A name is a single identifier in this stub, whereas Irony's sample grammar accepts
            // dotted names such as schema-qualified tables.
            var name = new NonTerminal("name", id);
            var names = new NonTerminal("names");
            var expr = new NonTerminal("expr");
            var exprs = new NonTerminal("exprs");
            var assign = new NonTerminal("assign", name + "=" + expr);
            var assigns = new NonTerminal("assigns");
            var where = new NonTerminal("where", Empty | "WHERE" + expr);
            var columns = new NonTerminal("columns", ToTerm("*") | exprs);
            var stmt = new NonTerminal("stmt");
            var stmts = new NonTerminal("stmts");
            MakePlusRule(names, comma, name);
            MakePlusRule(exprs, comma, expr);
            MakePlusRule(assigns, comma, assign);
            MakePlusRule(stmts, ToTerm(";"), stmt);
            var text = new StringLiteral("string", "'", StringOptions.AllowsDoubledQuote);
            var term = new NonTerminal("term", name | new NumberLiteral("number") | text | "NULL"
                | new NonTerminal("call", name + "(" + columns + ")") | "(" + expr + ")");
            var binOp = new NonTerminal("binOp", ToTerm("=") | "<>" | "!=" | "<" | ">" | "<=" | ">="
                | "LIKE" | "AND" | "OR" | "+" | "-" | "*" | "/");
            expr.Rule = term | new NonTerminal("binExpr", expr + binOp + expr)
                | new NonTerminal("unExpr", ToTerm("NOT") + expr | "-" + expr);
            var restriction = new NonTerminal("restriction", Empty | "ALL" | "DISTINCT");
            // Only these four statements exist in this stub; Irony's sample grammar also parses
            // CREATE, ALTER and DROP statements and JOIN, GROUP BY and HAVING clauses.
            stmt.Rule = new NonTerminal("select", "SELECT" + restriction + columns
                    + new NonTerminal("into", Empty | "INTO" + name) + new NonTerminal("from", Empty | "FROM" + names) + where
                    + new NonTerminal("order", Empty | ToTerm("ORDER") + "BY" + exprs))
                | new NonTerminal("update", "UPDATE" + name + "SET" + assigns + where)
                | new NonTerminal("delete", ToTerm("DELETE") + "FROM" + name + where)
                | new NonTerminal("insert", "INSERT" + new NonTerminal("intoOpt", Empty | "INTO") + name
                    + new NonTerminal("columnNames", Empty | "(" + names + ")") + "VALUES" + "(" + exprs + ")");
            Root = stmts;
            RegisterOperators(10, "*", "/");
            RegisterOperators(9, "+", "-");
            RegisterOperators(8, "=", "<>", "!=", "<", ">", "<=", ">=", "LIKE");
            RegisterOperators(7, "NOT");
            RegisterOperators(6, "AND");
            RegisterOperators(5, "OR");
            MarkPunctuation(",", "(", ")", ";");
            MarkTransient(stmt, expr, term, binOp);
            MarkReservedWords("SELECT", "ALL", "DISTINCT", "INTO", "FROM", "WHERE", "ORDER", "BY", "UPDATE", "SET",
                "DELETE", "INSERT", "VALUES", "NULL", "NOT", "LIKE", "AND", "OR");
        }
    }
}
