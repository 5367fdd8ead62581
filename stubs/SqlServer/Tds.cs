// Stand-in for SQL Server: speaks enough TDS for the site's System.Data.SqlClient and hands the statements to SQLite.
// This file: the TDS 7.4 side of one client connection, written from MS-TDS: PRELOGIN (no encryption), LOGIN7,
// SQL batch, RPC (sp_executesql, stored procedures by name), transaction manager requests and attention.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one client connection over TDS. Run reads whole messages packet by packet and Handle
    /// dispatches them by the packet type codes held here. Request handlers decode parameters with
    /// Reader and queue reply tokens in the shared TokenWriter, whose Send splits them into packets
    /// of the size agreed at login and then empties the buffer. PRELOGIN and LOGIN7 must come
    /// first, since every other request needs the Session that a successful login creates. A
    /// failing request becomes an ERROR token plus a DONE with the error bit, and the connection
    /// stays open.
    /// </summary>
    static class Pkt
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransMgr = 14, Login7 = 16, PreLogin = 18;
    }

    // Builds a response: token stream, split into packets by Send.
    class TokenWriter : IOutput
    {
        public MemoryStream Buf = new MemoryStream();
        readonly BinaryWriter w;
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };   // Chinese_PRC_CI_AS (LCID 0x0804, code page 936)

        public TokenWriter() { w = new BinaryWriter(Buf, Encoding.Unicode); }

        public void Byte(int b) => w.Write((byte)b);
        public void UShort(int v) => w.Write((ushort)v);
        public void Int(int v) => w.Write(v);
        public void Long(long v) => w.Write(v);
        public void Bytes(byte[] b) => w.Write(b);
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        // A token with a USHORT length prefix: writes the body, then patches the length.
        public void WithLength(byte token, Action body)
        {
            Byte(token);
            long at = Buf.Position;
            UShort(0);
            body();
            long end = Buf.Position;
            Buf.Position = at;
            UShort((int)(end - at - 2));
            Buf.Position = end;
        }

        public void EnvChange(int type, string newValue, string oldValue) =>
            WithLength(0xE3, () => { Byte(type); BVarChar(newValue); BVarChar(oldValue); });

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue) =>
            WithLength(0xE3, () => { Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue); });

        public void Error(int number, string message, int cls = 16) =>
            WithLength(0xAA, () =>
            {
                Int(number); Byte(1); Byte(cls);
                UsVarChar(message.Length > 4000 ? message.Substring(0, 4000) : message);
                BVarChar("FenlaBex-SqlServer"); BVarChar(""); Int(1);
            });

        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;

        public void DoneToken(byte token, int status, int curCmd, long count) { Byte(token); UShort(status); UShort(curCmd); Long(count); }

        public void Done(bool inProc, int curCmd, long count, bool counted) =>
            DoneToken(inProc ? (byte)0xFF : (byte)0xFD, DoneMore | (counted ? DoneCount : 0), curCmd, counted ? count : 0);

        public void Result(ResultSet rs)
        {
            long start = Buf.Position;
            try { Columns(rs); }
            catch { Buf.SetLength(start); throw; }   // no half-written token before the ERROR token
        }

        void Columns(ResultSet rs)
        {
            Byte(0x81);
            UShort(rs.Names.Count);
            for (int i = 0; i < rs.Names.Count; i++)
            {
                Int(0);          // user type
                UShort(0x0001);  // nullable
                switch (rs.Types[i])
                {
                    case ColType.TinyInt: Byte(0x26); Byte(1); break;
                    case ColType.SmallInt: Byte(0x26); Byte(2); break;
                    case ColType.Int: Byte(0x26); Byte(4); break;
                    case ColType.BigInt: Byte(0x26); Byte(8); break;
                    case ColType.Bit: Byte(0x68); Byte(1); break;
                    case ColType.DateTime: Byte(0x6F); Byte(8); break;
                    case ColType.Float: Byte(0x6D); Byte(8); break;
                    case ColType.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;   // nvarchar(max)
                    case ColType.VarBinary: Byte(0xA5); UShort(0xFFFF); break;                     // varbinary(max)
                }
                string name = rs.Names[i] ?? "";
                BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
            }
            foreach (var row in rs.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < row.Length; i++) Value(rs.Types[i], row[i]);
            }
        }

        void Value(ColType t, object v)
        {
            if (v == null)
            {
                if (t == ColType.NVarChar || t == ColType.VarBinary) Long(-1);   // PLP NULL
                else Byte(0);
                return;
            }
            switch (t)
            {
                case ColType.TinyInt: Byte(1); Byte((byte)TypeInfo.ToLong(v, "tinyint")); break;
                case ColType.SmallInt: Byte(2); w.Write((short)TypeInfo.ToLong(v, "smallint")); break;
                case ColType.Int: Byte(4); Int((int)TypeInfo.ToLong(v, "int")); break;
                case ColType.BigInt: Byte(8); Long(TypeInfo.ToLong(v, "bigint")); break;
                case ColType.Bit: Byte(1); Byte((long)TypeInfo.Coerce(v, "bit") != 0 ? 1 : 0); break;
                case ColType.Float: Byte(8); w.Write(TypeInfo.ToDouble(v, "float")); break;
                case ColType.DateTime:
                    var d = TypeInfo.ParseDate(v);
                    if (d == null) { Byte(0); break; }
                    Byte(8); DateTimeValue(d.Value); break;
                case ColType.NVarChar: Plp(Encoding.Unicode.GetBytes(TypeInfo.ToText(v))); break;
                case ColType.VarBinary: Plp(v as byte[] ?? Encoding.UTF8.GetBytes(TypeInfo.ToText(v))); break;
            }
        }

        void DateTimeValue(DateTime d)
        {
            var day0 = new DateTime(1900, 1, 1);
            int days = (int)(d.Date - day0).TotalDays;
            long ticks300 = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
            if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
            Int(days); Int((int)ticks300);
        }

        void Plp(byte[] data)
        {
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }

        public void Send(Stream s, int packetSize)
        {
            byte[] data = Buf.ToArray();
            int max = packetSize - 8, off = 0;
            byte id = 1;
            do
            {
                int len = Math.Min(max, data.Length - off);
                bool last = off + len >= data.Length;
                var h = new byte[8] { Pkt.Reply, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, id++, 0 };
                s.Write(h, 0, 8);
                s.Write(data, off, len);
                off += len;
            } while (off < data.Length);
            s.Flush();
            Buf.SetLength(0);
        }
    }

    class Connection
    {
        readonly TcpClient client;
        readonly NetworkStream net;
        readonly string folder;
        int packetSize = 4096;
        Session session;
        readonly TokenWriter outw = new TokenWriter();
        long tranId;
        static int connectionCount;

        public Connection(TcpClient c, string dataFolder) { client = c; net = c.GetStream(); folder = dataFolder; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = Read(out byte type, out byte status);
                    if (msg == null) break;
                    Handle(type, status, msg);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("connection ended: " + e); }
            finally
            {
                session?.Dispose();
                client.Close();
            }
        }

        // A message: packets up to the one with the end-of-message bit.
        byte[] Read(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            type = 0; status = 0;
            bool first = true;
            var h = new byte[8];
            while (true)
            {
                if (!Fill(h, 8)) return null;
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!Fill(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool Fill(byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int k = net.Read(b, got, n - got);
                if (k <= 0) return false;
                got += k;
            }
            return true;
        }

        void Handle(byte type, byte status, byte[] msg)
        {
            switch (type)
            {
                case Pkt.PreLogin: PreLogin(); return;
                case Pkt.Login7: Login(msg); return;
                case Pkt.Attention:
                    // Nothing is cancelled here, because each request runs to completion before
                    // the next message is read. The stub only acknowledges with a DONE carrying
                    // the attention bit, unlike SQL Server, which stops the running request.
                    outw.DoneToken(0xFD, TokenWriter.DoneAttn, 0, 0);
                    outw.Send(net, packetSize);
                    return;
            }
            if (session == null) throw new IOException("request before login");
            if ((status & 0x08) != 0 || (status & 0x10) != 0) session.Reset((status & 0x10) != 0);
            session.FailedStatement = null;
            var r = new Reader(msg);
            SkipAllHeaders(r);
            try
            {
                switch (type)
                {
                    case Pkt.SqlBatch:
                        string sql = Encoding.Unicode.GetString(msg, r.Pos, msg.Length - r.Pos);
                        session.ExecBatch(sql, new Scope(), false);
                        outw.DoneToken(0xFD, 0, 0, 0);
                        break;
                    case Pkt.Rpc: Rpc(r); break;
                    case Pkt.TransMgr: TransMgr(r); break;
                    default: throw new SqlError("Unsupported TDS request type " + type + ".");
                }
            }
            catch (Exception e)
            {
                int number = e is SqlError se ? se.Number : 50000;
                string text = e is SqlError ? e.Message : e.GetType().Name + ": " + e.Message;
                Console.Error.WriteLine("[" + session.DbName + "] error " + number + ": " + text + (session.FailedStatement != null ? "\n  in: " + session.FailedStatement : ""));
                outw.Error(number, text);
                outw.DoneToken(type == Pkt.Rpc ? (byte)0xFE : (byte)0xFD, TokenWriter.DoneError, 0, 0);
            }
            outw.Send(net, packetSize);
        }

        void PreLogin()
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data
            var opts = new List<(byte id, byte[] data)>
            {
                (0, new byte[] { 11, 0, 0, 0, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { 0 }),
            };
            int off = opts.Count * 5 + 1;
            var b = new MemoryStream();
            foreach (var (id, data) in opts)
            {
                b.WriteByte(id); b.WriteByte((byte)(off >> 8)); b.WriteByte((byte)off); b.WriteByte(0); b.WriteByte((byte)data.Length);
                off += data.Length;
            }
            b.WriteByte(0xFF);
            foreach (var (_, data) in opts) b.Write(data, 0, data.Length);
            outw.Bytes(b.ToArray());
            outw.Send(net, packetSize);
        }

        /// <summary>
        /// Only the database name is checked here, so any login name and password is accepted. SQL
        /// Server instead authenticates the login and fails with error 18456 on bad credentials.
        /// </summary>
        void Login(byte[] m)
        {
            int requested = BitConverter.ToInt32(m, 8);
            string Str(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string db = Str(68);
            if (db == "") db = "master";
            if (!File.Exists(Path.Combine(folder, db + ".db")))
            {
                outw.Error(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.", 11);
                outw.Error(18456, "Login failed for user '" + Str(40) + "'.", 14);
                outw.DoneToken(0xFD, TokenWriter.DoneError, 0, 0);
                outw.Send(net, packetSize);
                return;
            }
            session = new Session(folder, db, outw);
            int id = System.Threading.Interlocked.Increment(ref connectionCount);
            tranId = (long)id << 32;
            outw.EnvChange(1, db, "master");
            outw.EnvChangeBytes(7, TokenWriter.Collation, new byte[0]);
            outw.WithLength(0xAD, () =>
            {
                outw.Byte(1);
                outw.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });   // TDS 7.4
                outw.BVarChar("Microsoft SQL Server");
                outw.Bytes(new byte[] { 11, 0, 0, 0 });
            });
            if (requested >= 512 && requested <= 32767)
            {
                outw.EnvChange(4, requested.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
                outw.DoneToken(0xFD, 0, 0, 0);
                outw.Send(net, packetSize);
                packetSize = requested;
                return;
            }
            outw.DoneToken(0xFD, 0, 0, 0);
            outw.Send(net, packetSize);
        }

        static void SkipAllHeaders(Reader r)
        {
            int total = r.Int();
            r.Pos += total - 4;
        }

        void Rpc(Reader r)
        {
            string name;
            int nameLen = r.UShort();
            if (nameLen == 0xFFFF)
            {
                int procId = r.UShort();
                // Only procedure ID 10 is mapped to sp_executesql. Other IDs become names like
                // "#11" and are passed to CallProc, unlike SQL Server, which runs its built-in
                // procedures such as sp_prepare and sp_execute for these IDs.
                name = procId == 10 ? "sp_executesql" : "#" + procId;
            }
            else name = r.Chars(nameLen);
            r.UShort();   // option flags
            var pars = new List<(string name, string type, object value, bool useDefault)>();
            while (r.Pos < r.Data.Length)
            {
                // A separator byte in place of a parameter name marks another RPC in the same
                // message. SQL Server runs each of them, while this stub rejects the whole
                // message.
                if (r.Data[r.Pos] == 0x80 || r.Data[r.Pos] == 0xFF) throw new SqlError("Batched RPC requests are not supported by the stand-in.");
                string pname = r.Chars(r.Byte());
                int flags = r.Byte();
                var (type, value) = r.TypedValue();
                pars.Add((pname, type, value, (flags & 0x02) != 0));
            }
            name = name.Replace("[", "").Replace("]", "");
            if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
            switch (name.ToLowerInvariant())
            {
                case "sp_reset_connection":
                    session.Reset(false);
                    break;
                case "sp_executesql":
                {
                    if (pars.Count == 0 || !(pars[0].value is string stmt)) throw new SqlError("Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.", 214);
                    var scope = new Scope();
                    foreach (var p in pars.Skip(2))
                        scope.Vars[p.name.ToLowerInvariant()] = new Variable { Type = p.type, Value = p.useDefault ? null : p.value };
                    session.ExecBatch(stmt, scope, true);
                    outw.ReturnStatus(0);
                    break;
                }
                default:
                    session.CallProc(name, pars.Select(p => new ProcArg { Name = p.name == "" ? null : p.name, Value = p.value, UseDefault = p.useDefault }).ToList());
                    outw.ReturnStatus(0);
                    break;
            }
            outw.DoneToken(0xFE, 0, 0, 0);
        }

        void TransMgr(Reader r)
        {
            int req = r.UShort();
            byte[] none = new byte[0];
            switch (req)
            {
                // The isolation level and transaction name that follow the request type are never
                // read. SQL Server applies them when it begins the transaction.
                case 5:   // TM_BEGIN_XACT
                    session.Begin();
                    tranId++;
                    outw.EnvChangeBytes(8, BitConverter.GetBytes(tranId), none);
                    break;
                case 7:   // TM_COMMIT_XACT
                    session.Commit();
                    outw.EnvChangeBytes(9, none, BitConverter.GetBytes(tranId));
                    break;
                case 8:   // TM_ROLLBACK_XACT
                    if (session.TranCount > 0) session.Rollback();
                    outw.EnvChangeBytes(10, none, BitConverter.GetBytes(tranId));
                    break;
                // Only begin, commit and rollback are handled. Save points, DTC address queries
                // and transaction propagation raise an error here, while SQL Server answers them.
                default:
                    throw new SqlError("Transaction manager request " + req + " is not supported by the stand-in.");
            }
            outw.DoneToken(0xFD, 0, 0, 0);
        }
    }

    // Reads values from a request.
    class Reader
    {
        public byte[] Data;
        public int Pos;
        public Reader(byte[] d) { Data = d; }
        public int Byte() => Data[Pos++];
        public int UShort() { int v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public byte[] Take(int n) { var b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(Data, Pos, n * 2); Pos += n * 2; return s; }

        // TYPE_INFO followed by the value: returns the T-SQL type name and the value in SQLite form.
        public (string, object) TypedValue()
        {
            int t = Byte();
            switch (t)
            {
                case 0x26: { Byte(); int n = Byte(); return ("bigint", n == 0 ? null : IntN(n)); }                  // INTN
                case 0x30: return ("tinyint", (long)Byte());
                case 0x34: return ("smallint", (long)(short)UShort());
                case 0x38: return ("int", (long)Int());
                case 0x7F: return ("bigint", Long());
                case 0x32: return ("bit", (long)Byte());
                case 0x68: { Byte(); int n = Byte(); return ("bit", n == 0 ? null : (object)(Byte() != 0 ? 1L : 0L)); }   // BITN
                case 0x6D: { Byte(); int n = Byte(); return ("float", n == 0 ? null : n == 4 ? BitConverter.ToSingle(Take(4), 0) : (object)BitConverter.ToDouble(Take(8), 0)); }
                case 0x3E: return ("float", BitConverter.ToDouble(Take(8), 0));
                case 0x3B: return ("float", (double)BitConverter.ToSingle(Take(4), 0));
                case 0x6F: { Byte(); int n = Byte(); return ("datetime", n == 0 ? null : DateTimeValue(n)); }             // DATETIMN
                case 0x3D: return ("datetime", DateTimeValue(8));
                case 0x6A: case 0x6C:                                                                                   // DECIMALN, NUMERICN
                {
                    Byte(); Byte(); int scale = Byte();
                    int n = Byte();
                    if (n == 0) return ("float", null);
                    int sign = Byte();
                    var mag = new System.Numerics.BigInteger(Take(n - 1), isUnsigned: true);
                    double d = (double)mag / Math.Pow(10, scale);
                    return ("float", sign == 0 ? -d : d);
                }
                case 0x6E: { Byte(); int n = Byte(); if (n == 0) return ("float", null);                                   // MONEYN
                    long v = n == 4 ? Int() : ((long)Int() << 32) | (uint)Int(); return ("float", v / 10000.0); }
                case 0x28: { int n = Byte(); if (n == 0) return ("datetime", null);                                       // DATEN
                    var b = Take(3); int days = b[0] | (b[1] << 8) | (b[2] << 16);
                    return ("datetime", new DateTime(1, 1, 1).AddDays(days).ToString(TypeInfo.DateFormat, CultureInfo.InvariantCulture)); }
                case 0x24: { Byte(); int n = Byte(); return ("uniqueidentifier", n == 0 ? null : new Guid(Take(16)).ToString()); }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:                                       // (N)VARCHAR, (N)CHAR, VARBINARY, BINARY
                {
                    int max = UShort();
                    bool unicode = t == 0xE7 || t == 0xEF, binary = t == 0xA5 || t == 0xAD;
                    Encoding enc = Encoding.Unicode;
                    if (!binary) { var coll = Take(5); if (!unicode) enc = CodePage(coll); }
                    byte[] data = max == 0xFFFF ? Plp() : ReadUShortLen();
                    string type = binary ? "varbinary" : unicode ? "nvarchar" : "varchar";
                    if (data == null) return (type, null);
                    return (type, binary ? (object)data : enc.GetString(data));
                }
                case 0x23: case 0x63: case 0x22:                                                                        // TEXT, NTEXT, IMAGE
                {
                    Int();
                    Encoding enc = Encoding.Unicode;
                    if (t != 0x22) { var coll = Take(5); if (t == 0x23) enc = CodePage(coll); }
                    int n = Int();
                    string type = t == 0x22 ? "image" : t == 0x23 ? "text" : "ntext";
                    if (n == -1) return (type, null);
                    var data = Take(n);
                    return (type, t == 0x22 ? (object)data : enc.GetString(data));
                }
            }
            // Parameters of type time, datetime2, datetimeoffset, xml and sql_variant end here
            // with an error, unlike SQL Server, which accepts them.
            throw new SqlError("The stand-in does not take parameters of TDS type 0x" + t.ToString("X2") + ".");
        }

        object IntN(int n) => n switch { 1 => (long)Byte(), 2 => (long)(short)UShort(), 4 => (long)Int(), _ => (object)Long() };

        object DateTimeValue(int n)
        {
            DateTime d;
            if (n == 4) { int days = UShort(); int mins = UShort(); d = new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
            else { int days = Int(); uint t300 = (uint)Int(); d = new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(t300 * (TimeSpan.TicksPerSecond / 300.0))); }
            return d.ToString(TypeInfo.DateFormat, CultureInfo.InvariantCulture);
        }

        byte[] ReadUShortLen()
        {
            int n = UShort();
            return n == 0xFFFF ? null : Take(n);
        }

        byte[] Plp()
        {
            long total = Long();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = Int();
                if (n == 0) break;
                ms.Write(Data, Pos, n);
                Pos += n;
            }
            return ms.ToArray();
        }

        static Encoding CodePage(byte[] collation)
        {
            int lcid = collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16);
            int sortId = collation[4];
            int cp = 1252;
            if (sortId == 0)
            {
                switch (lcid & 0x3FF)
                {
                    case 0x04: cp = (lcid == 0x0404 || lcid == 0x0C04 || lcid == 0x1404) ? 950 : 936; break;
                    case 0x11: cp = 932; break;
                    case 0x12: cp = 949; break;
                }
            }
            return Encoding.GetEncoding(cp);
        }
    }
}
