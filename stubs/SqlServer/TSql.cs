// Stand-in for SQL Server: speaks enough TDS for the site's System.Data.SqlClient and hands the statements to SQLite.
// This file: splits T-SQL text into tokens and statements and rewrites the forms the site and the db/ scripts
// use into SQLite SQL. Nothing more general than that.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum K { Word, Quoted, Str, Num, Var, Op, Comma, Semi, Dot, LParen, RParen }

    class Tok
    {
        public K Kind;
        public string Text;
        public Tok(K kind, string text) { Kind = kind; Text = text; }
    }

    // A node is a token or a parenthesised group of nodes.
    class Node
    {
        public Tok Tok;
        public List<Node> Group;
        public bool IsGroup => Group != null;
        public static Node T(K kind, string text) => new Node { Tok = new Tok(kind, text) };
        public static Node G(List<Node> inner) => new Node { Group = inner };
        public bool IsWord(string w) => Tok != null && Tok.Kind == K.Word && string.Equals(Tok.Text, w, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Tok != null && Tok.Kind == K.Op && Tok.Text == op;
        public bool Is(K kind) => Tok != null && Tok.Kind == kind;
        public string Lower => Tok == null ? null : Tok.Text.ToLowerInvariant();
        public bool IsName => Tok != null && (Tok.Kind == K.Word || Tok.Kind == K.Quoted);
    }

    class SqlError : Exception
    {
        public int Number;
        public SqlError(string message, int number = 50000) : base(message) { Number = number; }
    }

    static class TSql
    {
        // ---------------------------------------------------------------- tokens
        public static List<Node> Parse(string sql)
        {
            int pos = 0;
            var toks = Tokenize(sql);
            var result = Nest(toks, ref pos);
            if (pos < toks.Count) throw new SqlError("Incorrect syntax near ')'.", 102);
            return result;
        }

        static List<Node> Nest(List<Tok> toks, ref int pos)
        {
            var list = new List<Node>();
            while (pos < toks.Count)
            {
                var t = toks[pos];
                if (t.Kind == K.RParen) return list;
                pos++;
                if (t.Kind == K.LParen)
                {
                    var inner = Nest(toks, ref pos);
                    if (pos >= toks.Count) throw new SqlError("Incorrect syntax: missing ')'.", 102);
                    pos++;
                    list.Add(Node.G(inner));
                }
                else list.Add(new Node { Tok = t });
            }
            return list;
        }

        static List<Tok> Tokenize(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? n : e + 2; continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                // Double quotes always delimit an identifier, as with QUOTED_IDENTIFIER ON. SQL
                // Server reads them as string delimiters when that option is off.
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlError("Unclosed quotation mark after the character string '" + sb + "'.", 105);
                        if (s[i] == close)
                        {
                            if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++; break;
                        }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(c == '\'' ? K.Str : K.Quoted, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(s[i])) i++;
                    }
                    else
                    {
                        while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                        if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                        {
                            i += 2;
                            while (i < n && char.IsDigit(s[i])) i++;
                        }
                    }
                    r.Add(new Tok(K.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    i++;
                    if (c == '@' && i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    r.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(st, i - st)));
                    continue;
                }
                switch (c)
                {
                    case '(': r.Add(new Tok(K.LParen, "(")); i++; continue;
                    case ')': r.Add(new Tok(K.RParen, ")")); i++; continue;
                    case ',': r.Add(new Tok(K.Comma, ",")); i++; continue;
                    case ';': r.Add(new Tok(K.Semi, ";")); i++; continue;
                    case '.': r.Add(new Tok(K.Dot, ".")); i++; continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "!<" || two == "!>")
                {
                    r.Add(new Tok(K.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue;
                }
                r.Add(new Tok(K.Op, c.ToString()));
                i++;
            }
            return r;
        }

        // ---------------------------------------------------------------- output
        public static string Emit(List<Node> nodes)
        {
            var sb = new StringBuilder();
            Node prev = null;
            foreach (var nd in nodes)
            {
                bool space = sb.Length > 0;
                if (prev != null && prev.Is(K.Dot)) space = false;
                if (nd.Is(K.Dot) || nd.Is(K.Comma)) space = false;
                if (nd.IsGroup && prev != null && prev.IsName) space = false;   // function call
                if (space) sb.Append(' ');
                if (nd.IsGroup) sb.Append('(').Append(Emit(nd.Group)).Append(')');
                else sb.Append(TokText(nd.Tok));
                prev = nd;
            }
            return sb.ToString();
        }

        static string TokText(Tok t)
        {
            switch (t.Kind)
            {
                case K.Str: return "'" + t.Text.Replace("'", "''") + "'";
                case K.Quoted: return "[" + t.Text + "]";
                case K.Var: return t.Text.ToLowerInvariant();
                case K.Num:
                    if (t.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        string hex = t.Text.Substring(2);
                        if (hex.Length % 2 == 1) hex = "0" + hex;
                        return "X'" + hex + "'";
                    }
                    return t.Text;
                default: return t.Text;
            }
        }

        public static List<List<Node>> SplitCommas(List<Node> nodes)
        {
            var parts = new List<List<Node>>();
            var cur = new List<Node>();
            foreach (var nd in nodes)
            {
                if (nd.Is(K.Comma)) { parts.Add(cur); cur = new List<Node>(); }
                else cur.Add(nd);
            }
            if (cur.Count > 0 || parts.Count > 0) parts.Add(cur);
            return parts;
        }

        // ---------------------------------------------------------------- statements
        static readonly HashSet<string> Starters = new HashSet<string>
        {
            "select", "insert", "update", "delete", "set", "declare", "begin", "commit", "rollback", "create", "drop",
            "alter", "exec", "execute", "print", "use", "truncate", "if", "while", "return", "end", "else"
        };

        // T-SQL does not need ';' between statements: a new statement starts at a statement keyword.
        public static List<List<Node>> SplitStatements(List<Node> nodes)
        {
            var res = new List<List<Node>>();
            var cur = new List<Node>();
            int caseDepth = 0;
            foreach (var nd in nodes)
            {
                if (nd.Is(K.Semi))
                {
                    if (cur.Count > 0) res.Add(cur);
                    cur = new List<Node>(); caseDepth = 0;
                    continue;
                }
                if (nd.Is(K.Word))
                {
                    string w = nd.Lower;
                    if (w == "case") caseDepth++;
                    else if (w == "end" && caseDepth > 0) { caseDepth--; cur.Add(nd); continue; }
                    if (Starters.Contains(w) && caseDepth == 0 && cur.Count > 0 && !Continues(cur, w))
                    {
                        res.Add(cur);
                        cur = new List<Node>(); caseDepth = 0;
                    }
                }
                cur.Add(nd);
            }
            if (cur.Count > 0) res.Add(cur);
            return res;
        }

        static bool Continues(List<Node> cur, string w)
        {
            string first = cur[0].Lower;
            string prev = cur[cur.Count - 1].Lower;
            bool Has(string x) => cur.Any(c => c.IsWord(x));
            switch (w)
            {
                case "select":
                    if (prev == "union" || prev == "all" || prev == "except" || prev == "intersect") return true;
                    if (first == "insert") return !Has("values") && !Has("select");
                    return first == "create" || first == "with";
                case "set": return first == "update" && !Has("set");
                case "exec": case "execute": return first == "insert";
                case "drop": case "alter": return first == "alter";
                default: return false;
            }
        }

        // ---------------------------------------------------------------- rewriting to SQLite
        static readonly HashSet<string> StringFuncs = new HashSet<string>
        {
            "tsql_left", "tsql_right", "substr", "rtrim", "ltrim", "trim", "upper", "lower", "replace", "strftime"
        };

        public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

        // Rewrites one statement (or an expression). isStringVar tells which variables hold strings (for '+').
        public static List<Node> Rewrite(List<Node> xs, Func<string, bool> isStringVar)
        {
            var o = new List<Node>();
            var caseSimple = new Stack<bool>();
            string limit = null;
            for (int i = 0; i < xs.Count; i++)
            {
                var nd = xs[i];
                if (nd.IsGroup) { o.Add(Node.G(Rewrite(nd.Group, isStringVar))); continue; }
                var t = nd.Tok;
                Node next = i + 1 < xs.Count ? xs[i + 1] : null;
                if (t.Kind == K.Var)
                {
                    string v = t.Text.ToLowerInvariant();
                    // @@IDENTITY and SCOPE_IDENTITY() both become last_insert_rowid(). SQL Server
                    // tells them apart by trigger scope and gives NULL when no identity value was
                    // made, while last_insert_rowid() still gives the connection's last inserted
                    // rowid.
                    if (v == "@@identity") { o.AddRange(Parse("last_insert_rowid()")); continue; }
                    if (v == "@@rowcount") { o.Add(Node.T(K.Var, "@__rowcount")); continue; }
                    if (v == "@@trancount") { o.Add(Node.T(K.Var, "@__trancount")); continue; }
                    // @@ERROR is always 0 because a failing statement throws and ends the batch.
                    // SQL Server keeps many batches running and leaves the error number in @@ERROR
                    // for the next statement.
                    if (v == "@@error") { o.Add(Node.T(K.Num, "0")); continue; }
                    o.Add(nd); continue;
                }
                if (t.Kind == K.Str && caseSimple.Count > 0 && caseSimple.Peek() && i > 0 && xs[i - 1].IsWord("when")
                    && long.TryParse(t.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long num))
                {
                    o.Add(Node.T(K.Num, num.ToString(CultureInfo.InvariantCulture))); continue;   // CASE <int> WHEN '0'
                }
                if (!nd.IsName) { o.Add(nd); continue; }
                string w = nd.Lower;
                // owner prefix: dbo.X / [dbo].[X]
                if (w == "dbo" && next != null && next.Is(K.Dot)) { i++; continue; }
                if (t.Kind == K.Quoted) { o.Add(nd); continue; }
                if (next != null && next.IsGroup)
                {
                    var call = RewriteCall(w, next.Group, isStringVar);
                    if (call != null) { o.AddRange(call); i++; continue; }
                }
                switch (w)
                {
                    case "case":
                        caseSimple.Push(next != null && !next.IsWord("when"));
                        break;
                    case "end":
                        if (caseSimple.Count > 0) caseSimple.Pop();
                        break;
                    case "top":
                        // Only TOP after SELECT, DISTINCT or ALL becomes a LIMIT appended at the
                        // end of the statement or group. TOP in UPDATE or DELETE, PERCENT and WITH
                        // TIES are not translated.
                        if (i > 0 && (xs[i - 1].IsWord("select") || xs[i - 1].IsWord("distinct") || xs[i - 1].IsWord("all")) && next != null)
                        {
                            limit = next.IsGroup ? Emit(Rewrite(next.Group, isStringVar)) : TokText(next.Tok);
                            i++;
                            continue;
                        }
                        break;
                    case "insert":
                        o.Add(nd);
                        if (next != null && !next.IsWord("into")) o.Add(Node.T(K.Word, "INTO"));
                        continue;
                    case "delete":
                        o.Add(nd);
                        if (next != null && !next.IsWord("from")) o.Add(Node.T(K.Word, "FROM"));
                        continue;
                    case "with":
                        // Hints such as WITH (NOLOCK) are dropped, so the read uses SQLite's own
                        // locking instead of the hinted one.
                        if (next != null && next.IsGroup && next.Group.Count > 0 && next.Group.All(g => g.Is(K.Word) || g.Is(K.Comma))
                            && next.Group[0].Lower.EndsWith("lock")) { i++; continue; }     // table hints
                        break;
                    case "collate":
                        if (next != null && next.IsName) { o.Add(nd); o.Add(Node.T(K.Word, "NOCASE")); i++; continue; }
                        break;
                }
                o.Add(nd);
            }
            if (limit != null) { o.Add(Node.T(K.Word, "LIMIT")); o.AddRange(Parse(limit)); }
            ConcatPlus(o, isStringVar);
            return o;
        }

        static List<Node> Call(string name, params List<Node>[] args)
        {
            var inner = new List<Node>();
            foreach (var a in args)
            {
                if (inner.Count > 0) inner.Add(Node.T(K.Comma, ","));
                inner.AddRange(a);
            }
            return new List<Node> { Node.T(K.Word, name), Node.G(inner) };
        }

        static List<Node> Lit(string s) => new List<Node> { Node.T(K.Str, s) };

        static List<Node> RewriteCall(string w, List<Node> argNodes, Func<string, bool> sv)
        {
            List<List<Node>> Args() => SplitCommas(argNodes);
            List<Node> R(List<Node> x) => Rewrite(x, sv);
            switch (w)
            {
                case "isnull": return Call("ifnull", R(argNodes));
                case "getdate": return Parse(Now);
                case "scope_identity": return Parse("last_insert_rowid()");
                case "len": return Call("tsql_len", R(argNodes));
                case "left": { var a = Args(); if (a.Count != 2) return null; return Call("tsql_left", R(a[0]), R(a[1])); }
                case "right": { var a = Args(); if (a.Count != 2) return null; return Call("tsql_right", R(a[0]), R(a[1])); }
                case "substring": return Call("substr", R(argNodes));
                // Only the two-argument form is rewritten. CHARINDEX with a start position, which
                // SQL Server accepts, is left as written.
                case "charindex": { var a = Args(); if (a.Count != 2) return null; return Call("instr", R(a[1]), R(a[0])); }
                case "convert":
                {
                    var a = Args();
                    if (a.Count < 2) return null;
                    var args = new List<List<Node>> { Lit(Emit(a[0]).Replace(" ", "")), R(a[1]) };
                    if (a.Count > 2) args.Add(R(a[2]));
                    return Call("tsql_convert", args.ToArray());
                }
                case "cast":
                {
                    int asAt = argNodes.FindLastIndex(x => x.IsWord("as"));
                    if (asAt < 0) return null;
                    string type = Emit(argNodes.GetRange(asAt + 1, argNodes.Count - asAt - 1)).Replace(" ", "");
                    return Call("tsql_convert", Lit(type), R(argNodes.GetRange(0, asAt)));
                }
                case "datediff":
                case "dateadd":
                {
                    var a = Args();
                    if (a.Count != 3 || a[0].Count != 1 || !a[0][0].IsName) return null;
                    return Call("tsql_" + w, Lit(a[0][0].Tok.Text.ToLowerInvariant()), R(a[1]), R(a[2]));
                }
            }
            return null;
        }

        // '+' between strings is concatenation in T-SQL; in SQLite it is '||'.
        static void ConcatPlus(List<Node> o, Func<string, bool> sv)
        {
            for (int i = 1; i < o.Count - 1; i++)
            {
                if (!o[i].IsOp("+")) continue;
                int leftStart = OperandStart(o, i - 1);
                int rightEnd = OperandEnd(o, i + 1);
                bool leftNum = o[i - 1].Is(K.Num), rightNum = o[i + 1].Is(K.Num);
                if (leftNum || rightNum) continue;
                bool chain = leftStart > 0 && o[leftStart - 1].IsOp("||");
                // Two columns or other unmarked operands keep '+', which SQLite evaluates as
                // numeric addition, whereas SQL Server concatenates two varchar columns. Only
                // literals, string variables and string functions mark a side as text.
                if (chain || IsStringy(o, leftStart, i - 1, sv) || IsStringy(o, i + 1, rightEnd, sv))
                    o[i] = Node.T(K.Op, "||");
            }
        }

        static int OperandStart(List<Node> o, int end)
        {
            int s = end;
            if (o[s].IsGroup && s > 0 && o[s - 1].IsName) s--;
            while (s >= 2 && o[s - 1].Is(K.Dot) && o[s - 2].IsName) s -= 2;
            return s;
        }

        static int OperandEnd(List<Node> o, int start)
        {
            int e = start;
            while (e + 2 < o.Count && o[e + 1].Is(K.Dot) && o[e + 2].IsName) e += 2;
            if (o[e].IsName && e + 1 < o.Count && o[e + 1].IsGroup) e++;
            return e;
        }

        static bool IsStringy(List<Node> o, int s, int e, Func<string, bool> sv)
        {
            if (s == e)
            {
                var n = o[s];
                if (n.Is(K.Str)) return true;
                if (n.Is(K.Var)) return sv != null && sv(n.Tok.Text.ToLowerInvariant());
                if (n.IsGroup) return n.Group.Count == 1 ? IsStringy(n.Group, 0, 0, sv) : n.Group.Any(x => x.IsOp("||"));
                return false;
            }
            if (e == s + 1 && o[s].IsName && o[e].IsGroup)
            {
                string f = o[s].Lower;
                if (StringFuncs.Contains(f)) return true;
                if (f == "tsql_convert" && o[e].Group.Count > 0 && o[e].Group[0].Is(K.Str))
                    return TypeInfo.IsText(o[e].Group[0].Tok.Text);
                if (f == "ifnull" || f == "coalesce")
                    return SplitCommas(o[e].Group).Any(a => a.Count > 0 && IsStringy(a, 0, a.Count - 1, sv));
            }
            return false;
        }

        // ---------------------------------------------------------------- DDL
        // CREATE TABLE as a DBA writes it for SQL Server -> SQLite, keeping the declared type names (result typing
        // reads them back). Returns the statements to run: the table and triggers that normalise datetime columns.
        public static List<string> CreateTable(List<Node> st)
        {
            int i = 2;
            if (st.Count > i + 1 && (st[i].IsWord("dbo") || (st[i].Is(K.Quoted) && st[i].Lower == "dbo")) && st[i + 1].Is(K.Dot)) i += 2;
            if (i >= st.Count || !st[i].IsName) throw new SqlError("Incorrect syntax near 'TABLE'.", 102);
            string table = st[i].Tok.Text;
            if (i + 1 >= st.Count || !st[i + 1].IsGroup) throw new SqlError("Incorrect syntax near '" + table + "'.", 102);
            var defs = SplitCommas(st[i + 1].Group);
            var cols = new List<string>();
            var tail = new List<string>();
            var dateCols = new List<string>();
            string identityCol = null;
            List<string> tablePk = null;
            foreach (var d in defs)
            {
                if (d.Count == 0) continue;
                int j = 0;
                if (d[0].IsWord("constraint")) j = 2;
                if (d[j].IsWord("primary") || d[j].IsWord("unique"))
                {
                    bool pk = d[j].IsWord("primary");
                    var grp = d.Skip(j).FirstOrDefault(x => x.IsGroup);
                    if (grp == null) throw new SqlError("Incorrect syntax in constraint of table '" + table + "'.", 102);
                    var names = SplitCommas(grp.Group).Select(c => c[0].Tok.Text).ToList();
                    if (pk) tablePk = names;
                    else tail.Add("UNIQUE (" + string.Join(", ", names.Select(q => "[" + q + "]")) + ")");
                    continue;
                }
                // Table-level FOREIGN KEY and CHECK constraints, and the column-level REFERENCES
                // and CHECK below, are dropped, so none of them is enforced as in SQL Server.
                if (d[j].IsWord("foreign") || d[j].IsWord("check")) continue;
                // a column
                string name = d[0].Tok.Text;
                int k = 1;
                if (k < d.Count && d[k].IsWord("as")) throw new SqlError("Computed columns are not supported by the stand-in.", 50000);
                string type = d[k].Tok.Text.ToLowerInvariant();
                k++;
                if (k < d.Count && d[k].IsGroup) { type += "(" + Emit(d[k].Group).Replace(" ", "") + ")"; k++; }
                bool identity = false, notNull = false, pkCol = false, unique = false;
                string deflt = null;
                for (; k < d.Count; k++)
                {
                    var x = d[k];
                    // IDENTITY's seed and increment are skipped: on an empty table values start at
                    // 1 and rise by 1, and the column becomes INTEGER whatever type it declares.
                    // SQL Server uses the given seed, step and type.
                    if (x.IsWord("identity")) { identity = true; if (k + 1 < d.Count && d[k + 1].IsGroup) k++; }
                    else if (x.IsWord("not") && k + 1 < d.Count && d[k + 1].IsWord("null")) { notNull = true; k++; }
                    else if (x.IsWord("primary")) { pkCol = true; k++; }
                    else if (x.IsWord("unique")) unique = true;
                    else if (x.IsWord("constraint") || x.IsWord("collate")) k++;
                    else if (x.IsWord("references")) { k++; if (k + 1 < d.Count && d[k + 1].IsGroup) k++; }
                    else if (x.IsWord("check")) k++;
                    else if (x.IsWord("default"))
                    {
                        var e = new List<Node>();
                        k++;
                        if (k < d.Count && (d[k].IsOp("-") || d[k].IsOp("+"))) e.Add(d[k++]);
                        if (k < d.Count) e.Add(d[k]);
                        if (k + 1 < d.Count && d[k].IsName && d[k + 1].IsGroup) e.Add(d[++k]);
                        deflt = Emit(Rewrite(e, null));
                    }
                }
                var sb = new StringBuilder("[" + name + "] ");
                if (identity)
                {
                    if (identityCol != null) throw new SqlError("Multiple identity columns specified for table '" + table + "'.", 2744);
                    identityCol = name;
                    sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
                }
                else
                {
                    sb.Append(type);
                    if (pkCol) sb.Append(" PRIMARY KEY");
                    if (unique) sb.Append(" UNIQUE");
                }
                if (notNull) sb.Append(" NOT NULL");
                if (deflt != null) sb.Append(" DEFAULT (" + deflt + ")");
                // Text columns always get NOCASE and any COLLATE clause is skipped, so a column
                // declared with a case-sensitive collation still compares without case.
                if (TypeInfo.IsText(type)) sb.Append(" COLLATE NOCASE");
                if (TypeInfo.IsDate(type)) dateCols.Add(name);
                cols.Add(sb.ToString());
            }
            if (tablePk != null)
            {
                if (identityCol != null)
                {
                    // A table primary key other than the identity column becomes UNIQUE, because
                    // the identity column already holds SQLite's primary key. Its columns then
                    // take NULL unless declared NOT NULL, where a SQL Server primary key makes
                    // them NOT NULL.
                    if (!(tablePk.Count == 1 && string.Equals(tablePk[0], identityCol, StringComparison.OrdinalIgnoreCase)))
                        tail.Add("UNIQUE (" + string.Join(", ", tablePk.Select(q => "[" + q + "]")) + ")");
                }
                else tail.Add("PRIMARY KEY (" + string.Join(", ", tablePk.Select(q => "[" + q + "]")) + ")");
            }
            var result = new List<string> { "CREATE TABLE [" + table + "] (" + string.Join(", ", cols.Concat(tail)) + ")" };
            foreach (var c in dateCols)
            {
                string when = "WHEN NEW.[" + c + "] IS NOT tsql_datetime(NEW.[" + c + "]) BEGIN UPDATE [" + table + "] SET [" + c
                    + "] = tsql_datetime(NEW.[" + c + "]) WHERE rowid = NEW.rowid; END";
                result.Add("CREATE TRIGGER [" + table + "_" + c + "_ins] AFTER INSERT ON [" + table + "] FOR EACH ROW " + when);
                result.Add("CREATE TRIGGER [" + table + "_" + c + "_upd] AFTER UPDATE OF [" + c + "] ON [" + table + "] FOR EACH ROW " + when);
            }
            return result;
        }

        // CREATE [UNIQUE] [CLUSTERED|NONCLUSTERED] INDEX name ON table (cols) [WITH (...)] [ON filegroup]
        public static string CreateIndex(List<Node> st)
        {
            var o = new List<Node>();
            foreach (var x in st)
            {
                // CLUSTERED and NONCLUSTERED are dropped, since SQLite has no clustered index.
                // Anything after the column list, such as INCLUDE columns, WITH options or ON
                // filegroup, is cut off.
                if (x.IsWord("clustered") || x.IsWord("nonclustered")) continue;
                o.Add(x);
                if (x.IsGroup && o.Count > 2 && o.Any(y => y.IsWord("on"))) break;
            }
            return Emit(Rewrite(o, null));
        }
    }

    // T-SQL type names: classification and value conversion.
    static class TypeInfo
    {
        public static string Base(string type)
        {
            type = (type ?? "").Trim().ToLowerInvariant();
            int p = type.IndexOf('(');
            return (p < 0 ? type : type.Substring(0, p)).Trim('[', ']', ' ');
        }

        public static int Length(string type)
        {
            int p = type.IndexOf('(');
            if (p < 0) return -1;
            string inner = type.Substring(p + 1).TrimEnd(')').Split(',')[0];
            return int.TryParse(inner, out int n) ? n : -1;
        }

        public static bool IsText(string type)
        {
            switch (Base(type))
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "uniqueidentifier": case "xml":
                    return true;
            }
            return false;
        }

        public static bool IsDate(string type)
        {
            switch (Base(type)) { case "datetime": case "smalldatetime": case "date": case "datetime2": return true; }
            return false;
        }

        public static bool IsInt(string type)
        {
            switch (Base(type)) { case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": return true; }
            return false;
        }

        public static bool IsFloat(string type)
        {
            switch (Base(type)) { case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney": return true; }
            return false;
        }

        public static bool IsBinary(string type)
        {
            switch (Base(type)) { case "image": case "binary": case "varbinary": case "timestamp": case "rowversion": return true; }
            return false;
        }

        // Value as SQL Server would hold it in a variable/column of this type; SQLite storage form
        // (long, double, string, byte[] or null).
        public static object Coerce(object v, string type)
        {
            if (v == null || v is DBNull) return null;
            string b = Base(type);
            if (b == "bit")
            {
                if (v is string bs)
                {
                    bs = bs.Trim();
                    if (bs.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                    if (bs.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                }
                return ToLong(v, type) != 0 ? 1L : 0L;
            }
            // No range check is made: a value too large for tinyint, smallint or int is kept,
            // where SQL Server raises an arithmetic overflow error.
            if (IsInt(type)) return ToLong(v, type);
            // decimal, numeric and money values become double, without the precision, scale or
            // rounding SQL Server applies.
            if (IsFloat(type)) return ToDouble(v, type);
            if (IsDate(type)) return DateText(v);
            // Strings become their UTF-8 bytes, while SQL Server converts nvarchar to varbinary as
            // UTF-16 bytes, so the bytes can differ.
            if (IsBinary(type)) return v is byte[] ? v : v is string s ? Encoding.UTF8.GetBytes(s) : v;
            if (IsText(type))
            {
                string s = ToText(v);
                int n = Length(type);
                if (n > 0 && s.Length > n) s = s.Substring(0, n);
                return s;
            }
            return v;
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case string s: return s;
                // A float becomes its round-trip text. SQL Server's default conversion of float to
                // text keeps at most six significant digits, so 1.23456789 gives 1.23457 there.
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                // Bytes become '0x' and upper-case hex, which matches SQL Server's CONVERT style
                // 1. Its default style turns the bytes into characters instead.
                case byte[] bytes: return "0x" + Convert.ToHexString(bytes);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        public static long ToLong(object v, string type)
        {
            switch (v)
            {
                case long l: return l;
                case int i: return i;
                case bool bo: return bo ? 1 : 0;
                case double d: return (long)Math.Truncate(d);
                case string s:
                    s = s.Trim();
                    if (s.Length == 0) return 0;
                    if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long r)) return r;
                    break;
            }
            throw new SqlError("Conversion failed when converting the varchar value '" + ToText(v) + "' to data type " + Base(type) + ".", 245);
        }

        public static double ToDouble(object v, string type)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return d;
                case string s:
                    s = s.Trim();
                    if (s.Length == 0) return 0;
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double r)) return r;
                    break;
            }
            throw new SqlError("Error converting data type varchar to " + Base(type) + ".", 8114);
        }

        /// <summary>
        /// Milliseconds are kept as given, where SQL Server's datetime rounds them to steps of
        /// .000, .003 and .007 seconds.
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        static readonly string[] DateFormats = BuildFormats();

        static string[] BuildFormats()
        {
            var dates = new[] { "yyyy-M-d", "yyyy/M/d", "yyyy.M.d", "M/d/yyyy", "yyyyMMdd" };
            var times = new[] { "", " H:m", " H:m:s", " H:m:s.FFFFFFF", "'T'H:m:s", "'T'H:m:s.FFFFFFF", " h:m:s tt", " h:m tt" };
            return dates.SelectMany(d => times.Select(t => d + t)).ToArray();
        }

        public static DateTime? ParseDate(object v)
        {
            switch (v)
            {
                case null: return null;
                case DateTime dt: return dt;
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double d: return new DateTime(1900, 1, 1).AddDays(d);
                case string s:
                    s = s.Trim();
                    if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime r)) return r;
                    if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
                    return null;
            }
            return null;
        }

        public static string DateText(object v)
        {
            if (v == null || v is DBNull) return null;
            var d = ParseDate(v);
            if (d == null) throw new SqlError("Conversion failed when converting date and/or time from character string.", 241);
            return d.Value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
