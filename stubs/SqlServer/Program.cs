// Stand-in for SQL Server, used because SQL Server can't be had here: TDS on 127.0.0.1 handed to SQLite.
// Usage: SqlServer <sqlite database file> <schema .sql file> [port, default 1433]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

class Session
{
    static string cs;
    static readonly byte[] Coll = { 0x09, 0x04, 0xD0, 0x00, 0x00 }; // Latin1_General_CI_AS
    const RegexOptions IC = RegexOptions.IgnoreCase, ML = RegexOptions.Multiline | IC;
    readonly Stream s;
    SqliteConnection db;
    int pkt = 4096;
    MemoryStream m = new();
    BinaryWriter w;

    Session(Stream s) { this.s = s; w = new BinaryWriter(m); }

    static void Main(string[] a)
    {
        cs = new SqliteConnectionStringBuilder { DataSource = a[0] }.ToString();
        bool fresh = !File.Exists(a[0]);
        var init = new Session(null) { db = new SqliteConnection(cs) };
        init.db.Open();
        init.Run("create table if not exists sqlserver_procs (name text primary key collate nocase, body text)", new(), 0xFD);
        try
        {
            if (fresh)
                foreach (var b in Regex.Split(File.ReadAllText(a[1]), @"^[ \t]*GO[ \t]*\r?$", ML))
                    if (b.Trim() != "") init.Run(b, new(), 0xFD);
        }
        catch when (fresh) // don't leave a half-made database that would skip the schema next time
        {
            init.db.Dispose();
            SqliteConnection.ClearAllPools();
            File.Delete(a[0]);
            throw;
        }
        init.db.Dispose();
        int port = a.Length > 2 ? int.Parse(a[2]) : 1433;
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => { using (c) new Session(c.GetStream()).Serve(); }) { IsBackground = true }.Start();
        }
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                var p = Recv(out byte type);
                m.SetLength(0);
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(p); continue;
                    case 0x01: case 0x03: Request(type == 3, p); break;
                    case 0x06: Done(0xFD, 0x20, 0, 0); break; // attention
                    default: return;
                }
                Send();
            }
        }
        catch (Exception) { } // client went away, or sent something this stand-in does not understand
        finally { db?.Dispose(); }
    }

    byte[] Recv(out byte type)
    {
        var msg = new MemoryStream();
        var h = new byte[8];
        do
        {
            s.ReadExactly(h);
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            s.ReadExactly(b);
            msg.Write(b);
        } while ((h[1] & 1) == 0); // EOM; other status bits (RESETCONNECTION) are ignored
        type = h[0];
        return msg.ToArray();
    }

    void Send()
    {
        var d = m.ToArray();
        int n = pkt - 8, id = 1;
        for (int k = 0; k == 0 || k < d.Length; k += n)
        {
            int l = Math.Min(n, d.Length - k);
            var b = new byte[l + 8];
            new byte[] { 4, (byte)(k + l >= d.Length ? 1 : 0), (byte)((l + 8) >> 8), (byte)(l + 8), 0, 0, (byte)id++, 0 }.CopyTo(b, 0);
            Array.Copy(d, k, b, 8, l);
            s.Write(b);
        }
    }

    /// <summary>
    /// The server answers that encryption is not supported, so the link is never encrypted. SQL
    /// Server offers TLS, and a client that requires encryption fails to connect here.
    /// </summary>
    void PreLogin()
    {
        // VERSION 15.0.2000, ENCRYPTION = NOT_SUP, INSTOPT ok, THREADID empty, MARS off
        byte[][] o = { new byte[] { 15, 0, 7, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int off = o.Length * 5 + 1;
        for (int k = 0; k < o.Length; off += o[k++].Length)
            w.Write(new byte[] { (byte)k, (byte)(off >> 8), (byte)off, 0, (byte)o[k].Length });
        w.Write((byte)0xFF);
        foreach (var x in o) w.Write(x);
    }

    /// <summary>
    /// Any login name and password are accepted without a check, and every database name opens the
    /// same SQLite file. SQL Server authenticates the login and opens the named database.
    /// </summary>
    void Login(byte[] p)
    {
        string dbName = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), 2 * BitConverter.ToUInt16(p, 70));
        if (dbName == "") dbName = "BVLDB";
        int size = Math.Clamp(BitConverter.ToInt32(p, 8), 512, 32767);
        db = new SqliteConnection(cs);
        db.Open();
        Tok(0xE3, () => { w.Write((byte)1); BV(dbName); BV("master"); });
        Tok(0xE3, () => { w.Write((byte)7); w.Write((byte)5); w.Write(Coll); w.Write((byte)0); });
        Tok(0xAD, () => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BV("Microsoft SQL Server"); w.Write(new byte[] { 15, 0, 7, 0xD0 }); });
        Tok(0xE3, () => { w.Write((byte)4); BV(size.ToString()); BV(pkt.ToString()); });
        Done(0xFD, 0, 0, 0);
        Send();
        pkt = size; // replies from now on go in packets of the negotiated size
    }

    // SQL batch (type 1) or RPC (type 3): run it, answer results or an error
    void Request(bool rpc, byte[] p)
    {
        byte fin = (byte)(rpc ? 0xFE : 0xFD);
        try
        {
            var rd = new Reader { p = p, i = BitConverter.ToInt32(p, 0) }; // skip ALL_HEADERS
            var ps = new List<(string, object)>();
            if (!rpc) { Run(Encoding.Unicode.GetString(p, rd.i, p.Length - rd.i), ps, 0xFD); }
            else
            {
                int nl = rd.U16(), id = nl == 0xFFFF ? rd.U16() : 0;
                string name = nl == 0xFFFF ? "" : rd.Str(nl);
                rd.i += 2; // option flags
                while (rd.i < p.Length && p[rd.i] < 0xFE)
                {
                    string n = rd.Str(p[rd.i++]);
                    rd.i++; // status flags
                    ps.Add((n, rd.Value()));
                }
                // RPCs are limited to sp_executesql and procedures saved through CREATE PROC,
                // which are kept as text in sqlserver_procs. SQL Server's other built-in procedure
                // ids are rejected.
                if (id == 10 || name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    string sql = (string)ps[0].Item2;
                    ps.RemoveRange(0, 2); // @stmt, @params declaration
                    Run(sql, ps, 0xFF);
                }
                else if (id != 0) throw new NotSupportedException($"RPC procedure id {id} is not supported");
                else Run(Body(name), ps, 0xFF);
                w.Write((byte)0x79); w.Write(0); // RETURNSTATUS 0
            }
            Done(fin, 0, 0, 0);
        }
        catch (Exception e)
        {
            m.SetLength(0);
            Tok(0xAA, () =>
            {
                // Every failure is reported as error 50000, state 1, class 16, carrying the SQLite
                // message. SQL Server would send the number and message of the actual error.
                w.Write(50000); w.Write((byte)1); w.Write((byte)16);
                w.Write((ushort)e.Message.Length); w.Write(Encoding.Unicode.GetBytes(e.Message));
                BV("SqlServer"); BV(""); w.Write(1);
            });
            Done(fin, 2, 0, 0);
        }
    }

    // Runs one batch; writes COLMETADATA/ROW/DONE for each result set and a DONE with the affected rows
    void Run(string sql, List<(string, object)> ps, byte done)
    {
        var c = Regex.Match(sql, @"^\s*create\s+proc(edure)?\s+(\S+)\s+as\s+(.*)$", RegexOptions.Singleline | IC);
        if (c.Success)
        {
            ps = new() { ("@n", Name(c.Groups[2].Value)), ("@b", c.Groups[3].Value) };
            sql = "insert or replace into sqlserver_procs values (@n, @b)";
        }
        else if ((c = Regex.Match(sql, @"^\s*exec(ute)?\s+(\S+?)\s*;?\s*$", IC)).Success) sql = Body(c.Groups[2].Value);
        using var cmd = db.CreateCommand();
        cmd.CommandText = Regex.Replace(Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "integer", IC),
            @"^\s*create\b", ";$0", ML); // T-SQL needs no ';' between statements, SQLite does
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        using var r = cmd.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) continue;
            var kind = new int[r.FieldCount];
            w.Write((byte)0x81); w.Write((ushort)kind.Length);
            for (int j = 0; j < kind.Length; j++)
            {
                string t = r.GetDataTypeName(j).ToUpperInvariant();
                // A declared type containing INT goes out as bigint. REAL, FLOA or DOUB go out as
                // float, and everything else, dates included, as nvarchar(4000). SQL Server sends
                // the declared type, so SqlDataReader.GetInt32 on an int column works there but
                // throws InvalidCastException here, while GetValue(...).ToString() behaves the
                // same on both.
                kind[j] = t.Contains("INT") ? 0 : t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB") ? 1 : 2;
                w.Write(0); w.Write((ushort)1); // user type, flags: nullable
                if (kind[j] < 2) w.Write(new byte[] { (byte)(kind[j] == 0 ? 0x26 : 0x6D), 8 }); // bigint / float
                else { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Coll); } // nvarchar(4000)
                BV(r.GetName(j));
            }
            long rows = 0;
            for (; r.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int j = 0; j < kind.Length; j++)
                {
                    if (r.IsDBNull(j)) { if (kind[j] < 2) w.Write((byte)0); else w.Write((ushort)0xFFFF); }
                    else if (kind[j] == 0) { w.Write((byte)8); w.Write(r.GetInt64(j)); }
                    else if (kind[j] == 1) { w.Write((byte)8); w.Write(r.GetDouble(j)); }
                    else
                    {
                        var b = Encoding.Unicode.GetBytes(r.GetString(j));
                        if (b.Length > 8000) throw new InvalidOperationException($"value of {r.GetName(j)} is longer than 4000 characters");
                        w.Write((ushort)b.Length); w.Write(b);
                    }
                }
            }
            Done(done, 0x11, 0xC1, rows); // DONE_MORE | DONE_COUNT, SELECT
        } while (r.NextResult());
        if (r.RecordsAffected >= 0) Done(done, 0x11, 0xC3, r.RecordsAffected);
    }

    string Body(string name)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = "select body from sqlserver_procs where name = @n";
        cmd.Parameters.AddWithValue("@n", Name(name));
        return cmd.ExecuteScalar() as string ?? throw new InvalidOperationException($"Could not find stored procedure '{name}'.");
    }

    static string Name(string n) => n.Split('.')[^1].Trim('[', ']');

    void Done(byte tok, ushort status, ushort cmd, long count) { w.Write(tok); w.Write(status); w.Write(cmd); w.Write(count); }

    void BV(string v) // B_VARCHAR; long names (e.g. SQLite's expression column names) are cut to 128 chars
    {
        if (v.Length > 128) v = v[..128];
        w.Write((byte)v.Length); w.Write(Encoding.Unicode.GetBytes(v));
    }

    // token with a USHORT length before its body
    void Tok(byte t, Action body)
    {
        w.Write(t);
        long at = m.Position;
        w.Write((ushort)0);
        body();
        long end = m.Position;
        m.Position = at;
        w.Write((ushort)(end - at - 2));
        m.Position = end;
    }
}

// Reads the TYPE_INFO and value of one RPC parameter
class Reader
{
    public byte[] p;
    public int i;
    public int U16() => BitConverter.ToUInt16(p, (i += 2) - 2);
    public string Str(int chars) => Encoding.Unicode.GetString(Take(2 * chars));
    byte[] Take(int n) => p[i..(i += n)];

    public object Value()
    {
        byte t = p[i++];
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMEN
                i++; // max length
                int l = p[i++];
                if (l == 0) return null;
                var d = Take(l);
                return t switch
                {
                    0x26 => l == 1 ? d[0] : l == 2 ? BitConverter.ToInt16(d) : l == 4 ? BitConverter.ToInt32(d) : BitConverter.ToInt64(d),
                    0x68 => d[0] != 0,
                    0x6D => l == 4 ? BitConverter.ToSingle(d) : BitConverter.ToDouble(d),
                    _ => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d)).AddTicks(BitConverter.ToUInt32(d, 4) * 100000L / 3),
                };
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: // NVARCHAR, VARCHAR, NCHAR, CHAR
                int max = U16();
                i += 5; // collation
                byte[] b;
                if (max == 0xFFFF) // PLP: total length, then chunks until a 0 length
                {
                    if (BitConverter.ToUInt64(Take(8)) == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (int n; (n = BitConverter.ToInt32(Take(4))) > 0;) ms.Write(Take(n));
                    b = ms.ToArray();
                }
                else { int n = U16(); if (n == 0xFFFF) return null; b = Take(n); }
                return Text(t, b);
            case 0x63: case 0x23: // NTEXT, TEXT
                i += 9; // max length, collation
                int len = BitConverter.ToInt32(Take(4));
                return len < 0 ? null : Text(t, Take(len));
            default: throw new NotSupportedException($"parameter type 0x{t:X2} is not supported");
        }
    }

    static string Text(byte t, byte[] b) => t is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
}
