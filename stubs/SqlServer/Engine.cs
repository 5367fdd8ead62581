// Stand-in for SQL Server: speaks enough TDS for the site's System.Data.SqlClient and hands the statements to SQLite.
// This file: runs the T-SQL batches, stored procedures and transactions of one client connection on SQLite
// (Microsoft.Data.Sqlite), one database file per database name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum ColType { TinyInt, SmallInt, Int, BigInt, Bit, DateTime, Float, NVarChar, VarBinary }

    class ResultSet
    {
        public List<string> Names = new List<string>();
        public List<ColType> Types = new List<ColType>();
        public List<object[]> Rows = new List<object[]>();
    }

    // What a statement sends back; the TDS side writes these as tokens.
    interface IOutput
    {
        void Result(ResultSet rs);
        void Done(bool inProc, int curCmd, long count, bool counted);
    }

    class Variable
    {
        public string Type;
        public object Value;
    }

    class Scope
    {
        public Dictionary<string, Variable> Vars = new Dictionary<string, Variable>();
        public bool Returned;
        public void Declare(string name, string type, object value) =>
            Vars[name.ToLowerInvariant()] = new Variable { Type = type, Value = TypeInfo.Coerce(value, type) };
        public bool IsString(string name) => Vars.TryGetValue(name, out var v) && TypeInfo.IsText(v.Type);
    }

    class ProcArg
    {
        public string Name;     // null: positional
        public object Value;
        public bool UseDefault;
    }

    static class Cmd
    {
        public const int Select = 0xC1, Insert = 0xC3, Delete = 0xC4, Update = 0xC5;
    }

    class Session : IDisposable
    {
        public readonly string DbName;
        public SqliteConnection Db;
        public IOutput Out;
        public bool NoCount;
        public int TranCount;
        long rowCount;
        public string FailedStatement;   // the statement of the last error (for logs)

        public Session(string folder, string dbName, IOutput output)
        {
            DbName = dbName;
            Out = output;
            Db = Open(Path.Combine(folder, dbName + ".db"));
        }

        public void Dispose() => Db?.Dispose();

        public static SqliteConnection Open(string file)
        {
            var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 30 }.ToString());
            db.Open();
            Functions.Register(db);
            // SQL Server's case-insensitive collation ignores trailing spaces; text columns are made COLLATE NOCASE.
            db.CreateCollation("NOCASE", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            Exec(db, "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=10000; CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
            return db;
        }

        static void Exec(SqliteConnection db, string sql)
        {
            using var c = db.CreateCommand();
            c.CommandText = sql;
            c.ExecuteNonQuery();
        }

        // ------------------------------------------------------------ transactions
        public void Begin()
        {
            if (TranCount == 0) Exec(Db, "BEGIN DEFERRED");
            TranCount++;
        }

        public void Commit()
        {
            if (TranCount == 0) throw new SqlError("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
            TranCount--;
            if (TranCount == 0) Exec(Db, "COMMIT");
        }

        public void Rollback()
        {
            if (TranCount == 0) throw new SqlError("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
            TranCount = 0;
            Exec(Db, "ROLLBACK");
        }

        public void Reset(bool keepTransaction)
        {
            if (!keepTransaction && TranCount > 0) Rollback();
            NoCount = false;
        }

        // ------------------------------------------------------------ batches
        // Runs a batch of statements. A batch that starts with CREATE/ALTER PROCEDURE is the procedure.
        public void ExecBatch(string sql, Scope scope, bool inProc)
        {
            FailedStatement = null;
            var nodes = TSql.Parse(sql);
            int i = 0;
            if (nodes.Count > 1 && (nodes[0].IsWord("create") || nodes[0].IsWord("alter")))
            {
                i = 1;
                if (nodes[1].IsWord("or") && nodes.Count > 3 && nodes[2].IsWord("alter")) i = 3;
                if (nodes[i].IsWord("proc") || nodes[i].IsWord("procedure"))
                {
                    StoreProc(nodes, i + 1, sql, nodes[0].IsWord("alter") || i == 3);
                    Out.Done(inProc, 0, 0, false);
                    return;
                }
            }
            ExecStatements(TSql.SplitStatements(nodes), scope, inProc);
        }

        void ExecStatements(List<List<Node>> stmts, Scope scope, bool inProc)
        {
            foreach (var st in stmts)
            {
                try { ExecStatement(st, scope, inProc); }
                catch (Exception e) when (FailedStatement == null)
                {
                    FailedStatement = TSql.Emit(st);
                    if (e is SqlError) throw;
                    throw Translate(e);
                }
                if (scope.Returned) return;
            }
        }

        /// <summary>
        /// SQLite messages are mapped to SQL Server error numbers by their prefix. Any other
        /// failure becomes 50000 with the SQLite text, where SQL Server would send its own number
        /// and message.
        /// </summary>
        static Exception Translate(Exception e)
        {
            string m = e.Message.Trim();
            if (m.StartsWith("SQLite Error ")) m = m.Substring(m.IndexOf(':') + 1).Trim();
            if (m.Length > 2 && m.StartsWith("'") && m.EndsWith("'.")) m = m.Substring(1, m.Length - 3);
            if (m.StartsWith("no such table: ")) return new SqlError("Invalid object name '" + m.Substring(15) + "'.", 208);
            if (m.StartsWith("no such column: ")) return new SqlError("Invalid column name '" + m.Substring(16) + "'.", 207);
            if (m.StartsWith("Must add values for the following parameters: "))
                return new SqlError("Must declare the scalar variable \"" + m.Substring(46).Split(',')[0].Trim().TrimEnd('.') + "\".", 137);
            if (m.StartsWith("'table ") && m.Contains(" already exists"))
                return new SqlError("There is already an object named '" + m.Substring(7, m.IndexOf(" already") - 7).Trim('[', ']') + "' in the database.", 2714);
            // Every UNIQUE failure is reported as 2627. SQL Server raises 2601 instead when the
            // duplicate breaks a unique index rather than a constraint.
            if (m.Contains("UNIQUE constraint failed")) return new SqlError("Violation of PRIMARY KEY or UNIQUE constraint: " + m, 2627);
            if (m.Contains("NOT NULL constraint failed")) return new SqlError("Cannot insert the value NULL into column: " + m, 515);
            if (m.StartsWith("near ")) return new SqlError("Incorrect syntax " + m, 102);
            return new SqlError(m, 50000);
        }

        void ExecStatement(List<Node> st, Scope scope, bool inProc)
        {
            string w = st[0].Is(K.Word) ? st[0].Lower : "";
            Node a1 = st.Count > 1 ? st[1] : null;
            switch (w)
            {
                case "set":
                    if (a1 != null && a1.Is(K.Var) && st.Count > 2 && st[2].IsOp("="))
                    {
                        // A variable assignment leaves @@ROWCOUNT unchanged here, while SQL Server
                        // sets it to 1.
                        Assign(scope, a1.Tok.Text, Eval(st.GetRange(3, st.Count - 3), scope));
                        return;
                    }
                    if (a1 != null && a1.IsWord("nocount")) NoCount = st.Count > 2 && st[2].IsWord("on");
                    // With IDENTITY_INSERT off, SQL Server rejects explicit values for an identity
                    // column. Here the INTEGER PRIMARY KEY column made for it always takes them.
                    return;   // SET IDENTITY_INSERT, ANSI_NULLS, QUOTED_IDENTIFIER, ...: nothing to do
                case "declare":
                    foreach (var d in TSql.SplitCommas(st.GetRange(1, st.Count - 1)))
                    {
                        if (d.Count < 2 || !d[0].Is(K.Var)) throw new SqlError("Incorrect syntax near 'DECLARE'.", 102);
                        int k = d[1].IsWord("as") ? 2 : 1;
                        string type = d[k].Tok.Text;
                        if (k + 1 < d.Count && d[k + 1].IsGroup) { type += "(" + TSql.Emit(d[k + 1].Group) + ")"; k++; }
                        object init = null;
                        if (k + 2 < d.Count && d[k + 1].IsOp("=")) init = Eval(d.GetRange(k + 2, d.Count - k - 2), scope);
                        scope.Declare(d[0].Tok.Text, type, init);
                    }
                    return;
                case "begin":
                    if (a1 != null && (a1.IsWord("tran") || a1.IsWord("transaction"))) Begin();
                    return;   // BEGIN of a BEGIN...END block
                case "end":
                // PRINT sends no message to the client, and USE does not change database because
                // the session keeps its one database file. SQL Server sends an informational
                // message or switches database.
                case "print":
                case "use":
                    return;
                case "commit":
                    Commit();
                    return;
                case "rollback":
                    Rollback();
                    return;
                // The value after RETURN is not evaluated and no return status reaches the caller,
                // so EXEC @ret = proc never sets @ret, unlike SQL Server.
                case "return":
                    scope.Returned = true;
                    return;
                case "if":
                case "while":
                case "else":
                    throw new SqlError("The SQL Server stand-in does not run " + w.ToUpperInvariant() + " statements.", 50000);
                case "exec":
                case "execute":
                    Exec(st, scope, inProc);
                    return;
                case "create":
                    if (a1 != null && a1.IsWord("table"))
                    {
                        foreach (var sql in TSql.CreateTable(st)) Exec(Db, sql);
                        Out.Done(inProc, 0, 0, false);
                        return;
                    }
                    if (a1 != null && (a1.IsWord("proc") || a1.IsWord("procedure")))
                        throw new SqlError("'CREATE/ALTER PROCEDURE' must be the first statement in a query batch.", 111);
                    if (st.Any(x => x.IsWord("index")))
                    {
                        Exec(Db, TSql.CreateIndex(st));
                        Out.Done(inProc, 0, 0, false);
                        return;
                    }
                    break;
                case "drop":
                    // Dropping a procedure that does not exist deletes nothing and succeeds, where
                    // SQL Server raises error 3701.
                    if (a1 != null && (a1.IsWord("proc") || a1.IsWord("procedure")))
                    {
                        var n = st.Last().Tok.Text;
                        RunQuery("DELETE FROM __procs WHERE name = @name", new Dictionary<string, object> { ["@name"] = n }, out _);
                        Out.Done(inProc, 0, 0, false);
                        return;
                    }
                    break;
                case "truncate":
                    // DELETE keeps SQLite's AUTOINCREMENT counter, so new identity values go on
                    // from the old highest. SQL Server's TRUNCATE TABLE reseeds the identity.
                    st = TSql.Parse("DELETE FROM " + TSql.Emit(st.GetRange(2, st.Count - 2)));
                    w = "delete";
                    break;
                case "select":
                    if (SelectAssign(st, scope, inProc)) return;
                    break;
            }
            var rewritten = TSql.Rewrite(st, scope.IsString);
            string text = TSql.Emit(rewritten);
            var rs = RunQuery(text, Params(scope), out long affected);
            if (rs != null)
            {
                Out.Result(rs);
                rowCount = rs.Rows.Count;
                Out.Done(inProc, Cmd.Select, rs.Rows.Count, !NoCount);
                return;
            }
            int cmd = w == "insert" ? Cmd.Insert : w == "update" ? Cmd.Update : w == "delete" ? Cmd.Delete : 0;
            rowCount = cmd != 0 ? affected : 0;
            Out.Done(inProc, cmd, rowCount, cmd != 0 && !NoCount);
        }

        Dictionary<string, object> Params(Scope scope)
        {
            var p = new Dictionary<string, object>();
            foreach (var kv in scope.Vars) p[kv.Key] = kv.Value.Value;
            p["@__rowcount"] = rowCount;
            p["@__trancount"] = (long)TranCount;
            return p;
        }

        void Assign(Scope scope, string name, object value)
        {
            if (!scope.Vars.TryGetValue(name.ToLowerInvariant(), out var v))
                throw new SqlError("Must declare the scalar variable \"" + name + "\".", 137);
            v.Value = TypeInfo.Coerce(value, v.Type);
        }

        object Eval(List<Node> expr, Scope scope)
        {
            var sel = new List<Node> { Node.T(K.Word, "SELECT") };
            sel.AddRange(expr);
            var rs = RunQuery(TSql.Emit(TSql.Rewrite(sel, scope.IsString)), Params(scope), out _);
            return rs != null && rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
        }

        // SELECT [TOP n] @a = expr, @b = expr [FROM ...]: assigns from the last row.
        bool SelectAssign(List<Node> st, Scope scope, bool inProc)
        {
            int start = 1;
            if (start < st.Count && st[start].IsWord("top")) start += 2;
            if (!(start + 1 < st.Count && st[start].Is(K.Var) && st[start + 1].IsOp("="))) return false;
            int from = st.FindIndex(start, x => x.IsWord("from"));
            if (from < 0) from = st.Count;
            var names = new List<string>();
            var sel = st.GetRange(0, start);
            foreach (var item in TSql.SplitCommas(st.GetRange(start, from - start)))
            {
                if (item.Count < 3 || !item[0].Is(K.Var) || !item[1].IsOp("="))
                    throw new SqlError("A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 141);
                names.Add(item[0].Tok.Text);
                if (sel.Count > start) sel.Add(Node.T(K.Comma, ","));
                sel.AddRange(item.GetRange(2, item.Count - 2));
            }
            sel.AddRange(st.GetRange(from, st.Count - from));
            var rs = RunQuery(TSql.Emit(TSql.Rewrite(sel, scope.IsString)), Params(scope), out _);
            foreach (var row in rs.Rows)
                for (int i = 0; i < names.Count; i++) Assign(scope, names[i], row[i]);
            rowCount = rs.Rows.Count;
            Out.Done(inProc, Cmd.Select, rs.Rows.Count, !NoCount);
            return true;
        }

        // EXEC name [@p =] value, ...
        void Exec(List<Node> st, Scope scope, bool inProc)
        {
            int i = 1;
            if (i + 1 < st.Count && st[i].Is(K.Var) && st[i + 1].IsOp("=")) i += 2;   // EXEC @ret = proc
            if (i + 2 < st.Count && st[i + 1].Is(K.Dot)) i += 2;                     // dbo.proc
            string name = st[i].Tok.Text;
            var args = new List<ProcArg>();
            foreach (var a in TSql.SplitCommas(st.GetRange(i + 1, st.Count - i - 1)))
            {
                if (a.Count == 0) continue;
                var arg = new ProcArg();
                var expr = a;
                if (a.Count > 2 && a[0].Is(K.Var) && a[1].IsOp("=")) { arg.Name = a[0].Tok.Text; expr = a.GetRange(2, a.Count - 2); }
                // OUTPUT is dropped: the value goes in only and nothing is copied back to the
                // caller's variable, where SQL Server writes the parameter's final value back.
                if (expr.Count > 0 && (expr.Last().IsWord("output") || expr.Last().IsWord("out"))) expr = expr.GetRange(0, expr.Count - 1);
                if (expr.Count == 1 && expr[0].IsWord("default")) arg.UseDefault = true;
                else arg.Value = Eval(expr, scope);
                args.Add(arg);
            }
            CallProc(name, args);
        }

        // ------------------------------------------------------------ stored procedures
        void StoreProc(List<Node> nodes, int nameAt, string text, bool replace)
        {
            if (nameAt + 2 < nodes.Count && nodes[nameAt + 1].Is(K.Dot)) nameAt += 2;
            string name = nodes[nameAt].Tok.Text;
            RunQuery("SELECT count(*) FROM __procs WHERE name = @name", new Dictionary<string, object> { ["@name"] = name }, out _, out var exists);
            if (!replace && Convert.ToInt64(exists) > 0)
                throw new SqlError("There is already an object named '" + name + "' in the database.", 2714);
            RunQuery("INSERT OR REPLACE INTO __procs (name, body) VALUES (@name, @body)",
                new Dictionary<string, object> { ["@name"] = name, ["@body"] = text }, out _);
        }

        class ProcParam { public string Name, Type; public List<Node> Default; }

        // Runs a stored procedure; its statements report DONEINPROC, the caller writes RETURNSTATUS/DONEPROC.
        public void CallProc(string name, List<ProcArg> args)
        {
            var rs = RunQuery("SELECT name, body FROM __procs WHERE name = @name", new Dictionary<string, object> { ["@name"] = name }, out _);
            if (rs.Rows.Count == 0) throw new SqlError("Could not find stored procedure '" + name + "'.", 2812);
            string procName = (string)rs.Rows[0][0];
            var nodes = TSql.Parse((string)rs.Rows[0][1]);
            int i = 1;
            while (!(nodes[i].IsWord("proc") || nodes[i].IsWord("procedure"))) i++;
            i += 2;
            if (i < nodes.Count && nodes[i].Is(K.Dot)) i += 2;
            List<Node> head;
            if (i < nodes.Count && nodes[i].IsGroup) { head = nodes[i].Group; i++; }
            else
            {
                int s = i;
                while (i < nodes.Count && !(nodes[i].IsWord("as") && !nodes[i - 1].Is(K.Var)) && !nodes[i].IsWord("with")) i++;
                head = nodes.GetRange(s, i - s);
            }
            if (i < nodes.Count && nodes[i].IsWord("with")) i += 2;
            if (i >= nodes.Count || !nodes[i].IsWord("as")) throw new SqlError("Incorrect syntax in procedure '" + procName + "'.", 102);
            var body = nodes.GetRange(i + 1, nodes.Count - i - 1);

            var pars = new List<ProcParam>();
            foreach (var p in TSql.SplitCommas(head))
            {
                if (p.Count == 0) continue;
                int k = p[1].IsWord("as") ? 2 : 1;
                var pp = new ProcParam { Name = p[0].Tok.Text.ToLowerInvariant(), Type = p[k].Tok.Text };
                if (k + 1 < p.Count && p[k + 1].IsGroup) { pp.Type += "(" + TSql.Emit(p[k + 1].Group) + ")"; k++; }
                int eq = p.FindIndex(x => x.IsOp("="));
                if (eq > 0)
                {
                    int end = p.FindIndex(eq, x => x.IsWord("output") || x.IsWord("out") || x.IsWord("readonly"));
                    pp.Default = p.GetRange(eq + 1, (end < 0 ? p.Count : end) - eq - 1);
                }
                pars.Add(pp);
            }

            var scope = new Scope();
            var given = new Dictionary<string, ProcArg>();
            int pos = 0;
            foreach (var a in args)
            {
                if (a.Name == null)
                {
                    if (pos >= pars.Count) throw new SqlError("Procedure or function " + procName + " has too many arguments specified.", 8144);
                    given[pars[pos++].Name] = a;
                    continue;
                }
                string an = a.Name.ToLowerInvariant();
                if (!pars.Any(p => p.Name == an)) throw new SqlError(a.Name + " is not a parameter for procedure " + procName + ".", 8145);
                given[an] = a;
            }
            foreach (var p in pars)
            {
                object v;
                if (given.TryGetValue(p.Name, out var a) && !a.UseDefault) v = a.Value;
                else if (p.Default != null) v = Eval(p.Default, new Scope());
                else throw new SqlError("Procedure or function '" + procName + "' expects parameter '" + p.Name + "', which was not supplied.", 201);
                scope.Declare(p.Name, p.Type, v);
            }

            bool saveNoCount = NoCount;
            int startTran = TranCount;
            try
            {
                ExecStatements(TSql.SplitStatements(body), scope, true);
            }
            catch
            {
                // When a failing procedure opened the outermost transaction, that transaction is
                // rolled back here. SQL Server leaves it open after most errors unless XACT_ABORT
                // is on, and raises error 266 when a procedure exits with a different transaction
                // count, which is not checked here.
                if (TranCount > startTran && startTran == 0) { try { Rollback(); } catch { TranCount = 0; } }
                throw;
            }
            finally { NoCount = saveNoCount; }
        }

        // ------------------------------------------------------------ SQLite
        public ResultSet RunQuery(string sql, Dictionary<string, object> pars, out long affected) => RunQuery(sql, pars, out affected, out _);

        // Runs one SQLite statement. Returns its rows (with T-SQL column types) or null when it has no columns.
        public ResultSet RunQuery(string sql, Dictionary<string, object> pars, out long affected, out object scalar)
        {
            using var c = Db.CreateCommand();
            c.CommandText = sql;
            foreach (var kv in pars) c.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
            using var r = c.ExecuteReader();
            scalar = null;
            if (r.FieldCount == 0)
            {
                affected = r.RecordsAffected;
                return null;
            }
            var rs = new ResultSet();
            var decl = new string[r.FieldCount];
            for (int i = 0; i < r.FieldCount; i++)
            {
                rs.Names.Add(r.GetName(i));
                decl[i] = r.GetDataTypeName(i);
            }
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                rs.Rows.Add(row);
            }
            affected = -1;
            for (int i = 0; i < decl.Length; i++) rs.Types.Add(ColumnType(decl[i], rs.Rows, i));
            if (rs.Rows.Count > 0) scalar = rs.Rows[0][0];
            return rs;
        }

        // Column type from the declared type of a table column, else from the values (expressions).
        static ColType ColumnType(string decl, List<object[]> rows, int col)
        {
            switch (TypeInfo.Base(decl))
            {
                case "tinyint": return ColType.TinyInt;
                case "smallint": return ColType.SmallInt;
                case "int": return ColType.Int;
                case "bigint": return ColType.BigInt;
                case "bit": return ColType.Bit;
                case "datetime": case "smalldatetime": case "date": case "datetime2": return ColType.DateTime;
                // decimal, numeric and money come back as float, where SQL Server sends exact
                // decimal and money values.
                case "float": case "real" when decl != "REAL": case "decimal": case "numeric": case "money": case "smallmoney": return ColType.Float;
                case "char": case "varchar": case "nchar": case "nvarchar": case "ntext": case "sysname": case "uniqueidentifier": case "xml":
                    return ColType.NVarChar;
                case "text" when decl != "TEXT": return ColType.NVarChar;
                case "image": case "binary": case "varbinary": case "timestamp": return ColType.VarBinary;
            }
            object v = rows.Select(x => x[col]).FirstOrDefault(x => x != null);
            switch (v)
            {
                case long _:
                    // An integer expression is typed int unless one of its values leaves the int
                    // range, so its column type can change with the data. SQL Server types an
                    // expression by its operands alone.
                    return rows.Any(x => x[col] is long l && (l > int.MaxValue || l < int.MinValue)) ? ColType.BigInt : ColType.Int;
                case double _: return ColType.Float;
                case byte[] _: return ColType.VarBinary;
                case string _: return ColType.NVarChar;
            }
            return decl == "INTEGER" ? ColType.Int : decl == "REAL" ? ColType.Float : ColType.NVarChar;
        }
    }

    // SQLite functions for the T-SQL functions the rewriting maps to.
    static class Functions
    {
        public static void Register(SqliteConnection db)
        {
            db.CreateFunction("tsql_datetime", (object v) => (object)TypeInfo.DateText(Norm(v)), true);
            db.CreateFunction("tsql_len", (object v) => Norm(v) == null ? null : (object)(long)TypeInfo.ToText(Norm(v)).TrimEnd(' ').Length, true);
            db.CreateFunction("tsql_left", (object v, object n) => Sub(v, n, true), true);
            db.CreateFunction("tsql_right", (object v, object n) => Sub(v, n, false), true);
            db.CreateFunction<object>("tsql_convert", args => Convert(args), true);
            db.CreateFunction("tsql_datediff", (string part, object a, object b) => DateDiff(part, a, b), true);
            db.CreateFunction("tsql_dateadd", (string part, object n, object d) => DateAdd(part, n, d), true);
        }

        static object Norm(object v) => v is DBNull ? null : v;

        static object Sub(object v, object n, bool left)
        {
            v = Norm(v); n = Norm(n);
            if (v == null || n == null) return null;
            string s = TypeInfo.ToText(v);
            // A negative length gives an empty string, where SQL Server's LEFT and RIGHT raise an
            // invalid length error.
            int len = (int)Math.Max(0, Math.Min(s.Length, TypeInfo.ToLong(n, "int")));
            return left ? s.Substring(0, len) : s.Substring(s.Length - len);
        }

        // CONVERT(type, value[, style]) and CAST(value AS type)
        static object Convert(object[] args)
        {
            string type = (string)args[0];
            object v = Norm(args[1]);
            if (v == null) return null;
            if (TypeInfo.IsText(type))
            {
                string s;
                long style = args.Length > 2 && Norm(args[2]) != null ? TypeInfo.ToLong(args[2], "int") : -1;
                DateTime? d = style >= 0 && v is string ? TypeInfo.ParseDate(v) : null;
                if (d != null)
                {
                    // Listed styles follow SQL Server's patterns, and any other style gives
                    // yyyy-MM-dd HH:mm:ss.fff. Without a style the stored text is returned as it
                    // is, where SQL Server's default style writes dates as 'mon dd yyyy hh:miAM'.
                    string f = style switch
                    {
                        120 or 20 => "yyyy-MM-dd HH:mm:ss", 121 or 21 => "yyyy-MM-dd HH:mm:ss.fff", 111 => "yyyy/MM/dd", 11 => "yy/MM/dd",
                        23 => "yyyy-MM-dd", 112 => "yyyyMMdd", 102 => "yyyy.MM.dd", 101 => "MM/dd/yyyy", 108 or 8 => "HH:mm:ss",
                        _ => TypeInfo.DateFormat
                    };
                    s = d.Value.ToString(f, CultureInfo.InvariantCulture);
                }
                else s = TypeInfo.ToText(v);
                int n = TypeInfo.Length(type);
                if (n < 0 && !type.Contains('(')) n = 30;
                return n > 0 && s.Length > n ? s.Substring(0, n) : s;
            }
            return TypeInfo.Coerce(v, type);
        }

        static object DateDiff(string part, object a, object b)
        {
            var x = TypeInfo.ParseDate(Norm(a));
            var y = TypeInfo.ParseDate(Norm(b));
            if (x == null || y == null) return null;
            DateTime p = x.Value, q = y.Value;
            switch (part)
            {
                case "year": case "yy": case "yyyy": return (long)(q.Year - p.Year);
                case "month": case "mm": case "m": return (long)((q.Year * 12 + q.Month) - (p.Year * 12 + p.Month));
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": return (long)(q.Date - p.Date).TotalDays;
                case "week": case "wk": case "ww": return (long)((q.Date.AddDays(-(int)q.DayOfWeek) - p.Date.AddDays(-(int)p.DayOfWeek)).TotalDays / 7);
                case "hour": case "hh": return (long)Math.Floor((Trunc(q, TimeSpan.TicksPerHour) - Trunc(p, TimeSpan.TicksPerHour)).TotalHours);
                case "minute": case "mi": case "n": return (long)Math.Floor((Trunc(q, TimeSpan.TicksPerMinute) - Trunc(p, TimeSpan.TicksPerMinute)).TotalMinutes);
                case "second": case "ss": case "s": return (long)Math.Floor((Trunc(q, TimeSpan.TicksPerSecond) - Trunc(p, TimeSpan.TicksPerSecond)).TotalSeconds);
            }
            // SQL Server also takes quarter, millisecond and other date parts, which end in error
            // 155 here.
            throw new SqlError("'" + part + "' is not a recognized datediff option.", 155);
        }

        static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

        static object DateAdd(string part, object n, object d)
        {
            var x = TypeInfo.ParseDate(Norm(d));
            if (x == null || Norm(n) == null) return null;
            long k = TypeInfo.ToLong(n, "int");
            // As in DATEDIFF, only these parts are known, and the result is text in DateFormat
            // rather than a datetime value.
            DateTime r = part switch
            {
                "year" or "yy" or "yyyy" => x.Value.AddYears((int)k),
                "month" or "mm" or "m" => x.Value.AddMonths((int)k),
                "day" or "dd" or "d" => x.Value.AddDays(k),
                "week" or "wk" or "ww" => x.Value.AddDays(7 * k),
                "hour" or "hh" => x.Value.AddHours(k),
                "minute" or "mi" or "n" => x.Value.AddMinutes(k),
                "second" or "ss" or "s" => x.Value.AddSeconds(k),
                _ => throw new SqlError("'" + part + "' is not a recognized dateadd option.", 155)
            };
            return r.ToString(TypeInfo.DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
