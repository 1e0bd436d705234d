// Stands for SQL Server: TDS 7.4 packets, tokens and data types (the part of MS-TDS that SqlClient uses).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A TYPE_INFO: reads and writes the type and its values.</summary>
sealed class TdsType
{
    public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1, case-insensitive, sort 52
    public byte Code;
    public int Len;
    public byte Prec, Scale;
    public byte[] Collation = DefaultCollation;

    public bool IsPlp => Len == 0xFFFF && (Code == 0xA5 || Code == 0xA7 || Code == 0xE7);
    bool IsShortLen => Code is 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF;
    bool IsLongLen => Code is 0x22 or 0x23 or 0x63;
    bool HasCollation => Code is 0xA7 or 0xAF or 0xE7 or 0xEF or 0x23 or 0x63;
    bool IsUnicode => Code is 0xE7 or 0xEF or 0x63;

    public static TdsType Read(BinaryReader r)
    {
        var t = new TdsType { Code = r.ReadByte() };
        switch (t.Code)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = r.ReadByte(); break;
            case 0x6A: case 0x6C: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
            case 0x28: break;
            case 0x2A: t.Scale = r.ReadByte(); break;
            default:
                // Any other type code throws in this stub, unlike SQL Server, which also accepts
                // types such as xml, datetimeoffset and sql_variant.
                if (t.IsShortLen) t.Len = r.ReadUInt16();
                else if (t.IsLongLen) t.Len = r.ReadInt32();
                else throw new NotSupportedException($"Parameter type 0x{t.Code:X2} is not supported.");
                if (t.HasCollation) t.Collation = r.ReadBytes(5);
                break;
        }
        return t;
    }

    public void Write(BinaryWriter w)
    {
        w.Write(Code);
        switch (Code)
        {
            case 0x6A: case 0x6C: w.Write((byte)Len); w.Write(Prec); w.Write(Scale); break;
            case 0x28: break;
            case 0x2A: w.Write(Scale); break;
            default:
                // Text, ntext and image columns throw here, unlike SQL Server, which does return
                // them in result sets.
                if (IsShortLen) w.Write((ushort)Len);
                else if (IsLongLen) throw new NotSupportedException("Text, ntext and image values are not returned.");
                else w.Write((byte)Len);
                if (HasCollation) w.Write(Collation);
                break;
        }
    }

    public object ReadValue(BinaryReader r)
    {
        byte[] data;
        if (IsPlp) data = ReadPlp(r);
        else if (IsShortLen) { int n = r.ReadUInt16(); data = n == 0xFFFF ? null : r.ReadBytes(n); }
        else if (IsLongLen) { int n = r.ReadInt32(); data = n < 0 ? null : r.ReadBytes(n); }
        else { int n = r.ReadByte(); data = n == 0 ? null : r.ReadBytes(n); }
        if (data == null) return DBNull.Value;
        if (IsShortLen || IsLongLen)
        {
            if (!HasCollation) return data;
            // Non-Unicode text is decoded as Latin-1 whatever the collation, unlike SQL Server,
            // which uses the code page of the value's collation.
            return (IsUnicode ? Encoding.Unicode : Encoding.Latin1).GetString(data);
        }
        var d = new BinaryReader(new MemoryStream(data));
        switch (Code)
        {
            case 0x26: return data.Length switch { 1 => data[0], 2 => d.ReadInt16(), 4 => d.ReadInt32(), _ => (object)d.ReadInt64() };
            case 0x68: return data[0] != 0;
            case 0x6D: return data.Length == 4 ? d.ReadSingle() : d.ReadDouble();
            case 0x6E: return data.Length == 4 ? d.ReadInt32() / 10000m : (((long)d.ReadInt32() << 32) | d.ReadUInt32()) / 10000m;
            case 0x6F:
                if (data.Length == 4) return new DateTime(1900, 1, 1).AddDays(d.ReadUInt16()).AddMinutes(d.ReadUInt16());
                return new DateTime(1900, 1, 1).AddDays(d.ReadInt32()).AddMilliseconds(Math.Round(d.ReadUInt32() * 10 / 3.0));
            case 0x24: return new Guid(data);
            case 0x6A: case 0x6C:
                var mag = new BigInteger(data.AsSpan(1), isUnsigned: true);
                var v = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                return data[0] == 0 ? -v : v;
            case 0x28: return new DateTime(1, 1, 1).AddDays(data[0] | data[1] << 8 | data[2] << 16);
            case 0x2A:
                int tl = data.Length - 3;
                long units = 0;
                for (int i = tl - 1; i >= 0; i--) units = units << 8 | data[i];
                long days = data[tl] | data[tl + 1] << 8 | data[tl + 2] << 16;
                return new DateTime(1, 1, 1).AddDays(days).AddTicks(units * (long)Math.Pow(10, 7 - Scale));
        }
        throw new NotSupportedException($"Type 0x{Code:X2}");
    }

    public void WriteValue(BinaryWriter w, object v)
    {
        bool isNull = v == null || v is DBNull;
        if (IsShortLen)
        {
            // Encoding also ignores Collation here and is Latin-1 for every non-Unicode type,
            // unlike SQL Server, which converts through the collation's code page.
            byte[] data = isNull ? null : HasCollation ? (IsUnicode ? Encoding.Unicode : Encoding.Latin1).GetBytes(Convert.ToString(v))
                : v as byte[] ?? throw new InvalidCastException("Cannot convert the value to varbinary.");
            if (IsPlp) { WritePlp(w, data); return; }
            if (data == null) { w.Write((ushort)0xFFFF); return; }
            w.Write((ushort)data.Length); w.Write(data);
            return;
        }
        if (isNull) { w.Write((byte)0); return; }
        var m = new MemoryStream();
        var d = new BinaryWriter(m);
        switch (Code)
        {
            case 0x26:
                long l = Convert.ToInt64(v);
                if (Len == 1) d.Write((byte)l); else if (Len == 2) d.Write((short)l); else if (Len == 4) d.Write(checked((int)l)); else d.Write(l);
                break;
            case 0x68: d.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
            case 0x6D: if (Len == 4) d.Write(Convert.ToSingle(v)); else d.Write(Convert.ToDouble(v)); break;
            case 0x6E:
                long money = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                if (Len == 4) d.Write((int)money); else { d.Write((int)(money >> 32)); d.Write((uint)money); }
                break;
            case 0x6F:
                var dt = ToDateTime(v);
                if (Len == 4) { d.Write((ushort)(dt - new DateTime(1900, 1, 1)).Days); d.Write((ushort)dt.TimeOfDay.TotalMinutes); break; }
                d.Write((dt.Date - new DateTime(1900, 1, 1)).Days);
                d.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case 0x24: d.Write((v is Guid g ? g : Guid.Parse(Convert.ToString(v))).ToByteArray()); break;
            case 0x6A: case 0x6C:
                var dec = Math.Round(Convert.ToDecimal(v), Scale);
                d.Write((byte)(dec < 0 ? 0 : 1));
                var bytes = BigInteger.Abs(new BigInteger(dec * (decimal)BigInteger.Pow(10, Scale))).ToByteArray(isUnsigned: true);
                Array.Resize(ref bytes, Len - 1);
                d.Write(bytes);
                break;
            case 0x28: WriteDays(d, ToDateTime(v)); break;
            case 0x2A:
                var t = ToDateTime(v);
                long u = t.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale);
                int n = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                for (int i = 0; i < n; i++) d.Write((byte)(u >> (8 * i)));
                WriteDays(d, t);
                break;
            default: throw new NotSupportedException($"Type 0x{Code:X2}");
        }
        w.Write((byte)m.Length);
        w.Write(m.ToArray());
    }

    static void WriteDays(BinaryWriter d, DateTime t)
    {
        int days = (t.Date - DateTime.MinValue).Days;
        d.Write((byte)days); d.Write((byte)(days >> 8)); d.Write((byte)(days >> 16));
    }

    public static DateTime ToDateTime(object v) =>
        v is DateTime dt ? dt : DateTime.Parse(Convert.ToString(v), System.Globalization.CultureInfo.InvariantCulture);

    static byte[] ReadPlp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue) return null;
        var m = new MemoryStream();
        for (uint n; (n = r.ReadUInt32()) != 0;) m.Write(r.ReadBytes((int)n));
        return m.ToArray();
    }

    static void WritePlp(BinaryWriter w, byte[] data)
    {
        if (data == null) { w.Write(ulong.MaxValue); return; }
        w.Write((ulong)data.Length);
        if (data.Length > 0) { w.Write((uint)data.Length); w.Write(data); }
        w.Write(0u);
    }
}

/// <summary>A response being built: the tokens of one TDS message.</summary>
sealed class Tokens
{
    public const ushort More = 0x01, Error = 0x02, Count = 0x10, Attn = 0x20;
    readonly MemoryStream m = new();
    public readonly BinaryWriter W;
    public Tokens() { W = new BinaryWriter(m, Encoding.Unicode); }
    public byte[] ToArray() => m.ToArray();

    public void BVarChar(string s) { W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
    void USVarChar(string s) { W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

    public void Done(byte token, ushort status, long count, ushort command = 0xC1)
    {
        W.Write(token); W.Write(status); W.Write(command); W.Write(count);
    }

    public void Message(bool error, int number, byte cls, string text, string proc = "")
    {
        var t = new Tokens();
        // State and line number are always 1 in this stub, unlike SQL Server, which sends the
        // error's own state and the line of the batch where it was raised.
        t.W.Write(number); t.W.Write((byte)1); t.W.Write(cls); t.USVarChar(text); t.BVarChar(Server.Name); t.BVarChar(proc); t.W.Write(1);
        var body = t.ToArray();
        W.Write((byte)(error ? 0xAA : 0xAB)); W.Write((ushort)body.Length); W.Write(body);
    }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var t = new Tokens();
        t.W.Write(type); t.BVarChar(newValue); t.BVarChar(oldValue);
        Env(t.ToArray());
    }

    public void EnvChange(byte type, byte[] newValue)
    {
        var t = new Tokens();
        t.W.Write(type); t.W.Write((byte)newValue.Length); t.W.Write(newValue); t.W.Write((byte)0);
        Env(t.ToArray());
    }

    void Env(byte[] body) { W.Write((byte)0xE3); W.Write((ushort)body.Length); W.Write(body); }

    public void LoginAck()
    {
        var t = new Tokens();
        t.W.Write((byte)1); t.W.Write(new byte[] { 0x74, 0, 0, 4 }); t.BVarChar("Microsoft SQL Server"); t.W.Write(new byte[] { 11, 0, 0, 0 });
        var body = t.ToArray();
        W.Write((byte)0xAD); W.Write((ushort)body.Length); W.Write(body);
    }

    public void ColMetadata(string[] names, TdsType[] types)
    {
        W.Write((byte)0x81); W.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++) { W.Write(0u); W.Write((ushort)0x09); types[i].Write(W); BVarChar(names[i]); }
    }

    public void Row(TdsType[] types, object[] values)
    {
        W.Write((byte)0xD1);
        for (int i = 0; i < types.Length; i++) types[i].WriteValue(W, values[i]);
    }

    public void ReturnStatus(int value) { W.Write((byte)0x79); W.Write(value); }

    public void ReturnValue(int ordinal, string name, TdsType type, object value)
    {
        W.Write((byte)0xAC); W.Write((ushort)ordinal); BVarChar(name); W.Write((byte)1); W.Write(0u); W.Write((ushort)0x09);
        type.Write(W); type.WriteValue(W, value);
    }
}

/// <summary>Reads and writes TDS messages (one or more packets) on a socket.</summary>
sealed class TdsStream(NetworkStream s)
{
    public int PacketSize = 4096;

    /// <summary>Returns (type, status of the first packet, payload) or null at end of stream.</summary>
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var m = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!Fill(h)) return null;
            if (first) { type = h[0]; status = h[1]; }
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(body)) return null;
            m.Write(body);
            if ((h[1] & 1) != 0) return (type, status, m.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int o = 0, n; o < b.Length; o += n)
            if ((n = s.Read(b, o, b.Length - o)) == 0) return false;
        return true;
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8, id = 1, o = 0;
        do
        {
            int n = Math.Min(max, data.Length - o);
            bool last = o + n >= data.Length;
            var p = new byte[n + 8];
            // Header bytes 4 and 5 stay zero here, unlike SQL Server, which puts the session's
            // SPID there in each packet it sends.
            p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = (byte)id++;
            Array.Copy(data, o, p, 8, n);
            s.Write(p);
            o += n;
        } while (o < data.Length);
    }
}
