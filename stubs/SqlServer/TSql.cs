// Stand-in for SQL Server: reads T-SQL into tokens and rewrites the forms the project's SQL uses
// into SQLite's dialect (isnull, top n, convert/cast, + on strings, [names], dbo., nolock hints,
// @@identity/scope_identity(), alias = expr, delete/insert without from/into).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TokenKind { Word, Var, Str, Num, Sym, Ident, Blob }

    internal sealed class Token
    {
        public TokenKind Kind;
        public string Text;

        public Token(TokenKind kind, string text) { Kind = kind; Text = text; }

        public bool Is(string word) { return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsSym(string s) { return Kind == TokenKind.Sym && Text == s; }
        public bool IsName { get { return Kind == TokenKind.Word || Kind == TokenKind.Ident; } }

        public override string ToString()
        {
            switch (Kind)
            {
                case TokenKind.Str: return "'" + Text.Replace("'", "''") + "'";
                case TokenKind.Ident: return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case TokenKind.Var: return Text.ToLowerInvariant();
                case TokenKind.Blob: return "X'" + Text + "'";
                default: return Text;
            }
        }
    }

    internal static class TSql
    {
        private static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "insert", "update", "delete", "declare", "set", "exec", "execute", "if", "else", "begin", "end",
            "while", "return", "print", "raiserror", "create", "drop", "alter", "truncate", "commit", "rollback", "use",
            "go", "goto", "break", "continue", "open", "close", "fetch", "deallocate", "save", "merge"
        };

        private static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "nolock", "rowlock", "updlock", "readpast", "holdlock", "tablock", "tablockx", "readuncommitted", "paglock", "xlock"
        };

        public static bool IsStarter(Token t) { return t.Kind == TokenKind.Word && Starters.Contains(t.Text); }

        public static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    tokens.Add(new Token(TokenKind.Str, Quoted(sql, ref i, '\'')));
                    continue;
                }
                if (c == '[')
                {
                    int end = sql.IndexOf(']', i + 1);
                    if (end < 0) end = n;
                    tokens.Add(new Token(TokenKind.Ident, sql.Substring(i + 1, end - i - 1)));
                    i = end + 1;
                    continue;
                }
                if (c == '"') { tokens.Add(new Token(TokenKind.Ident, Quoted(sql, ref i, '"'))); continue; }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int s = i += 2;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    var hex = sql.Substring(s, i - s);
                    tokens.Add(new Token(TokenKind.Blob, hex.Length % 2 == 1 ? "0" + hex : hex));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    tokens.Add(new Token(TokenKind.Num, sql.Substring(s, i - s)));
                    continue;
                }
                if (c == '@' || c == '#' || c == '_' || char.IsLetter(c))
                {
                    int s = i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    var text = sql.Substring(s, i - s);
                    // #temp tables become quoted names; a name after "." is quoted too (t.limit)
                    var kind = c == '@' && !text.StartsWith("@@") ? TokenKind.Var
                        : c == '#' || (tokens.Count > 0 && tokens[tokens.Count - 1].IsSym(".") && c != '@') ? TokenKind.Ident : TokenKind.Word;
                    tokens.Add(new Token(kind, text));
                    continue;
                }
                if (i + 1 < n)
                {
                    var two = sql.Substring(i, 2);
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||" || two == "+=" || two == "-=")
                    {
                        tokens.Add(new Token(TokenKind.Sym, two));
                        i += 2;
                        continue;
                    }
                }
                tokens.Add(new Token(TokenKind.Sym, c.ToString()));
                i++;
            }
            return Prepare(tokens);
        }

        private static string Quoted(string sql, ref int i, char quote)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                if (sql[i] == quote)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == quote) { sb.Append(quote); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(sql[i++]);
            }
            throw new TsqlException("Unclosed quotation mark after the character string '" + sb + "'.", 105);
        }

        /// <summary>Drops the dbo. owner prefix and the table hints (nolock...), which SQLite has no use for; quotes the column limit of a list.</summary>
        private static List<Token> Prepare(List<Token> t)
        {
            var result = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsName && (t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) || t[i].Text.Equals("tempdb", StringComparison.OrdinalIgnoreCase))
                    && i + 1 < t.Count && t[i + 1].IsSym("."))
                {
                    i++;
                    if (i + 1 < t.Count && t[i + 1].IsSym(".")) i++;
                    continue;
                }
                // the catalog views information_schema.tables/columns stand as temp views information_schema_tables/columns
                if (t[i].Is("information_schema") && i + 2 < t.Count && t[i + 1].IsSym(".") && t[i + 2].IsName)
                {
                    result.Add(new Token(TokenKind.Ident, "information_schema_" + t[i + 2].Text.ToLowerInvariant()));
                    i += 2;
                    continue;
                }
                if (t[i].IsSym("(") && i + 1 < t.Count && t[i + 1].Kind == TokenKind.Word && TableHints.Contains(t[i + 1].Text))
                {
                    int j = i + 2;
                    while (j + 1 < t.Count && t[j].IsSym(",") && TableHints.Contains(t[j + 1].Text)) j += 2;
                    if (j < t.Count && t[j].IsSym(")"))
                    {
                        if (result.Count > 0 && result[result.Count - 1].Is("with")) result.RemoveAt(result.Count - 1);
                        i = j;
                        continue;
                    }
                }
                // limit, a column name to T-SQL (t_rm_plan_flow's), is a keyword to SQLite: in a list
                // (after "(" or ",") it is the column
                if (t[i].Is("limit") && result.Count > 0 && (result[result.Count - 1].IsSym(",") || result[result.Count - 1].IsSym("(")))
                {
                    result.Add(new Token(TokenKind.Ident, t[i].Text));
                    continue;
                }
                result.Add(t[i]);
            }
            return result;
        }

        /// <summary>Index of the parenthesis closing the one at open.</summary>
        public static int Close(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")") && --depth == 0) return i;
            }
            throw new TsqlException("Incorrect syntax: missing ')'.", 102);
        }

        /// <summary>Splits t[start, end) at the commas outside parentheses.</summary>
        public static List<List<Token>> SplitCommas(List<Token> t, int start, int end)
        {
            var parts = new List<List<Token>> { new List<Token>() };
            int depth = 0;
            for (int i = start; i < end; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) depth--;
                if (depth == 0 && t[i].IsSym(",")) { parts.Add(new List<Token>()); continue; }
                parts[parts.Count - 1].Add(t[i]);
            }
            return parts;
        }

        public static string Join(IEnumerable<Token> tokens)
        {
            return string.Join(" ", tokens.Select(x => x.ToString()));
        }

        /// <summary>Rewrites one statement (or expression) into SQLite SQL.</summary>
        public static string Rewrite(List<Token> statement, Func<string, bool> stringVariable)
        {
            var t = new List<Token>(statement);
            if (t.Count > 1 && t[0].Is("delete") && !t[1].Is("from")) t.Insert(1, new Token(TokenKind.Word, "from"));
            if (t.Count > 1 && t[0].Is("insert") && !t[1].Is("into")) t.Insert(1, new Token(TokenKind.Word, "into"));
            if (t.Count > 2 && t[0].Is("truncate") && t[1].Is("table")) t.RemoveRange(0, 2);
            if (t.Count > 0 && statement[0].Is("truncate")) t.InsertRange(0, new[] { new Token(TokenKind.Word, "delete"), new Token(TokenKind.Word, "from") });
            Functions(t);
            OldOuterJoins(t);
            RightJoins(t);
            var after = Ddl(t);
            SelectInto(t);
            Top(t);
            Aliases(t);
            Concat(t, 0, t.Count, stringVariable);
            return Join(t) + after;
        }

        private static readonly HashSet<string> CharTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname" };

        public static readonly HashSet<string> DecimalTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "decimal", "numeric", "money", "smallmoney" };

        /// <summary>create table/index in SQL Server's form: clustered, on [primary] and with (...) options go;
        /// character columns compare case-insensitively (collate nocase) as under a _CI_ collation;
        /// identity columns are filled from the rowid by a trigger, which is returned to run after.</summary>
        private static string Ddl(List<Token> t)
        {
            if (t.Count < 3 || !t[0].Is("create")) return "";
            t.RemoveAll(x => x.Is("clustered") || x.Is("nonclustered"));
            if (!t[1].Is("table")) return "";
            if (t[2].Text.StartsWith("#")) t.Insert(1, Word("temp"));
            int open = t.FindIndex(x => x.IsSym("("));
            if (open < 0) return "";
            int close = Close(t, open);
            t.RemoveRange(close + 1, t.Count - close - 1);
            var table = t[open - 1];
            var items = SplitCommas(t, open + 1, close);
            var after = new StringBuilder();
            foreach (var item in items)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    int drop = 0;
                    if (item[i].Is("with") && i + 1 < item.Count && item[i + 1].IsSym("(")) drop = Close(item, i + 1) - i + 1;
                    else if (item[i].Is("on") && i + 1 < item.Count && item[i + 1].IsName && !item[i + 1].Is("delete") && !item[i + 1].Is("update") && !item[i + 1].Is("conflict")) drop = 2;
                    if (drop > 0) item.RemoveRange(i--, drop);
                }
                if (item.Count < 2 || item[0].Is("constraint") || item[0].Is("primary") || item[0].Is("unique") || item[0].Is("check") || item[0].Is("foreign")) continue;
                int typeEnd = 2;
                if (typeEnd < item.Count && item[typeEnd].IsSym("(")) typeEnd = Close(item, typeEnd) + 1;
                int collate = item.FindIndex(x => x.Is("collate"));
                if (collate >= 0 && collate + 1 < item.Count)
                    item[collate + 1] = Word(item[collate + 1].Text.IndexOf("_CI", StringComparison.OrdinalIgnoreCase) >= 0 ? "nocase" : "binary");
                else if (CharTypes.Contains(item[1].Text)) item.InsertRange(typeEnd, new[] { Word("collate"), Word("nocase") });
                int def = item.FindIndex(x => x.Is("default"));
                if (def >= 0 && def + 1 < item.Count && !item[def + 1].IsSym("("))
                {
                    int end = def + 2;
                    if (end < item.Count && item[end].IsSym("(")) end = Close(item, end) + 1;
                    item.Insert(end, new Token(TokenKind.Sym, ")"));
                    item.Insert(def + 1, new Token(TokenKind.Sym, "("));
                }
                // decimal columns keep their decimals in arithmetic (SQLite's numeric affinity would store 1.0 as
                // the integer 1, and 1 / 4 is 0): "real decimal(16,4)" stores reals, Engine reads them back as decimal
                if (DecimalTypes.Contains(item[1].Text)) item.Insert(1, Word("real"));
                int identity = item.FindIndex(x => x.Is("identity"));
                if (identity < 0) continue;
                int identityEnd = identity + 1 < item.Count && item[identity + 1].IsSym("(") ? Close(item, identity + 1) + 1 : identity + 1;
                item.RemoveRange(identity, identityEnd - identity);
                int notNull = item.FindIndex(x => x.Is("not"));
                if (notNull >= 0 && notNull + 1 < item.Count && item[notNull + 1].Is("null")) item.RemoveRange(notNull, 2);
                string name = item[0].ToString(), tableName = table.ToString();
                after.Append("; create trigger \"__identity_" + table.Text + "\" after insert on " + tableName + " for each row when new." + name +
                    " is null begin update " + tableName + " set " + name + " = new.rowid where rowid = new.rowid; end");
            }
            t.RemoveRange(open + 1, close - open - 1);
            var list = new List<Token>();
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) list.Add(new Token(TokenKind.Sym, ","));
                list.AddRange(items[i]);
            }
            t.InsertRange(open + 1, list);
            return after.ToString();
        }

        private static Token Word(string w) { return new Token(TokenKind.Word, w); }

        private static void Functions(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                bool call = i + 1 < t.Count && t[i + 1].IsSym("(");
                if (x.Kind == TokenKind.Word && x.Text.StartsWith("@@"))
                {
                    var name = x.Text.ToLowerInvariant();
                    if (name == "@@identity") t[i] = Word("last_insert_rowid()");
                    else if (name == "@@error" || name == "@@fetch_status") t[i] = new Token(TokenKind.Num, "0");
                    else if (name == "@@servername") t[i] = new Token(TokenKind.Str, "127.0.0.1");
                    else t[i] = new Token(TokenKind.Var, "@__" + name.Substring(2));
                    continue;
                }
                if (!call || x.Kind != TokenKind.Word) continue;
                switch (x.Text.ToLowerInvariant())
                {
                    case "isnull": t[i] = Word("ifnull"); break;
                    case "substring": t[i] = Word("substr"); break;
                    case "left": t[i] = Word("tsql_left"); break;
                    case "right": t[i] = Word("tsql_right"); break;
                    case "scope_identity": t[i] = Word("last_insert_rowid"); break;
                    case "datepart": case "dateadd": case "datediff": case "datename":
                        if (i + 2 < t.Count && t[i + 2].Kind == TokenKind.Word) t[i + 2] = new Token(TokenKind.Str, t[i + 2].Text.ToLowerInvariant());
                        break;
                    case "convert":
                    {
                        int close = Close(t, i + 1);
                        int comma = i + 2, depth = 0;
                        for (; comma < close; comma++)
                        {
                            if (t[comma].IsSym("(")) depth++;
                            else if (t[comma].IsSym(")")) depth--;
                            else if (depth == 0 && t[comma].IsSym(",")) break;
                        }
                        var type = string.Concat(t.GetRange(i + 2, comma - i - 2).Select(y => y.Text));
                        t.RemoveRange(i + 2, comma - i - 2);
                        t.Insert(i + 2, new Token(TokenKind.Str, type.ToLowerInvariant()));
                        t[i] = Word("tsql_convert");
                        break;
                    }
                    case "cast":
                    {
                        int close = Close(t, i + 1), asAt = -1, depth = 0;
                        for (int j = i + 2; j < close; j++)
                        {
                            if (t[j].IsSym("(")) depth++;
                            else if (t[j].IsSym(")")) depth--;
                            else if (depth == 0 && t[j].Is("as")) asAt = j;
                        }
                        if (asAt < 0) break;
                        var type = string.Concat(t.GetRange(asAt + 1, close - asAt - 1).Select(y => y.Text));
                        t.RemoveRange(asAt, close - asAt);
                        t.Insert(i + 2, new Token(TokenKind.Str, type.ToLowerInvariant()));
                        t.Insert(i + 3, new Token(TokenKind.Sym, ","));
                        t[i] = Word("tsql_convert");
                        break;
                    }
                }
            }
        }

        private static readonly HashSet<string> JoinEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "join", "left", "right", "inner", "cross", "full", "where", "group", "order", "having", "union", "except", "intersect" };

        /// <summary>The old outer join "where (x *= b.col)", b a table of the from list, becomes
        /// "from ..., a left join b on (x = b.col)" (a: the table x names) with the condition 1 = 1.</summary>
        private static void OldOuterJoins(List<Token> t)
        {
            for (int p = 1; p + 4 < t.Count; p++)
            {
                if (!t[p].IsSym("*") || !t[p + 1].IsSym("=") || !t[p + 2].IsName || !t[p + 3].IsSym(".") || !t[p + 4].IsName) continue;
                int open = p - 1, depth = 0;
                for (; open >= 0; open--)
                {
                    if (t[open].IsSym(")")) depth++;
                    else if (t[open].IsSym("(") && --depth < 0) break;
                }
                if (open < 0 || Close(t, open) != p + 5) continue;
                var lhs = t.GetRange(open + 1, p - open - 1);
                int qualifier = lhs.FindIndex(x => x.IsName);
                while (qualifier >= 0 && !(qualifier + 1 < lhs.Count && lhs[qualifier + 1].IsSym(".")))
                    qualifier = lhs.FindIndex(qualifier + 1, x => x.IsName);
                if (qualifier < 0) continue;
                // the from list of the same select
                int where = open - 1, from;
                for (depth = 0; where >= 0; where--)
                {
                    if (t[where].IsSym(")")) depth++;
                    else if (t[where].IsSym("(")) depth--;
                    else if (depth == 0 && t[where].Is("where")) break;
                }
                for (from = where, depth = 0; from >= 0; from--)
                {
                    if (t[from].IsSym(")")) depth++;
                    else if (t[from].IsSym("(")) depth--;
                    else if (depth == 0 && t[from].Is("from")) break;
                }
                if (where < 0 || from < 0) continue;
                var entries = SplitCommas(t, from + 1, where);
                Func<List<Token>, string, bool> named = (e, name) => e.Count > 0 && e[e.Count - 1].Text.Equals(name, StringComparison.OrdinalIgnoreCase);
                var inner = entries.FirstOrDefault(e => named(e, t[p + 2].Text) && !e.Any(x => x.Is("join")));
                var outer = entries.FirstOrDefault(e => named(e, lhs[qualifier].Text));
                if (inner == null || outer == null || inner == outer) continue;
                var on = Sql("left join").Concat(inner).Concat(Sql("on (")).Concat(lhs).Concat(Sql("=")).Concat(t.GetRange(p + 2, 3)).Concat(Sql(")")).ToList();
                t.RemoveRange(open + 1, p + 5 - open - 1);
                t.InsertRange(open + 1, Sql("1 = 1"));
                var list = new List<Token>();
                foreach (var e in entries.Where(e => e != inner))
                {
                    if (list.Count > 0) list.Add(new Token(TokenKind.Sym, ","));
                    list.AddRange(e);
                    if (e == outer) list.AddRange(on);
                }
                t.RemoveRange(from + 1, where - from - 1);
                t.InsertRange(from + 1, list);
                p = from;
            }
        }

        /// <summary>SQLite lacks right and full join. "L right join R on c" (L: the join chain before it)
        /// becomes "R left join (L) on c"; "L full join R on c" becomes a two-row driver whose first row
        /// carries L left join R, the second the rows of R that match no row of L.</summary>
        private static void RightJoins(List<Token> t)
        {
            for (int j = 2; j + 1 < t.Count; j++)
            {
                bool full = t[j].Is("full");
                if (!full && !t[j].Is("right")) continue;
                int join = t[j + 1].Is("outer") ? j + 2 : j + 1;
                if (join >= t.Count || !t[join].Is("join")) continue;
                // the left operand: the join chain back to from, "," or an opening parenthesis
                int start = j - 1, depth = 0;
                bool chain = false;
                for (; start >= 0; start--)
                {
                    if (t[start].IsSym(")")) depth++;
                    else if (t[start].IsSym("(") && --depth < 0) break;
                    else if (depth == 0 && (t[start].Is("from") || t[start].IsSym(","))) break;
                    else if (depth == 0 && t[start].Is("join")) chain = true;
                }
                start++;
                if (start >= j) continue;
                // the right operand and its on-condition, up to the next join or clause
                int right = join + 1, on = right;
                if (on < t.Count && t[on].IsSym("(")) on = Close(t, on);
                on++;
                while (on < t.Count && !t[on].Is("on")) on++;
                int end = on, level = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].IsSym("(")) level++;
                    else if (t[end].IsSym(")") && --level < 0) break;
                    else if (level == 0 && (t[end].IsSym(",") || t[end].IsSym(";") || (t[end].Kind == TokenKind.Word && JoinEnd.Contains(t[end].Text)))) break;
                }
                if (on >= t.Count) continue;
                var left = t.GetRange(start, j - start);
                var wrapped = chain ? Sql("(").Concat(left).Concat(Sql(")")).ToList() : left;
                var rightOperand = t.GetRange(right, on - right);
                var condition = t.GetRange(on + 1, end - on - 1);
                var swapped = new List<Token>();
                if (!full)
                {
                    swapped.AddRange(rightOperand);
                    swapped.AddRange(Sql("left join"));
                    swapped.AddRange(wrapped);
                    swapped.AddRange(t.GetRange(on, end - on));
                }
                else
                {
                    string driver = "__full" + j;
                    var unmatched = Sql("not exists ( select 1 from").Concat(left).Concat(Sql("where")).Concat(condition).Concat(Sql(")")).ToList();
                    swapped.AddRange(Sql("( select 0 as k where exists ( select 1 from").Concat(left).Concat(Sql(") union all select 1 where exists ( select 1 from"))
                        .Concat(rightOperand).Concat(Sql("where")).Concat(unmatched).Concat(Sql(") ) " + driver + " left join")).Concat(wrapped)
                        .Concat(Sql("on " + driver + ".k = 0 left join")).Concat(rightOperand).Concat(Sql("on ( " + driver + ".k = 0 and (")).Concat(condition)
                        .Concat(Sql(") ) or ( " + driver + ".k = 1 and")).Concat(unmatched).Concat(Sql(")")));
                }
                t.RemoveRange(start, end - start);
                t.InsertRange(start, swapped);
                j = start;
            }
        }

        private static List<Token> Sql(string text) { return Tokenize(text); }

        /// <summary>select ... into name from ... becomes create [temp] table name as select ... from ...;
        /// identity(int, 1, 1) numbers the rows in the statement's order.</summary>
        private static void SelectInto(List<Token> t)
        {
            if (t.Count == 0 || !t[0].Is("select")) return;
            int into = -1, order = -1, depth = 0;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) depth--;
                else if (depth == 0 && t[i].Is("into") && into < 0) into = i;
                else if (depth == 0 && t[i].Is("order") && i + 1 < t.Count && t[i + 1].Is("by")) order = i + 2;
            }
            if (into < 0 || into + 1 >= t.Count) return;
            var name = t[into + 1];
            t.RemoveRange(into, 2);
            if (order > into) order -= 2;
            for (int i = 1; i < t.Count; i++)
            {
                if (!(t[i].Is("identity") && i + 1 < t.Count && t[i + 1].IsSym("("))) continue;
                int close = Close(t, i + 1);
                var window = TSql.Tokenize("row_number() over (" + (order > 0 ? "order by " + Join(t.GetRange(order, t.Count - order)) : "") + ")");
                t.RemoveRange(i, close - i + 1);
                t.InsertRange(i, window);
                break;
            }
            bool temp = name.Text.StartsWith("#");
            t.InsertRange(0, new[] { Word("create"), Word(temp ? "temp" : ""), Word("table"), name, Word("as") }.Where(x => x.Text != ""));
        }

        /// <summary>select [distinct] top n ... becomes select [distinct] ... limit n.</summary>
        private static void Top(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("top") || i == 0) continue;
                int select = t[i - 1].Is("distinct") ? i - 2 : i - 1;
                if (select < 0 || !t[select].Is("select")) continue;
                List<Token> count;
                int after;
                if (t[i + 1].IsSym("(")) { int close = Close(t, i + 1); count = t.GetRange(i + 2, close - i - 2); after = close + 1; }
                else { count = new List<Token> { t[i + 1] }; after = i + 2; }
                bool percent = after < t.Count && t[after].Is("percent");
                if (percent) after++;
                if (after < t.Count && t[after].Is("with") && after + 1 < t.Count && t[after + 1].Is("ties")) after += 2;
                t.RemoveRange(i, after - i);
                int depth = 0, end = i;
                for (; end < t.Count; end++)
                {
                    if (t[end].IsSym("(")) depth++;
                    else if (t[end].IsSym(")") && --depth < 0) break;
                    else if (depth == 0 && (t[end].IsSym(";") || t[end].Is("union") || t[end].Is("except") || t[end].Is("intersect"))) break;
                }
                if (percent) continue;
                t.Insert(end, Word("limit"));
                t.InsertRange(end + 1, count);
                // SQLite takes no limit inside one arm of a union: that arm becomes a subquery.
                bool arm = (end + 1 + count.Count < t.Count && (t[end + 1 + count.Count].Is("union") || t[end + 1 + count.Count].Is("except") || t[end + 1 + count.Count].Is("intersect")))
                    || (select > 0 && (t[select - 1].Is("union") || t[select - 1].Is("all") || t[select - 1].Is("except") || t[select - 1].Is("intersect")));
                if (arm)
                {
                    t.Insert(end + 1 + count.Count, new Token(TokenKind.Sym, ")"));
                    t.InsertRange(select, new[] { Word("select"), new Token(TokenKind.Sym, "*"), Word("from"), new Token(TokenKind.Sym, "(") });
                    i += 4;
                }
            }
        }

        private static readonly HashSet<string> ListEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "from", "where", "group", "order", "having", "union", "into", "except", "intersect", "limit" };

        /// <summary>The T-SQL select-list form alias = expr becomes expr as alias.</summary>
        private static void Aliases(List<Token> t)
        {
            for (int s = 0; s < t.Count; s++)
            {
                if (!t[s].Is("select")) continue;
                int i = s + 1, depth = 0;
                if (i < t.Count && t[i].Is("distinct")) i++;
                int itemStart = i;
                for (; i <= t.Count; i++)
                {
                    bool end = i == t.Count || (depth == 0 && (t[i].IsSym(",") || t[i].IsSym(")") || t[i].IsSym(";") || (t[i].Kind == TokenKind.Word && ListEnd.Contains(t[i].Text))));
                    if (!end)
                    {
                        if (t[i].IsSym("(")) depth++;
                        else if (t[i].IsSym(")")) depth--;
                        continue;
                    }
                    if (i - itemStart > 2 && (t[itemStart].IsName || t[itemStart].Kind == TokenKind.Str) && t[itemStart + 1].IsSym("=")
                        && !t[itemStart].Is("case"))
                    {
                        var alias = t[itemStart];
                        t.RemoveRange(itemStart, 2);
                        i -= 2;
                        t.Insert(i, Word("as"));
                        t.Insert(i + 1, new Token(TokenKind.Ident, alias.Text));
                        i += 2;
                    }
                    if (i == t.Count || !t[i].IsSym(",")) break;
                    itemStart = i + 1;
                }
            }
        }

        private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "ltrim", "rtrim", "trim", "tsql_left", "tsql_right", "substr", "upper", "lower", "replace", "space", "replicate", "newid", "char", "nchar" };

        private static bool IsOperandToken(Token x)
        {
            if (x.Kind == TokenKind.Sym) return x.Text == "." || x.Text == "*" || x.Text == "/" || x.Text == "%" || x.Text == "||";
            if (x.Kind == TokenKind.Word) return !IsKeyword(x.Text);
            return true;
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "and", "or", "not", "as", "on", "case", "when", "then", "else", "end", "like", "in",
            "is", "null", "between", "set", "values", "group", "order", "by", "having", "union", "all", "into", "join",
            "left", "right", "inner", "outer", "cross", "distinct", "exists", "limit", "desc", "asc", "escape", "update", "insert", "delete"
        };

        private static bool IsKeyword(string w) { return Keywords.Contains(w); }

        /// <summary>A + chain with a string operand concatenates in T-SQL: its + become ||.</summary>
        private static void Concat(List<Token> t, int start, int end, Func<string, bool> stringVariable)
        {
            for (int i = start; i < end; i++)
            {
                if (!t[i].IsSym("(")) continue;
                int close = Close(t, i);
                Concat(t, i + 1, close, stringVariable);
                i = close;
            }
            // operands: runs of operand tokens (with whole parenthesised groups) joined by +
            var operands = new List<int[]>();
            var plus = new List<int>();
            int k = start;
            while (k < end)
            {
                int s = k;
                while (k < end && (t[k].IsSym("(") || IsOperandToken(t[k]) && !t[k].IsSym("(")))
                {
                    if (t[k].IsSym("(")) k = Close(t, k);
                    k++;
                }
                if (k > s) operands.Add(new[] { s, k });
                bool joined = k < end && t[k].IsSym("+") && k > s;
                if (joined) { plus.Add(k); k++; continue; }
                Flush(t, operands, plus, stringVariable);
                if (k == s) k++;
            }
            Flush(t, operands, plus, stringVariable);
        }

        /// <summary>A + between strings concatenates; from the first number on, the chain adds (int outranks
        /// varchar: '1000' + 1 is 1001), and SQLite's || binding tighter than + keeps that order.</summary>
        private static void Flush(List<Token> t, List<int[]> operands, List<int> plus, Func<string, bool> stringVariable)
        {
            int number = operands.FindIndex(o => IsNumber(t, o[0], o[1]));
            if (number < 0) number = operands.Count;
            if (plus.Count > 0 && operands.Take(number).Any(o => IsString(t, o[0], o[1], stringVariable)))
                foreach (var p in plus.Take(number - 1)) t[p] = new Token(TokenKind.Sym, "||");
            operands.Clear();
            plus.Clear();
        }

        private static readonly HashSet<string> NumberFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "datepart", "datediff", "len", "datalength", "charindex", "count", "abs", "round", "floor", "ceiling", "power", "year", "month", "day" };

        private static bool IsNumber(List<Token> t, int s, int e)
        {
            if (e - s == 1) return t[s].Kind == TokenKind.Num;
            if (t[s].Kind != TokenKind.Word || e - s < 3 || !t[s + 1].IsSym("(") || Close(t, s + 1) != e - 1) return false;
            if (t[s].Text.Equals("tsql_convert", StringComparison.OrdinalIgnoreCase))
                return t[s + 2].Kind == TokenKind.Str && (t[s + 2].Text.Contains("int") || t[s + 2].Text.StartsWith("numeric") || t[s + 2].Text.StartsWith("decimal")
                    || t[s + 2].Text.Contains("money") || t[s + 2].Text == "float" || t[s + 2].Text == "real");
            return NumberFunctions.Contains(t[s].Text);
        }

        private static bool IsString(List<Token> t, int s, int e, Func<string, bool> stringVariable)
        {
            if (e - s == 1)
            {
                if (t[s].Kind == TokenKind.Str) return true;
                if (t[s].Kind == TokenKind.Var) return stringVariable(t[s].Text.ToLowerInvariant());
                return false;
            }
            if (t[s].IsSym("("))
            {
                int close = Close(t, s);
                if (close == e - 1)
                    return t.Skip(s + 1).Take(close - s - 1).Any(x => x.IsSym("||")) || IsString(t, s + 1, close, stringVariable);
                return false;
            }
            if (t[s].Kind == TokenKind.Word && e - s >= 3 && t[s + 1].IsSym("(") && Close(t, s + 1) == e - 1)
            {
                var name = t[s].Text;
                if (StringFunctions.Contains(name)) return true;
                if (name.Equals("tsql_convert", StringComparison.OrdinalIgnoreCase))
                    return t[s + 2].Kind == TokenKind.Str && t[s + 2].Text.Contains("char");
                if (name.Equals("ifnull", StringComparison.OrdinalIgnoreCase) || name.Equals("coalesce", StringComparison.OrdinalIgnoreCase))
                    return SplitCommas(t, s + 2, e - 1).Any(a => a.Count == 1 && a[0].Kind == TokenKind.Str
                        || a.Count == 1 && a[0].Kind == TokenKind.Var && stringVariable(a[0].Text.ToLowerInvariant())
                        || a.Any(x => x.IsSym("||")));
            }
            return false;
        }
    }
}
