// Stand-in for SQL Server: the T-SQL built-in functions the project's SQL calls that SQLite lacks
// (getdate, newid, len, left/right, charindex, convert/cast, date parts...), and the routine files
// of a database bound as SQLite functions.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    internal static class Functions
    {
        private sealed class Scalar : SQLiteFunction
        {
            private readonly Func<object[], object> body;
            private readonly Engine engine;
            public Scalar(Func<object[], object> body, Engine engine) { this.body = body; this.engine = engine; }

            public override object Invoke(object[] args)
            {
                var plain = args.Select(a => a is DBNull ? null : a).ToArray();
                try { return body(plain) ?? DBNull.Value; }
                catch (Exception ex)
                {
                    // SQLite has no way to fail from here: the engine raises it once the statement ends
                    engine.FunctionError = ex is TsqlException ? ex : new TsqlException(ex.Message, ex is FormatException ? 245 : 50000);
                    return DBNull.Value;
                }
            }
        }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly Dictionary<SQLiteConnection, HashSet<string>> Bound = new Dictionary<SQLiteConnection, HashSet<string>>();

        public static string FormatDate(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv); }

        private static void Add(Engine engine, SQLiteConnection c, string name, int count, Func<object[], object> f)
        {
            c.BindFunction(new SQLiteFunctionAttribute(name, count, FunctionType.Scalar), new Scalar(f, engine));
        }

        public static void Bind(SQLiteConnection c, Engine engine)
        {
            Add(engine, c, "getdate", 0, a => FormatDate(DateTime.Now));
            Add(engine, c, "getutcdate", 0, a => FormatDate(DateTime.UtcNow));
            Add(engine, c, "newid", 0, a => Guid.NewGuid().ToString().ToUpperInvariant());
            Add(engine, c, "len", 1, a => a[0] == null ? null : (object)(long)Text(a[0]).TrimEnd(' ').Length);
            Add(engine, c, "tsql_left", 2, a => a[0] == null || a[1] == null ? null : Left(Text(a[0]), Convert.ToInt32(a[1], Inv)));
            Add(engine, c, "tsql_right", 2, a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var s = Text(a[0]);
                int n = Math.Max(0, Math.Min(s.Length, Convert.ToInt32(a[1], Inv)));
                return s.Substring(s.Length - n);
            });
            Add(engine, c, "charindex", -1, a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int start = a.Length > 2 && a[2] != null ? Math.Max(1, Convert.ToInt32(a[2], Inv)) : 1;
                var s = Text(a[1]);
                if (start > s.Length) return 0L;
                return (long)(s.IndexOf(Text(a[0]), start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            });
            Add(engine, c, "space", 1, a => a[0] == null ? null : new string(' ', Math.Max(0, Convert.ToInt32(a[0], Inv))));
            Add(engine, c, "replicate", 2, a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Text(a[0]), Math.Max(0, Convert.ToInt32(a[1], Inv)))));
            Add(engine, c, "power", 2, a =>
            {
                if (a[0] == null || a[1] == null) return null;
                double r = Math.Pow(Convert.ToDouble(a[0], Inv), Convert.ToDouble(a[1], Inv));
                return a[0] is long ? (object)(long)r : r;
            });
            Add(engine, c, "ceiling", 1, a => a[0] == null ? null : (object)Math.Ceiling(Convert.ToDouble(a[0], Inv)));
            Add(engine, c, "floor", 1, a => a[0] == null ? null : (object)Math.Floor(Convert.ToDouble(a[0], Inv)));
            Add(engine, c, "isnumeric", 1, a => { double d; return a[0] != null && double.TryParse(Text(a[0]), NumberStyles.Any, Inv, out d) ? 1L : 0L; });
            Add(engine, c, "year", 1, a => a[0] == null ? null : (object)(long)Date(a[0]).Year);
            Add(engine, c, "month", 1, a => a[0] == null ? null : (object)(long)Date(a[0]).Month);
            Add(engine, c, "day", 1, a => a[0] == null ? null : (object)(long)Date(a[0]).Day);
            Add(engine, c, "datepart", 2, a => a[1] == null ? null : (object)DatePart(Text(a[0]), Date(a[1])));
            Add(engine, c, "dateadd", 3, a => a[1] == null || a[2] == null ? null : FormatDate(DateAdd(Text(a[0]), Convert.ToDouble(a[1], Inv), Date(a[2]))));
            Add(engine, c, "datediff", 3, a => a[1] == null || a[2] == null ? null : (object)DateDiff(Text(a[0]), Date(a[1]), Date(a[2])));
            Add(engine, c, "tsql_convert", -1, a => ConvertTo(Text(a[0]), a[1], a.Length > 2 && a[2] != null ? Convert.ToInt32(a[2], Inv) : -1));
            Add(engine, c, "db_name", -1, a => engine.Database);
            Add(engine, c, "user_name", -1, a => "dbo");
            Add(engine, c, "suser_sname", -1, a => "sa");
            Add(engine, c, "host_name", 0, a => Environment.MachineName);
            Add(engine, c, "serverproperty", 1, a =>
            {
                switch (Text(a[0]).ToLowerInvariant())
                {
                    case "productversion": return "15.0.2000.5";
                    case "engineedition": return 2L;
                    case "edition": return "Standard Edition";
                    case "machinename": case "servername": return "127.0.0.1";
                    default: return null;
                }
            });
            Add(engine, c, "objectproperty", 2, a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string type;
                switch (Text(a[1]).ToLowerInvariant())
                {
                    case "isusertable": type = "U"; break;
                    case "isprocedure": type = "P"; break;
                    case "isview": type = "V"; break;
                    default: return null;
                }
                using (var cmd = new SQLiteCommand("select count(*) from sysobjects where id = @id and type = @type", c))
                {
                    cmd.Parameters.AddWithValue("@id", a[0]);
                    cmd.Parameters.AddWithValue("@type", type);
                    return cmd.ExecuteScalar();
                }
            });
            Add(engine, c, "object_id", -1, a =>
            {
                if (a[0] == null) return null;
                var name = Text(a[0]).Split('.').Last().Trim('[', ']');
                using (var cmd = new SQLiteCommand("select id from sysobjects where name = @n collate nocase", c))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    return cmd.ExecuteScalar();
                }
            });
            using (var cmd = new SQLiteCommand(Catalog, c)) cmd.ExecuteNonQuery();
            lock (Bound) Bound[c] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            BindRoutines(c, engine);
        }

        /// <summary>The catalog the project's SQL reads (sysobjects, syscolumns, information_schema), as temp views.</summary>
        private const string Catalog = @"
create temp table if not exists __routines (name text primary key collate nocase, type text);
create temp view if not exists sysobjects as
  select rowid as id, name, case type when 'table' then 'U' when 'view' then 'V' when 'trigger' then 'TR' else 'K' end as xtype,
         case type when 'table' then 'U' when 'view' then 'V' when 'trigger' then 'TR' else 'K' end as type from main.sqlite_master
  union all select 1000000 + rowid, name, 'U', 'U' from temp.sqlite_master where type = 'table' and name not like '\_\_%' escape '\'
  union all select 2000000 + rowid, name, type, type from temp.__routines;
create temp view if not exists syscolumns as
  select m.rowid as id, p.name as name, p.type as xtype, p.cid + 1 as colid from main.sqlite_master m join pragma_table_info(m.name) p where m.type in ('table', 'view');
create temp view if not exists information_schema_tables as
  select 'main' as TABLE_CATALOG, 'dbo' as TABLE_SCHEMA, name as TABLE_NAME, case type when 'view' then 'VIEW' else 'BASE TABLE' end as TABLE_TYPE
  from main.sqlite_master where type in ('table', 'view');
create temp view if not exists information_schema_columns as
  select 'main' as TABLE_CATALOG, 'dbo' as TABLE_SCHEMA, m.name as TABLE_NAME, p.name as COLUMN_NAME, p.type as DATA_TYPE, p.cid + 1 as ORDINAL_POSITION
  from main.sqlite_master m join pragma_table_info(m.name) p where m.type in ('table', 'view');";

        public static void Unbind(SQLiteConnection c)
        {
            lock (Bound) Bound.Remove(c);
        }

        /// <summary>Binds each routine file of the database not bound yet as a function of any arity.</summary>
        public static void BindRoutines(SQLiteConnection c, Engine engine)
        {
            if (c == null) return;
            HashSet<string> names;
            lock (Bound) if (!Bound.TryGetValue(c, out names)) return;
            foreach (var name in engine.RoutineNames())
            {
                if (!names.Add(name)) continue;
                var routine = name;
                using (var cmd = new SQLiteCommand("insert or ignore into temp.__routines values (@n, 'P')", c))
                {
                    cmd.Parameters.AddWithValue("@n", routine);
                    cmd.ExecuteNonQuery();
                }
                Add(engine, c, routine, -1, a => engine.CallFunction(routine, a));
            }
        }

        private static string Text(object v)
        {
            if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
            if (v is double) return ((double)v).ToString("0.###############", Inv);
            return Convert.ToString(v, Inv);
        }

        private static string Left(string s, int n) { return s.Substring(0, Math.Max(0, Math.Min(s.Length, n))); }

        private static DateTime Date(object v)
        {
            if (v is DateTime) return (DateTime)v;
            var s = Text(v).Trim();
            DateTime d;
            if (s.Length == 8 && s.All(char.IsDigit) && DateTime.TryParseExact(s, "yyyyMMdd", Inv, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            throw new FormatException("Conversion failed when converting date and/or time from character string.");
        }

        private static string Part(string part)
        {
            switch (part.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new FormatException("'" + part + "' is not a recognized datepart option.");
            }
        }

        private static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }

        private static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)n;
            switch (Part(part))
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                case "millisecond": return d.AddMilliseconds(i);
                default: return d.AddDays(i);
            }
        }

        /// <summary>T-SQL counts the boundaries crossed between the two dates.</summary>
        private static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        private static long Trunc(DateTime d, long unit) { return d.Ticks / unit * unit; }

        /// <summary>convert(type, value[, style]) and cast(value as type).</summary>
        private static object ConvertTo(string type, object value, int style)
        {
            if (value == null) return null;
            int open = type.IndexOf('(');
            string name = open < 0 ? type : type.Substring(0, open);
            string[] size = open < 0 ? new string[0] : type.Substring(open + 1).TrimEnd(')').Split(',');
            switch (name)
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                {
                    string s;
                    if (style >= 0 && (value is DateTime || value is string && LooksLikeDate((string)value)))
                        s = Date(value).ToString(DateStyle(style), Inv);
                    else s = Text(value);
                    int length = size.Length == 0 ? 30 : size[0].Trim() == "max" ? int.MaxValue : int.Parse(size[0], Inv);
                    if (s.Length > length) s = s.Substring(0, length);
                    if ((name == "char" || name == "nchar") && size.Length > 0) s = s.PadRight(length);
                    return s;
                }
                case "int": case "bigint": case "smallint": case "tinyint":
                    return value is string ? (long)decimal.Parse(((string)value).Trim(), NumberStyles.Any, Inv) : (long)Math.Truncate(Convert.ToDouble(value, Inv));
                case "bit":
                    return Convert.ToDouble(value is string ? decimal.Parse((string)value, Inv) : value, Inv) != 0 ? 1L : 0L;
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                {
                    double d = value is string ? double.Parse(((string)value).Trim(), NumberStyles.Any, Inv) : Convert.ToDouble(value, Inv);
                    if (name == "float" || name == "real") return d;
                    int scale = name.EndsWith("money") ? 4 : size.Length > 1 ? int.Parse(size[1], Inv) : 0;
                    return Math.Round(d, scale, MidpointRounding.AwayFromZero);
                }
                case "datetime": case "smalldatetime": case "datetime2":
                    return FormatDate(Date(value));
                case "date":
                    return Date(value).ToString("yyyy-MM-dd", Inv);
                default:
                    return value;
            }
        }

        private static bool LooksLikeDate(string s)
        {
            DateTime d;
            return s.Length >= 8 && char.IsDigit(s[0]) && (s.Contains("-") || s.Contains("/")) && DateTime.TryParse(s, Inv, DateTimeStyles.None, out d);
        }

        private static string DateStyle(int style)
        {
            switch (style)
            {
                case 1: return "MM/dd/yy";
                case 101: return "MM/dd/yyyy";
                case 2: return "yy.MM.dd";
                case 102: return "yyyy.MM.dd";
                case 3: return "dd/MM/yy";
                case 103: return "dd/MM/yyyy";
                case 8: case 108: case 24: return "HH:mm:ss";
                case 11: return "yy/MM/dd";
                case 111: return "yyyy/MM/dd";
                case 12: return "yyMMdd";
                case 112: return "yyyyMMdd";
                case 23: return "yyyy-MM-dd";
                case 20: case 120: return "yyyy-MM-dd HH:mm:ss";
                case 126: return "yyyy-MM-ddTHH:mm:ss.fff";
                default: return "yyyy-MM-dd HH:mm:ss.fff";
            }
        }
    }
}
