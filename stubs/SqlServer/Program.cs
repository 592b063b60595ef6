// Stand-in for SQL Server (not the real server): answers the TDS subset that System.Data.SqlClient
// uses for stored-procedure calls and runs each call as the MariaDB procedure of the same name.
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using MySqlConnector;

int port = int.Parse(args[0]);
string maria = args.Length > 1 ? args[1] : "Server=/run/mysqld/mysqld.sock;Protocol=Unix;User ID=root";
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
    new Thread(new Session(listener.AcceptTcpClient(), maria).Run).Start();
}

class Session(TcpClient client, string maria)
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly DateTime Epoch = new(1900, 1, 1);
    readonly NetworkStream stream = client.GetStream();
    string cs;
    int packetSize = 4096;

    public void Run()
    {
        try
        {
            for (bool open = true; open;)
            {
                var (type, p) = Receive();
                var o = new MemoryStream();
                var w = new BinaryWriter(o);
                if (type == 0x12)
                {
                    w.Write([0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2, 0, 0]);
                }
                else if (type == 0x10)
                {
                    open = Login(p, w);
                }
                else if (type == 0x03)
                {
                    Rpc(p, w);
                }
                else if (type == 0x06)
                {
                    Done(w, 0xFD, 0x20, 0);
                }
                else
                {
                    // Anything other than a stored-procedure call after login, a plain text batch
                    // included, is answered with an error; SQL Server would run a batch.
                    Fail(w, 0xFD, new NotSupportedException("the SQL Server stand-in only runs stored-procedure calls"), "");
                }
                Send(o.ToArray());
            }
        }
        catch (IOException)
        {
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
        client.Dispose();
    }

    /// <summary>
    /// User name and password are never read: any credentials pass once the MariaDB database named
    /// in the login opens, whereas SQL Server authenticates them.
    /// </summary>
    bool Login(byte[] p, BinaryWriter w)
    {
        packetSize = Math.Clamp(BitConverter.ToInt32(p, 8), 512, 32767);
        string db = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
        cs = new MySqlConnectionStringBuilder(maria) { Database = db }.ConnectionString;
        try
        {
            using var cn = new MySqlConnection(cs);
            cn.Open();
        }
        catch (Exception e)
        {
            Fail(w, 0xFD, e, "");
            return false;
        }
        Token(w, 0xE3, [7, 5, .. Collation, 0]);
        Token(w, 0xE3, [4, .. BVarChar(packetSize.ToString()), .. BVarChar("4096")]);
        Token(w, 0xAD, [1, 0x74, 0, 0, 4, .. BVarChar("Microsoft SQL Server"), 15, 0, 7, 0xD0]);
        Done(w, 0xFD, 0, 0);
        return true;
    }

    void Rpc(byte[] p, BinaryWriter w)
    {
        string name = "";
        try
        {
            var r = new BinaryReader(new MemoryStream(p));
            r.BaseStream.Position = r.ReadInt32();
            int length = r.ReadUInt16();
            // Calls by procedure id are refused; SQL Server accepts them.
            name = length == 0xFFFF ? throw new NotSupportedException("procedure ids are not supported")
                : Encoding.Unicode.GetString(r.ReadBytes(length * 2)).Replace("[", "").Replace("]", "");
            name = name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase) ? name[4..] : name;
            r.ReadUInt16();
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (r.BaseStream.Position < p.Length)
            {
                string key = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)).TrimStart('@');
                // The parameter's status byte is skipped, so output parameters act as input and no
                // output value or return status is sent back, unlike SQL Server.
                r.ReadByte();
                values[key] = ReadValue(r);
            }
            using var cn = new MySqlConnection(cs);
            cn.Open();
            using var cmd = new MySqlCommand(name, cn) { CommandType = CommandType.StoredProcedure };
            MySqlCommandBuilder.DeriveParameters(cmd);
            foreach (MySqlParameter q in cmd.Parameters)
            {
                // Parameters the caller omits run as NULL and extra ones are dropped; SQL Server
                // reports an error for a missing parameter without a default and for one the
                // procedure does not have.
                q.Value = values.GetValueOrDefault(q.ParameterName.TrimStart('@'), DBNull.Value);
            }
            using var reader = cmd.ExecuteReader();
            do
            {
                WriteResult(w, reader);
            }
            while (reader.NextResult());
            reader.Close();
            Done(w, 0xFE, reader.RecordsAffected > 0 ? 0x10 : 0, Math.Max(reader.RecordsAffected, 0));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"{name}: {e.Message}");
            w.BaseStream.SetLength(0);
            // The reply is emptied first, so result sets already written are lost; SQL Server
            // sends them ahead of the error.
            Fail(w, 0xFE, e, name);
        }
    }

    static object ReadValue(BinaryReader r)
    {
        byte t = r.ReadByte();
        if (t is 0xE7 or 0xEF)
        {
            bool plp = r.ReadUInt16() == 0xFFFF;
            r.ReadBytes(5);
            if (!plp)
            {
                int n = r.ReadUInt16();
                return n == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(n));
            }
            if (r.ReadUInt64() == ulong.MaxValue)
            {
                return DBNull.Value;
            }
            var data = new MemoryStream();
            for (int n; (n = r.ReadInt32()) > 0;)
            {
                data.Write(r.ReadBytes(n));
            }
            return Encoding.Unicode.GetString(data.ToArray());
        }
        if (t is not (0x26 or 0x68 or 0x6D or 0x6F or 0x6A or 0x6C))
        {
            throw new NotSupportedException($"parameter type 0x{t:X2} is not supported");
        }
        byte[] info = r.ReadBytes(t is 0x6A or 0x6C ? 3 : 1);
        byte[] b = r.ReadBytes(r.ReadByte());
        if (b.Length == 0)
        {
            return DBNull.Value;
        }
        var m = new byte[16];
        b.AsSpan(1).CopyTo(m);
        return t switch
        {
            0x26 => b.Length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
            0x68 => b[0] != 0,
            0x6D => b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
            0x6F => Epoch.AddDays(BitConverter.ToInt32(b)).AddTicks(BitConverter.ToUInt32(b, 4) * 100000L / 3),
            _ => new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), b[0] == 0, info[2]),
        };
    }

    static void WriteResult(BinaryWriter w, MySqlDataReader r)
    {
        int count = r.FieldCount;
        if (count == 0)
        {
            return;
        }
        var schema = r.GetColumnSchema();
        var kinds = new int[count];
        w.Write((byte)0x81);
        w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            kinds[i] = Type.GetTypeCode(r.GetFieldType(i)) switch
            {
                TypeCode.Byte or TypeCode.SByte or TypeCode.Int16 or TypeCode.UInt16 or TypeCode.Int32 => 1,
                TypeCode.Int64 or TypeCode.UInt64 or TypeCode.UInt32 => 2,
                TypeCode.Decimal => 3,
                TypeCode.DateTime => 4,
                TypeCode.Boolean => 5,
                _ => 0,
            };
            w.Write([0, 0, 0, 0, 1, 0]);
            w.Write(kinds[i] switch
            {
                1 => [0x26, 4],
                2 => [0x26, 8],
                3 => [0x6A, 17, 38, (byte)(schema[i].NumericScale ?? 0)],
                4 => [0x6F, 8],
                5 => [0x68, 1],
                _ => [0xE7, 0xFF, 0xFF, .. Collation],
            });
            w.Write(BVarChar(r.GetName(i)));
        }
        long rows = 0;
        for (; r.Read(); rows++)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < count; i++)
            {
                w.Write(Encode(kinds[i], r.GetValue(i), schema[i].NumericScale ?? 0));
            }
        }
        Done(w, 0xFF, 0x11, rows, 0xC1);
    }

    static byte[] Encode(int kind, object v, int scale)
    {
        if (v is DBNull)
        {
            return kind == 0 ? BitConverter.GetBytes(ulong.MaxValue) : [0];
        }
        byte[] b = v switch
        {
            DateTime t => [.. BitConverter.GetBytes((t.Date - Epoch).Days), .. BitConverter.GetBytes((uint)((t.TimeOfDay.Ticks * 3 + 50000) / 100000))],
            decimal d => EncodeDecimal(d, scale),
            bool x => [(byte)(x ? 1 : 0)],
            _ when kind == 1 => BitConverter.GetBytes(Convert.ToInt32(v)),
            _ when kind == 2 => BitConverter.GetBytes(Convert.ToInt64(v)),
            _ => Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)),
        };
        return kind > 0 ? [(byte)b.Length, .. b]
            : b.Length == 0 ? new byte[12] : [.. BitConverter.GetBytes((long)b.Length), .. BitConverter.GetBytes(b.Length), .. b, 0, 0, 0, 0];
    }

    static byte[] EncodeDecimal(decimal d, int scale)
    {
        var b = new byte[17];
        b[0] = (byte)(d < 0 ? 0 : 1);
        string digits = Math.Abs(d).ToString("F" + scale, CultureInfo.InvariantCulture).Replace(".", "");
        BigInteger.Parse(digits).TryWriteBytes(b.AsSpan(1), out _, true);
        return b;
    }

    static void Fail(BinaryWriter w, byte done, Exception e, string proc)
    {
        Token(w, 0xAA, [.. BitConverter.GetBytes(e is MySqlException m ? m.Number : 50000), 1, 16,
            .. BitConverter.GetBytes((ushort)e.Message.Length), .. Encoding.Unicode.GetBytes(e.Message),
            .. BVarChar("SqlServer"), .. BVarChar(proc), 1, 0, 0, 0]);
        Done(w, done, 2, 0);
    }

    static void Done(BinaryWriter w, byte token, int status, long count, int command = 0)
    {
        w.Write(token);
        w.Write((ushort)status);
        w.Write((ushort)command);
        w.Write(count);
    }

    static void Token(BinaryWriter w, byte token, byte[] body)
    {
        w.Write(token);
        w.Write((ushort)body.Length);
        w.Write(body);
    }

    static byte[] BVarChar(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];

    (byte, byte[]) Receive()
    {
        var data = new MemoryStream();
        var header = new byte[8];
        do
        {
            stream.ReadExactly(header);
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            data.Write(body);
        }
        while ((header[1] & 1) == 0);
        return (header[0], data.ToArray());
    }

    void Send(byte[] payload)
    {
        int chunk = packetSize - 8;
        byte id = 1;
        for (int at = 0; at == 0 || at < payload.Length; at += chunk)
        {
            int n = Math.Min(chunk, payload.Length - at);
            stream.Write([4, (byte)(at + n >= payload.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0]);
            stream.Write(payload, at, n);
        }
    }
}
