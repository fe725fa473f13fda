// Stand-in for SQL Server: TDS 7.x framing (packets, messages) and the reply tokens the client reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads whole TDS messages from the client and sends replies split into packets.</summary>
    class TdsChannel
    {
        readonly Stream stream;
        public int PacketSize = 4096;
        public TdsChannel(Stream s) { stream = s; }

        void ReadExact(byte[] buf, int off, int n)
        {
            while (n > 0)
            {
                int r = stream.Read(buf, off, n);
                if (r <= 0) throw new EndOfStreamException();
                off += r; n -= r;
            }
        }

        /// <summary>One message (all packets up to EOM). reset is true when the client asked for a connection reset.</summary>
        public byte[] Read(out byte type, out bool reset)
        {
            var ms = new MemoryStream();
            var head = new byte[8];
            type = 0; reset = false;
            while (true)
            {
                ReadExact(head, 0, 8);
                type = head[0];
                if ((head[1] & 0x18) != 0) reset = true;
                int len = (head[2] << 8) | head[3];
                var body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((head[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        public void Send(byte type, byte[] payload)
        {
            int max = PacketSize - 8, off = 0;
            byte id = 1;
            var output = new MemoryStream();
            do
            {
                int n = Math.Min(max, payload.Length - off);
                bool last = off + n >= payload.Length;
                output.WriteByte(type);
                output.WriteByte((byte)(last ? 1 : 0));
                output.WriteByte((byte)((n + 8) >> 8)); output.WriteByte((byte)((n + 8) & 0xff));
                // The SPID bytes are always zero here, whereas SQL Server puts the session's
                // process ID in the header of each packet it sends.
                output.WriteByte(0); output.WriteByte(0); output.WriteByte(id++); output.WriteByte(0);
                output.Write(payload, off, n);
                off += n;
            } while (off < payload.Length);
            output.Position = 0;
            output.CopyTo(stream);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over a message body.</summary>
    class TdsReader
    {
        public readonly byte[] B; public int P;
        public TdsReader(byte[] b, int p = 0) { B = b; P = p; }
        public bool More => P < B.Length;
        public byte U8() => B[P++];
        public ushort U16() { var v = BitConverter.ToUInt16(B, P); P += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(B, P); P += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(B, P); P += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(B, P); P += 8; return v; }
        public byte[] Bytes(int n) { var v = new byte[n]; Array.Copy(B, P, v, 0, n); P += n; return v; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
        public string BVarChar() => Ucs2(U8());
        /// <summary>Skips the ALL_HEADERS block at the start of batch, RPC and transaction-manager requests.</summary>
        public void SkipAllHeaders()
        {
            if (B.Length >= 4) { int total = BitConverter.ToInt32(B, P); if (total >= 4 && total <= B.Length) P += total; }
        }
    }

    /// <summary>Column types the stand-in returns.</summary>
    enum ColKind { Int4, Int8, Bit, Decimal, Float, DateTime, NVarChar, NVarCharMax }

    class Column
    {
        public string Name; public ColKind Kind; public byte Scale;
    }

    /// <summary>Builds a tabular-result message out of tokens.</summary>
    class TokenWriter
    {
        public readonly MemoryStream M = new MemoryStream();
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        public void U8(int v) => M.WriteByte((byte)v);
        public void U16(int v) { U8(v & 0xff); U8((v >> 8) & 0xff); }
        public void U32(uint v) => M.Write(BitConverter.GetBytes(v), 0, 4);
        public void I32(int v) => M.Write(BitConverter.GetBytes(v), 0, 4);
        public void I64(long v) => M.Write(BitConverter.GetBytes(v), 0, 8);
        public void Raw(byte[] b) => M.Write(b, 0, b.Length);
        public void BVarChar(string s) { s ??= ""; U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => M.ToArray();

        void Sized(byte token, Action body)
        {
            U8(token);
            long lenPos = M.Position; U16(0);
            body();
            long end = M.Position;
            M.Position = lenPos; U16((int)(end - lenPos - 2)); M.Position = end;
        }

        public void EnvChange(byte type, string newValue, string oldValue) =>
            Sized(0xE3, () => { U8(type); BVarChar(newValue); BVarChar(oldValue); });

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
            Sized(0xE3, () => { U8(type); U8(newValue.Length); Raw(newValue); U8(oldValue.Length); Raw(oldValue); });

        public void LoginAck() => Sized(0xAD, () =>
        {
            // The TDS version and server version in this acknowledgement are fixed, whereas SQL
            // Server answers with the TDS version it agreed from the client's login request.
            U8(1); Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar("Microsoft SQL Server"); Raw(new byte[] { 11, 0, 0x0B, 0xB8 });
        });

        /// <summary>
        /// Every error is sent with severity class 16, whatever its number, while SQL Server sends
        /// the severity that belongs to each error.
        /// </summary>
        public void Error(int number, string msg) => Message(0xAA, number, 16, msg);
        void Message(byte token, int number, byte cls, string msg) => Sized(token, () =>
        {
            // State is always 1, the procedure name empty and the line number 1, whereas SQL
            // Server reports the real state, procedure and line of the statement that raised the
            // message.
            I32(number); U8(1); U8(cls); UsVarChar(msg); BVarChar("SqlServerStandIn"); BVarChar(""); I32(1);
        });

        public const int DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte DoneToken = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public void Done(byte token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); I64(count); }

        public void ReturnStatus(int v) { U8(0x79); I32(v); }

        public void ColMetadata(List<Column> cols)
        {
            U8(0x81); U16(cols.Count);
            // Every column is marked nullable (flags 1) with user type 0, whereas SQL Server sets
            // both for each column.
            foreach (var c in cols) { U32(0); U16(1); TypeInfo(c); BVarChar(c.Name); }
        }

        void TypeInfo(Column c)
        {
            switch (c.Kind)
            {
                case ColKind.Int4: U8(0x26); U8(4); break;
                case ColKind.Int8: U8(0x26); U8(8); break;
                case ColKind.Bit: U8(0x68); U8(1); break;
                case ColKind.Float: U8(0x6D); U8(8); break;
                case ColKind.DateTime: U8(0x6F); U8(8); break;
                // Decimal columns always report precision 38, and strings a maximum of 8000 bytes,
                // instead of the declared size that SQL Server sends for the column.
                case ColKind.Decimal: U8(0x6A); U8(17); U8(38); U8(c.Scale); break;
                case ColKind.NVarChar: U8(0xE7); U16(8000); Raw(Collation); break;
                default: U8(0xE7); U16(0xFFFF); Raw(Collation); break;
            }
        }

        public void Row(List<Column> cols, object[] values)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
        }

        /// <summary>RETURNVALUE token for an output parameter.</summary>
        public void ReturnValue(int ordinal, string name, Column c, object v)
        {
            U8(0xAC); U16(ordinal); BVarChar(name); U8(1); U32(0); U16(1); TypeInfo(c); Value(c, v);
        }

        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        void Value(Column c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Kind)
            {
                case ColKind.Int4: if (isNull) U8(0); else { U8(4); I32(Convert.ToInt32(v)); } break;
                case ColKind.Int8: if (isNull) U8(0); else { U8(8); I64(Convert.ToInt64(v)); } break;
                case ColKind.Bit: if (isNull) U8(0); else { U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); } break;
                case ColKind.Float: if (isNull) U8(0); else { U8(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case ColKind.DateTime:
                    if (isNull) { U8(0); break; }
                    var d = (DateTime)v; var days = (d.Date - Epoch).Days;
                    U8(8); I32(days); U32((uint)Math.Min(25919999, Math.Round((d - d.Date).TotalMilliseconds * 0.3))); break;
                case ColKind.Decimal:
                    if (isNull) { U8(0); break; }
                    U8(17); WriteDecimal(Convert.ToDecimal(v), c.Scale); break;
                case ColKind.NVarChar:
                    if (isNull) { U16(0xFFFF); break; }
                    var b = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    U16(b.Length); Raw(b); break;
                default:
                    if (isNull) { I64(-1); break; }
                    var bb = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    I64(bb.Length);
                    if (bb.Length > 0) { I32(bb.Length); Raw(bb); }
                    I32(0); break;
            }
        }

        void WriteDecimal(decimal v, byte scale)
        {
            int[] bits = decimal.GetBits(v);
            int s = (bits[3] >> 16) & 0xff;
            var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            if (scale >= s) mant *= BigInteger.Pow(10, scale - s); else mant /= BigInteger.Pow(10, s - scale);
            U8(bits[3] < 0 ? 0 : 1);
            var bytes = mant.ToByteArray();
            var fixedBytes = new byte[16];
            Array.Copy(bytes, fixedBytes, Math.Min(16, bytes.Length));
            Raw(fixedBytes);
        }
    }
}
