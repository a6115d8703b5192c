// Stand-in for SQL Server: runs T-SQL batches on SQLite, one database file per database name
// (<data>/<name>.db). Variables, if/else, while, begin/end and exec are run here; every other
// statement is rewritten (TSql) and handed to SQLite. Stored procedures and functions are plain
// files <data>/<name>/<routine>.sql: an optional header "@p type [= default] [output], ... as",
// then the body. A routine called in an expression is a function: it returns its "return" value,
// or else the first value of its last result set.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    public sealed class TsqlException : Exception
    {
        public int Number { get; private set; }
        public TsqlException(string message, int number = 50000) : base(message) { Number = number; }
    }

    internal sealed class ResultSet
    {
        public string[] Names;
        public TdsType[] Types;
        public List<object[]> Rows = new List<object[]>();
    }

    internal sealed class RowCount
    {
        public byte Command;
        public long Count;
        public bool Reported;
    }

    internal sealed class Scope
    {
        public readonly Dictionary<string, object> Vars = new Dictionary<string, object>();
        public readonly Dictionary<string, string> Types = new Dictionary<string, string>();
        public bool Returned;
        public object ReturnValue;
        public object LastValue;
        public bool Breaking;
    }

    internal sealed class Engine : IDisposable
    {
        private abstract class Node { }
        private sealed class Simple : Node { public List<Token> Tokens; }
        private sealed class Block : Node { public List<Node> Body = new List<Node>(); }
        private sealed class Conditional : Node { public bool Loop; public List<Token> Condition; public Node Then, Else; }

        private readonly string dataDirectory;
        private SQLiteConnection connection;
        private bool nocount;
        private long lastCount;
        private int depth;

        private static int sessions = 50;
        private readonly int spid = System.Threading.Interlocked.Increment(ref sessions);

        public Engine(string dataDirectory) { this.dataDirectory = dataDirectory; }

        public string Database { get; private set; }

        /// <summary>An error raised inside a function while SQLite ran a statement.</summary>
        public Exception FunctionError;

        public void Use(string database)
        {
            if (database.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || database.Contains(".."))
                throw new TsqlException("Database '" + database + "' does not exist.", 911);
            var next = new SQLiteConnection("Data Source=" + Path.Combine(dataDirectory, database + ".db") + ";Version=3;Default Timeout=30;");
            next.Open();
            if (connection != null) { Functions.Unbind(connection); connection.Dispose(); }
            connection = next;
            Database = database;
            Functions.Bind(next, this);
        }

        /// <summary>A pooled connection taken again: its transaction and #temp tables go, as on SQL Server.</summary>
        public void ResetConnection()
        {
            if (connection == null) return;
            if (!connection.AutoCommit) Run("rollback", new Dictionary<string, object>());
            var temp = Run("select name from temp.sqlite_master where type = 'table' and name like '#%'", new Dictionary<string, object>()) as ResultSet;
            foreach (var row in temp.Rows) Run("drop table temp.\"" + ((string)row[0]).Replace("\"", "\"\"") + "\"", new Dictionary<string, object>());
            nocount = false;
        }

        public void BeginTransaction() { Run("begin", new Dictionary<string, object>()); }
        public void CommitTransaction() { Run("commit", new Dictionary<string, object>()); }
        public void RollbackTransaction() { Run("rollback", new Dictionary<string, object>()); }

        public void ExecuteBatch(string sql, List<object> results)
        {
            Functions.BindRoutines(connection, this);
            var tokens = TSql.Tokenize(sql);
            if (tokens.Count > 2 && (tokens[0].Is("create") || tokens[0].Is("alter"))
                && (tokens[1].Is("proc") || tokens[1].Is("procedure") || tokens[1].Is("function")))
            {
                SaveRoutine(tokens);
                return;
            }
            Execute(Parse(tokens), new Scope(), results);
        }

        /// <summary>sp_executesql: the statement with its named parameters.</summary>
        public int ExecuteSql(string sql, List<RpcParameter> parameters, List<object> results)
        {
            Functions.BindRoutines(connection, this);
            var scope = new Scope();
            foreach (var p in parameters) Declare(scope, p.Name, p.Value, p.Type.Code == TdsType.NVarChar || p.Type.Code == TdsType.VarChar || p.Type.Code == TdsType.NChar || p.Type.Code == TdsType.Char || p.Type.Code == TdsType.NText || p.Type.Code == TdsType.Text ? "varchar" : null);
            Execute(Parse(TSql.Tokenize(sql)), scope, results);
            foreach (var p in parameters) if (p.Output) p.Value = scope.Vars[Key(p.Name)];
            return 0;
        }

        /// <summary>A stored procedure called by name through RPC.</summary>
        public int ExecuteProcedure(string name, List<RpcParameter> parameters, List<object> results)
        {
            Functions.BindRoutines(connection, this);
            var args = parameters.Select(p => new KeyValuePair<string, object>(p.Name, p.Value)).ToList();
            var scope = CallRoutine(name, args, results);
            foreach (var p in parameters)
            {
                object v;
                if (p.Output && scope.Vars.TryGetValue(Key(p.Name), out v)) p.Value = v;
            }
            return scope.ReturnValue == null ? 0 : Convert.ToInt32(scope.ReturnValue, CultureInfo.InvariantCulture);
        }

        /// <summary>A routine called as a function inside a statement.</summary>
        public object CallFunction(string name, object[] args)
        {
            var scope = CallRoutine(name, args.Select(a => new KeyValuePair<string, object>(null, a is DBNull ? null : a)).ToList(), new List<object>());
            return scope.ReturnValue ?? scope.LastValue;
        }

        /// <summary>SQL Server ignores trailing blanks when it compares names ("pr_x " is pr_x).</summary>
        private string RoutineFile(string name)
        {
            return Path.Combine(dataDirectory, Database, name.TrimEnd().Split('.').Last().Trim('[', ']') + ".sql");
        }

        /// <summary>create/alter procedure|function: the routine is kept as its file (header, "as", body).</summary>
        private void SaveRoutine(List<Token> t)
        {
            int i = 3, depth = 0;
            var header = new List<Token>();
            bool parenthesised = i < t.Count && t[i].IsSym("(");
            if (parenthesised) { int close = TSql.Close(t, i); header.AddRange(t.GetRange(i + 1, close - i - 1)); i = close + 1; }
            for (; i < t.Count && !(depth == 0 && (t[i].Is("as") || (parenthesised && t[i].Is("begin")))); i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) depth--;
                if (t[i].Is("returns") || t[i].Is("with")) { parenthesised = true; continue; }
                if (!parenthesised) header.Add(t[i]);
            }
            if (i >= t.Count) throw new TsqlException("Incorrect syntax: 'as' expected in the routine definition.", 102);
            var text = (header.Count > 0 ? TSql.Join(header) + "\nas\n" : "") + TSql.Join(t.Skip(t[i].Is("as") ? i + 1 : i));
            Directory.CreateDirectory(Path.Combine(dataDirectory, Database));
            File.WriteAllText(RoutineFile(t[2].Text), text);
            Run("insert or ignore into temp.__routines values (@n, 'P')", new Dictionary<string, object> { { "@n", Path.GetFileNameWithoutExtension(RoutineFile(t[2].Text)) } });
        }

        public IEnumerable<string> RoutineNames()
        {
            var folder = Path.Combine(dataDirectory, Database);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.sql").Select(Path.GetFileNameWithoutExtension) : Enumerable.Empty<string>();
        }

        private Scope CallRoutine(string name, List<KeyValuePair<string, object>> args, List<object> results)
        {
            var file = RoutineFile(name);
            if (!File.Exists(file)) throw new TsqlException("Could not find stored procedure '" + name + "'.", 2812);
            if (++depth > 32) { depth = 0; throw new TsqlException("Maximum stored procedure nesting level exceeded (limit 32).", 217); }
            try
            {
                var tokens = TSql.Tokenize(File.ReadAllText(file));
                var scope = new Scope();
                int body = 0;
                if (tokens.Count > 0 && tokens[0].Kind == TokenKind.Var)
                {
                    int depthAt = 0;
                    while (body < tokens.Count && !(depthAt == 0 && tokens[body].Is("as")))
                    {
                        if (tokens[body].IsSym("(")) depthAt++;
                        else if (tokens[body].IsSym(")")) depthAt--;
                        body++;
                    }
                    var declarations = TSql.SplitCommas(tokens, 0, body);
                    for (int i = 0; i < declarations.Count; i++)
                    {
                        var d = declarations[i];
                        int eq = d.FindIndex(x => x.IsSym("="));
                        object value = eq < 0 ? null : Evaluate(d.GetRange(eq + 1, d.Count - eq - 1).Where(x => !x.Is("output") && !x.Is("out")).ToList(), scope);
                        var arg = args.FirstOrDefault(a => a.Key != null && Key(a.Key) == Key(d[0].Text));
                        if (arg.Key != null) value = arg.Value;
                        else if (i < args.Count && args[i].Key == null) value = args[i].Value;
                        Declare(scope, d[0].Text, value, d.Count > 1 ? d[1].Text : null);
                    }
                    body++;
                }
                Execute(Parse(tokens.GetRange(body, tokens.Count - body)), scope, results);
                return scope;
            }
            finally { depth--; }
        }

        private static string Key(string name) { name = name.TrimEnd(); return (name.StartsWith("@") ? name : "@" + name).ToLowerInvariant(); }

        private static void Declare(Scope scope, string name, object value, string type)
        {
            scope.Vars[Key(name)] = value;
            if (type != null) scope.Types[Key(name)] = type.ToLowerInvariant();
        }

        // ---- parsing into statements, blocks and conditions ----

        private static Node Parse(List<Token> tokens)
        {
            var block = new Block();
            int i = 0;
            while (i < tokens.Count)
            {
                var node = ParseStatement(tokens, ref i);
                if (node != null) block.Body.Add(node);
            }
            return block;
        }

        private static Node ParseStatement(List<Token> t, ref int i)
        {
            var first = t[i];
            if (first.IsSym(";") || first.Is("go")) { i++; return null; }
            if (first.Is("begin") && !(i + 1 < t.Count && (t[i + 1].Is("tran") || t[i + 1].Is("transaction"))))
            {
                if (i + 1 < t.Count && t[i + 1].Is("try")) throw new TsqlException("begin try is not supported by the SQL Server stand-in.");
                i++;
                var block = new Block();
                while (i < t.Count && !t[i].Is("end"))
                {
                    var node = ParseStatement(t, ref i);
                    if (node != null) block.Body.Add(node);
                }
                if (i >= t.Count) throw new TsqlException("Incorrect syntax: 'begin' without 'end'.", 102);
                i++;
                return block;
            }
            if (first.Is("if") || first.Is("while"))
            {
                i++;
                var c = new Conditional { Loop = first.Is("while"), Condition = Until(t, ref i, true) };
                while (i < t.Count && t[i].IsSym(";")) i++;
                if (i >= t.Count) throw new TsqlException("Incorrect syntax near '" + first.Text + "'.", 102);
                c.Then = ParseStatement(t, ref i);
                while (i < t.Count && t[i].IsSym(";")) i++;
                if (!c.Loop && i < t.Count && t[i].Is("else"))
                {
                    i++;
                    c.Else = ParseStatement(t, ref i);
                }
                return c;
            }
            i++;
            var tokens = new List<Token> { first };
            tokens.AddRange(Until(t, ref i, false, first));
            return new Simple { Tokens = tokens };
        }

        /// <summary>Tokens up to the start of the next statement.</summary>
        private static List<Token> Until(List<Token> t, ref int i, bool condition, Token first = null)
        {
            var result = new List<Token>();
            int depth = 0, caseDepth = 0;
            bool selectSeen = first != null && first.Is("select"), setSeen = false, valuesSeen = false;
            if (first != null && (first.Is("begin") || first.Is("commit") || first.Is("rollback") || first.Is("save")))
            {
                while (i < t.Count && (t[i].Is("tran") || t[i].Is("transaction") || t[i].Is("work"))) result.Add(t[i++]);
                if (i < t.Count && (t[i].Kind == TokenKind.Word || t[i].Kind == TokenKind.Var) && !TSql.IsStarter(t[i])) result.Add(t[i++]);
                return result;
            }
            for (; i < t.Count; i++)
            {
                var x = t[i];
                if (x.IsSym("(")) depth++;
                else if (x.IsSym(")")) depth--;
                else if (depth == 0)
                {
                    if (x.IsSym(";")) { if (!condition) i++; break; }
                    if (x.Is("case")) caseDepth++;
                    else if (x.Is("end") && caseDepth > 0) caseDepth--;
                    else if (caseDepth == 0 && TSql.IsStarter(x))
                    {
                        var prev = result.Count > 0 ? result[result.Count - 1] : first;
                        bool keep = false;
                        if (x.Is("if") && prev != null && (prev.Is("table") || prev.Is("index") || prev.Is("view"))) keep = true;
                        else if (x.Is("select") && prev != null && (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect"))) keep = true;
                        else if (x.Is("select") && !condition && first != null && (first.Is("insert") || first.Is("create") || first.Is("alter") || first.Is("with")) && !selectSeen && !valuesSeen) keep = selectSeen = true;
                        else if (x.Is("set") && !condition && first != null && first.Is("update") && !setSeen) keep = setSeen = true;
                        if (!keep) break;
                    }
                    else if (x.Is("values")) valuesSeen = true;
                }
                result.Add(x);
            }
            return result;
        }

        // ---- running ----

        private void Execute(Node node, Scope scope, List<object> results)
        {
            if (scope.Returned || scope.Breaking || node == null) return;
            var block = node as Block;
            if (block != null)
            {
                foreach (var n in block.Body)
                {
                    Execute(n, scope, results);
                    if (scope.Returned || scope.Breaking) return;
                }
                return;
            }
            var c = node as Conditional;
            if (c != null)
            {
                if (!c.Loop)
                {
                    Execute(IsTrue(c.Condition, scope) ? c.Then : c.Else, scope, results);
                    return;
                }
                for (int guard = 0; IsTrue(c.Condition, scope); guard++)
                {
                    if (guard > 1000000) throw new TsqlException("while loop ran too long in the SQL Server stand-in.");
                    Execute(c.Then, scope, results);
                    if (scope.Returned) return;
                    if (scope.Breaking) { scope.Breaking = false; return; }
                }
                return;
            }
            Statement(((Simple)node).Tokens, scope, results);
        }

        private bool IsTrue(List<Token> condition, Scope scope)
        {
            var cond = new List<Token> { new Token(TokenKind.Word, "case"), new Token(TokenKind.Word, "when") };
            cond.AddRange(condition);
            cond.AddRange(TSql.Tokenize("then 1 else 0 end"));
            return Convert.ToInt64(Evaluate(cond, scope), CultureInfo.InvariantCulture) == 1;
        }

        private object Evaluate(List<Token> expression, Scope scope)
        {
            var select = new List<Token> { new Token(TokenKind.Word, "select") };
            select.AddRange(expression);
            var set = Query(select, scope) as ResultSet;
            return set != null && set.Rows.Count > 0 ? set.Rows[0][0] : null;
        }

        private void Statement(List<Token> t, Scope scope, List<object> results)
        {
            var head = t[0];
            switch (head.Text.ToLowerInvariant())
            {
                case "declare":
                    foreach (var d in TSql.SplitCommas(t, 1, t.Count))
                    {
                        if (d.Count < 2 || d[0].Kind != TokenKind.Var || d[1].Is("cursor") || d[1].Is("table"))
                            throw new TsqlException("This declare form is not supported by the SQL Server stand-in.");
                        int eq = d.FindIndex(x => x.IsSym("="));
                        Declare(scope, d[0].Text, eq < 0 ? null : Evaluate(d.GetRange(eq + 1, d.Count - eq - 1), scope), d[1].Text);
                    }
                    return;
                case "set":
                    if (t.Count > 2 && t[1].Kind == TokenKind.Var && (t[2].IsSym("=") || t[2].IsSym("+=") || t[2].IsSym("-=")))
                    {
                        var expression = t.GetRange(3, t.Count - 3);
                        if (!t[2].IsSym("="))
                        {
                            expression.Insert(0, new Token(TokenKind.Sym, "("));
                            expression.Insert(0, new Token(TokenKind.Sym, t[2].Text.Substring(0, 1)));
                            expression.Insert(0, t[1]);
                            expression.Add(new Token(TokenKind.Sym, ")"));
                        }
                        Assign(scope, t[1].Text, Evaluate(expression, scope));
                    }
                    else if (t.Count > 2 && t[1].Is("nocount")) nocount = t[2].Is("on");
                    return;
                case "print":
                case "go":
                    return;
                case "return":
                    scope.Returned = true;
                    if (t.Count > 1) scope.ReturnValue = Evaluate(t.GetRange(1, t.Count - 1), scope);
                    return;
                case "break":
                    scope.Breaking = true;
                    return;
                case "raiserror":
                {
                    int open = t.FindIndex(x => x.IsSym("("));
                    var args = open < 0 ? TSql.SplitCommas(t, 1, t.Count) : TSql.SplitCommas(t, open + 1, TSql.Close(t, open));
                    throw new TsqlException(Convert.ToString(Evaluate(args[0], scope), CultureInfo.InvariantCulture));
                }
                case "use":
                    Use(t[1].Text);
                    return;
                case "exec":
                case "execute":
                    Exec(t, scope, results);
                    return;
                case "begin":
                    Run("begin", new Dictionary<string, object>());
                    return;
                case "commit":
                case "rollback":
                    Run(head.Text.ToLowerInvariant(), new Dictionary<string, object>());
                    return;
                case "select":
                    if (Assignments(t, scope)) return;
                    break;
                case "drop":
                    if (t.Count > 2 && (t[1].Is("proc") || t[1].Is("procedure") || t[1].Is("function")))
                    {
                        var file = RoutineFile(t[2].Text);
                        if (!File.Exists(file)) throw new TsqlException("Cannot drop the procedure '" + t[2].Text + "', because it does not exist.", 3701);
                        File.Delete(file);
                        Run("delete from temp.__routines where name = @n", new Dictionary<string, object> { { "@n", Path.GetFileNameWithoutExtension(file) } });
                        return;
                    }
                    break;
                case "insert": case "update": case "delete": case "create": case "alter": case "truncate": case "with":
                    break;
                default:
                    throw new TsqlException("Incorrect syntax near '" + head.Text + "' (not supported by the SQL Server stand-in).", 102);
            }
            var result = Query(t, scope);
            if (result is ResultSet) { results.Add(result); scope.LastValue = FirstValue((ResultSet)result); }
            else if (head.Is("insert") || head.Is("update") || head.Is("delete") || head.Is("truncate"))
                results.Add(new RowCount { Command = (byte)(head.Is("insert") ? 0xC3 : head.Is("update") ? 0xC5 : 0xC4), Count = (long)result, Reported = !nocount });
        }

        private static object FirstValue(ResultSet set) { return set.Rows.Count > 0 && set.Rows[0].Length > 0 ? set.Rows[0][0] : null; }

        private void Assign(Scope scope, string name, object value)
        {
            if (!scope.Vars.ContainsKey(Key(name))) throw new TsqlException("Must declare the scalar variable \"" + name + "\".", 137);
            scope.Vars[Key(name)] = value;
        }

        /// <summary>select @a = expr, @b = expr from ...: the last row's values go into the variables.</summary>
        private bool Assignments(List<Token> t, Scope scope)
        {
            int start = 1;
            if (t.Count > start + 1 && t[start].Is("top")) start = t[start + 1].IsSym("(") ? TSql.Close(t, start + 1) + 1 : start + 2;
            if (!(t.Count > start + 1 && t[start].Kind == TokenKind.Var && t[start + 1].IsSym("="))) return false;
            var names = new List<string>();
            var rewritten = t.Take(1).Concat(t.Skip(1).Take(start - 1)).ToList();
            int depth = 0;
            bool itemStart = true;
            for (int i = start; i < t.Count; i++)
            {
                var x = t[i];
                if (depth == 0 && itemStart && x.Kind == TokenKind.Var && i + 1 < t.Count && t[i + 1].IsSym("="))
                {
                    names.Add(x.Text);
                    i++;
                    itemStart = false;
                    continue;
                }
                itemStart = false;
                if (x.IsSym("(")) depth++;
                else if (x.IsSym(")")) depth--;
                else if (depth == 0 && x.IsSym(",")) itemStart = true;
                rewritten.Add(x);
            }
            var set = (ResultSet)Query(rewritten, scope);
            if (set.Rows.Count > 0)
                for (int i = 0; i < names.Count; i++) Assign(scope, names[i], set.Rows[set.Rows.Count - 1][i]);
            lastCount = set.Rows.Count;
            return true;
        }

        /// <summary>exec name args: positional or @p = value, with output copying back into variables.</summary>
        private void Exec(List<Token> t, Scope scope, List<object> results)
        {
            int i = 1;
            string returnInto = null;
            if (t.Count > 3 && t[1].Kind == TokenKind.Var && t[2].IsSym("=")) { returnInto = t[1].Text; i = 3; }
            var name = new List<Token>();
            while (i < t.Count && (t[i].IsName || t[i].IsSym("."))) name.Add(t[i++]);
            var args = new List<KeyValuePair<string, object>>();
            var outputs = new List<KeyValuePair<string, string>>();
            if (i < t.Count)
                foreach (var a in TSql.SplitCommas(t, i, t.Count))
                {
                    var arg = a.Where(x => !x.Is("output") && !x.Is("out")).ToList();
                    string key = null;
                    if (arg.Count > 2 && arg[0].Kind == TokenKind.Var && arg[1].IsSym("=")) { key = arg[0].Text; arg = arg.GetRange(2, arg.Count - 2); }
                    args.Add(new KeyValuePair<string, object>(key, Evaluate(arg, scope)));
                    if (arg.Count != a.Count - (key != null ? 2 : 0) && arg.Count == 1 && arg[0].Kind == TokenKind.Var)
                        outputs.Add(new KeyValuePair<string, string>(key ?? "#" + (args.Count - 1), arg[0].Text));
                }
            var called = CallRoutine(string.Concat(name.Select(x => x.Text)), args, results);
            var declared = called.Vars.Keys.ToList();
            foreach (var o in outputs)
            {
                var source = o.Key.StartsWith("#") ? declared[int.Parse(o.Key.Substring(1))] : Key(o.Key);
                object value;
                if (called.Vars.TryGetValue(source, out value)) Assign(scope, o.Value, value);
            }
            if (returnInto != null) Assign(scope, returnInto, called.ReturnValue ?? 0L);
        }

        private object Query(List<Token> t, Scope scope)
        {
            var sql = TSql.Rewrite(t, name =>
            {
                object v;
                string type;
                if (scope.Types.TryGetValue(name, out type)) return type.Contains("char") || type.Contains("text");
                return scope.Vars.TryGetValue(name, out v) && v is string;
            });
            var parameters = new Dictionary<string, object>();
            foreach (var x in TSql.Tokenize(sql).Where(x => x.Kind == TokenKind.Var))
            {
                var key = Key(x.Text);
                if (parameters.ContainsKey(key)) continue;
                if (key == "@__rowcount") { parameters[key] = lastCount; continue; }
                if (key == "@__trancount") { parameters[key] = connection.AutoCommit ? 0L : 1L; continue; }
                if (key == "@__spid") { parameters[key] = (long)spid; continue; }
                if (key == "@__version") { parameters[key] = "SQL Server stand-in 15.0 on SQLite " + connection.ServerVersion; continue; }
                object value;
                if (!scope.Vars.TryGetValue(key, out value)) throw new TsqlException("Must declare the scalar variable \"" + x.Text + "\".", 137);
                parameters[key] = value;
            }
            return Run(sql, parameters);
        }

        private object Run(string sql, Dictionary<string, object> parameters)
        {
            if (connection == null) throw new TsqlException("No database is open.");
            try
            {
                FunctionError = null;
                using (var command = new SQLiteCommand(sql, connection))
                {
                    foreach (var p in parameters) command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            ThrowFunctionError();
                            lastCount = Math.Max(0, reader.RecordsAffected);
                            return lastCount;
                        }
                        var set = new ResultSet { Names = new string[reader.FieldCount], Types = new TdsType[reader.FieldCount] };
                        var declared = new string[reader.FieldCount];
                        for (int i = 0; i < declared.Length; i++) declared[i] = Declared(reader.GetDataTypeName(i));
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            for (int i = 0; i < row.Length; i++)
                            {
                                row[i] = Value(reader, i);
                                if ((row[i] is double || row[i] is long) && declared[i] != null)
                                    row[i] = Convert.ToDecimal(row[i], CultureInfo.InvariantCulture);
                            }
                            set.Rows.Add(row);
                        }
                        ThrowFunctionError();
                        for (int i = 0; i < set.Names.Length; i++)
                        {
                            var name = reader.GetName(i);
                            set.Names[i] = name.IndexOfAny(new[] { ' ', '(' }) >= 0 ? "" : name;
                            set.Types[i] = ColumnType(declared[i] ?? reader.GetDataTypeName(i), declared[i] != null ? typeof(decimal) : reader.GetFieldType(i), set.Rows, i);
                        }
                        lastCount = set.Rows.Count;
                        return set;
                    }
                }
            }
            catch (SQLiteException ex)
            {
                var message = ex.Message.Replace("\r\n", " ").Replace('\n', ' ');
                int at = message.IndexOf("no such table: ", StringComparison.Ordinal);
                if (at >= 0) throw new TsqlException("Invalid object name '" + message.Substring(at + 15) + "'.", 208);
                at = message.IndexOf("no such column: ", StringComparison.Ordinal);
                if (at >= 0) throw new TsqlException("Invalid column name '" + message.Substring(at + 16) + "'.", 207);
                throw new TsqlException(message, ex.ResultCode == SQLiteErrorCode.Constraint ? 2627 : message.Contains("syntax error") ? 102 : 50000);
            }
        }

        private void ThrowFunctionError()
        {
            var error = FunctionError;
            FunctionError = null;
            if (error != null) throw error;
        }

        /// <summary>A decimal column as TSql declares it ("real decimal(16,4)"): its SQL Server type, else null.</summary>
        private static string Declared(string type)
        {
            var parts = (type ?? "").Split(new[] { ' ' }, 2);
            return parts.Length == 2 && parts[0].Equals("real", StringComparison.OrdinalIgnoreCase)
                && TSql.DecimalTypes.Contains(parts[1].Split('(')[0].Trim()) ? parts[1] : null;
        }

        private static object Value(SQLiteDataReader reader, int i)
        {
            if (reader.IsDBNull(i)) return null;
            try { return reader.GetValue(i); }
            catch (FormatException) { return reader.GetString(i); }
            catch (InvalidCastException) { return reader.GetString(i); }
        }

        private static TdsType ColumnType(string declared, Type fieldType, List<object[]> rows, int column)
        {
            var values = rows.Select(r => r[column]).Where(v => v != null).ToList();
            var types = values.Select(v => v.GetType()).Distinct().ToList();
            var type = types.Count == 1 ? types[0] : types.Count == 0 ? fieldType
                : types.All(x => x == typeof(long) || x == typeof(double) || x == typeof(int)) ? typeof(double) : typeof(string);
            declared = (declared ?? "").ToLowerInvariant();
            if (type == typeof(bool)) return TdsType.Of(TdsType.BitN, 1);
            if (type == typeof(byte)) return TdsType.Of(TdsType.IntN, 1);
            if (type == typeof(short)) return TdsType.Of(TdsType.IntN, 2);
            if (type == typeof(int)) return TdsType.Of(TdsType.IntN, 4);
            if (type == typeof(long))
                return TdsType.Of(TdsType.IntN, declared.Contains("bigint") || values.Any(v => (long)v > int.MaxValue || (long)v < int.MinValue) ? 8 : 4);
            if ((type == typeof(double) || type == typeof(float)) && declared == ""
                && values.All(v => !double.IsNaN(Convert.ToDouble(v)) && Math.Abs(Convert.ToDouble(v)) < 1e27))
            {
                // an expression over decimal columns (sum, *, isnull...) is decimal in T-SQL; SQLite hands back a double
                byte scale = 0;
                foreach (var v in values)
                {
                    var m = Math.Round((decimal)Convert.ToDouble(v), 8) / 1.000000000000000000000000000m;
                    scale = Math.Max(scale, (byte)((decimal.GetBits(m)[3] >> 16) & 0xFF));
                }
                return TdsType.Of(TdsType.DecimalN, 17, 38, scale);
            }
            if (type == typeof(double) || type == typeof(float)) return TdsType.Of(TdsType.FloatN, 8);
            if (type == typeof(decimal))
            {
                byte precision = 18, scale = 0;
                int open = declared.IndexOf('(');
                if (open >= 0)
                {
                    var parts = declared.Substring(open + 1).TrimEnd(')').Split(',');
                    precision = byte.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
                    if (parts.Length > 1) scale = byte.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
                }
                else if (declared.Contains("money")) { precision = 19; scale = 4; }
                return TdsType.Of(TdsType.DecimalN, 17, Math.Min((byte)38, precision), scale);
            }
            if (type == typeof(DateTime)) return TdsType.Of(TdsType.DateTimeN, 8);
            if (type == typeof(Guid)) return TdsType.Of(TdsType.Guid, 16);
            if (type == typeof(byte[])) return TdsType.Of(TdsType.VarBinary, 0xFFFF);
            return TdsType.Of(TdsType.NVarChar, 0xFFFF);
        }

        public void Dispose()
        {
            if (connection != null) { Functions.Unbind(connection); connection.Dispose(); }
        }
    }
}
