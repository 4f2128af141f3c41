// Stand-in for SQL Server, which can't be had here: it speaks enough TDS 7.4 on loopback for
// System.Data.SqlClient and hands the SQL to SQLite.
// Usage: SqlServer <port> <schema script> <database file>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public static class Program
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        static SqliteConnection db;

        public static void Main(string[] args)
        {
            bool isNew = !File.Exists(args[2]);
            db = new SqliteConnection("Data Source=" + args[2]);
            db.Open();
            db.CreateFunction("YEAR", (object d) => d == null ? null : (int?)ToDate(d).Year);
            db.CreateFunction("MONTH", (object d) => d == null ? null : (int?)ToDate(d).Month);
            db.CreateFunction("DAY", (object d) => d == null ? null : (int?)ToDate(d).Day);
            if (isNew)
            {
                // Procedures keeps each stored procedure as its body text, with names compared
                // without case; unlike SQL Server, nothing is compiled, and a call just runs that
                // body through SQLite.
                Execute("CREATE TABLE Procedures (Name varchar(128) PRIMARY KEY COLLATE NOCASE, Body text)", null, null, 0xFD);
                foreach (string batch in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim() != "")
                        Execute(batch, null, null, 0xFD);
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0] + ", database " + args[2]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static DateTime ToDate(object value)
        {
            return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte[] message;
                    byte type;
                    while ((message = ReadMessage(new BinaryReader(stream), out type)) != null)
                    {
                        MemoryStream response = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(response, Encoding.Unicode);
                        BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                        if (type == 0x12)
                            w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2 });
                        else if (type == 0x10)
                            Login(w);
                        else if (type == 0x01)
                        {
                            r.ReadBytes(r.ReadInt32() - 4);
                            Execute(Encoding.Unicode.GetString(r.ReadBytes(message.Length - (int)r.BaseStream.Position)), null, w, 0xFD);
                        }
                        else if (type == 0x03)
                            Rpc(r, w);
                        else
                            Done(w, 0xFD, type == 0x06 ? 0x20 : 0, 0);
                        Send(stream, response.ToArray());
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        static byte[] ReadMessage(BinaryReader stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header;
            do
            {
                header = stream.ReadBytes(8);
                if (header.Length < 8)
                {
                    type = 0;
                    return null;
                }
                message.Write(stream.ReadBytes((header[2] << 8 | header[3]) - 8));
            }
            while ((header[1] & 1) == 0);
            type = header[0];
            return message.ToArray();
        }

        static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            do
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size == data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, 1, 0 }, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
            }
            while (offset < data.Length);
        }

        static void Login(BinaryWriter w)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(Collation);
            w.Write((byte)0);
            string name = "SqlServer";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + 2 * name.Length));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            WriteBVarChar(w, name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            Done(w, 0xFD, 0, 0);
        }

        static void Rpc(BinaryReader r, BinaryWriter w)
        {
            r.ReadBytes(r.ReadInt32() - 4);
            ushort nameLength = r.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(r.ReadBytes(2 * nameLength));
            r.ReadUInt16();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string name = Encoding.Unicode.GetString(r.ReadBytes(2 * r.ReadByte()));
                    r.ReadByte();
                    parameters.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
                }
            }
            catch (Exception ex)
            {
                Error(w, ex.Message, 0xFE);
                return;
            }
            if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = (string)parameters[0].Value;
                // The second sp_executesql parameter, the declaration list, is skipped, so values
                // are bound by name only and their declared types play no part.
                Execute(sql, parameters.GetRange(2, parameters.Count - 2), w, 0xFF);
                return;
            }
            procedure = Regex.Match(procedure, @"\[?(\w+)\]?$").Groups[1].Value;
            object body;
            lock (db)
            {
                SqliteCommand command = new SqliteCommand("SELECT Body FROM Procedures WHERE Name = @Name", db);
                command.Parameters.AddWithValue("@Name", procedure);
                body = command.ExecuteScalar();
            }
            if (body == null)
                Error(w, "Could not find stored procedure '" + procedure + "'.", 0xFE);
            else
                Execute((string)body, parameters, w, 0xFF);
        }

        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == 0xE7 || type == 0xA7)
            {
                r.ReadUInt16();
                r.ReadBytes(5);
                ushort length = r.ReadUInt16();
                if (length == 0xFFFF)
                    return null;
                byte[] text = r.ReadBytes(length);
                return type == 0xE7 ? Encoding.Unicode.GetString(text) : Encoding.Latin1.GetString(text);
            }
            r.ReadByte();
            int size = r.ReadByte();
            if (size == 0)
                return null;
            if (type == 0x26 || type == 0x68)
                return size == 1 ? r.ReadByte() : size == 2 ? r.ReadInt16() : size == 4 ? r.ReadInt32() : r.ReadInt64();
            if (type == 0x6F)
                return Epoch.AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * 100000L / 3).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            // Any other parameter type is refused with this error, where SQL Server would accept
            // it.
            throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
        }

        static void Execute(string sql, List<KeyValuePair<string, object>> parameters, BinaryWriter w, int doneToken)
        {
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            // Only the int IDENTITY(1,1) form is rewritten, and three-part names are cut to their
            // last part, dropping database and schema; the rest of the T-SQL reaches SQLite
            // unchanged.
            sql = Regex.Replace(sql, @"(\[?\w+\]?\.){2}(\[?\w+\]?)", "$2");
            // Anything between the procedure name and the first AS, such as the parameter list, is
            // dropped, and only the text after AS is stored.
            Match procedure = Regex.Match(sql, @"^\s*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?.*?\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // All clients share this one SQLite connection and take turns under the lock, so there
            // are no separate sessions as in SQL Server.
            lock (db)
            {
                SqliteCommand command = new SqliteCommand(sql, db);
                if (procedure.Success)
                {
                    command.CommandText = "INSERT OR REPLACE INTO Procedures (Name, Body) VALUES (@Name, @Body)";
                    command.Parameters.AddWithValue("@Name", procedure.Groups[1].Value);
                    command.Parameters.AddWithValue("@Body", procedure.Groups[2].Value);
                }
                else if (parameters != null)
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                if (w == null)
                {
                    command.ExecuteNonQuery();
                    return;
                }
                int finalToken = doneToken == 0xFF ? 0xFE : 0xFD;
                try
                {
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                                WriteResult(reader, w, doneToken);
                        }
                        while (reader.NextResult());
                        Done(w, finalToken, reader.RecordsAffected < 0 ? 0 : 0x10, Math.Max(0, reader.RecordsAffected));
                    }
                }
                catch (Exception ex)
                {
                    Error(w, ex.Message, finalToken);
                }
            }
        }

        static void WriteResult(SqliteDataReader reader, BinaryWriter w, int doneToken)
        {
            List<object[]> rows = new List<object[]>();
            char[] kinds = null;
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
                kinds = kinds ?? Kinds(reader);
            }
            kinds = kinds ?? Kinds(reader);
            w.Write((byte)0x81);
            w.Write((ushort)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                w.Write(0);
                w.Write((ushort)1);
                if (kinds[i] == 's')
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                else
                    w.Write(kinds[i] == 'i' ? new byte[] { 0x26, 4 } : kinds[i] == 'b' ? new byte[] { 0x68, 1 } : new byte[] { 0x6F, 8 });
                WriteBVarChar(w, reader.GetName(i));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < kinds.Length; i++)
                {
                    object value = row[i];
                    if (kinds[i] == 's')
                    {
                        byte[] text = value is DBNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        w.Write((ushort)(text == null ? 0xFFFF : text.Length));
                        w.Write(text ?? new byte[0]);
                    }
                    else if (value is DBNull)
                        w.Write((byte)0);
                    else if (kinds[i] == 'i')
                    {
                        w.Write((byte)4);
                        w.Write(Convert.ToInt32(value));
                    }
                    else if (kinds[i] == 'b')
                    {
                        w.Write((byte)1);
                        w.Write(Convert.ToByte(value));
                    }
                    else
                    {
                        DateTime date = ToDate(value);
                        w.Write((byte)8);
                        w.Write((date.Date - Epoch).Days);
                        w.Write((uint)Math.Round(date.TimeOfDay.Ticks * 3 / 100000.0));
                    }
                }
            }
            Done(w, doneToken, 0x11, rows.Count);
        }

        static char[] Kinds(SqliteDataReader reader)
        {
            char[] kinds = new char[reader.FieldCount];
            for (int i = 0; i < kinds.Length; i++)
            {
                string type = reader.GetDataTypeName(i).ToLowerInvariant();
                // Column types come only from SQLite's declared type names, so results carry just
                // integer, bit, date or string columns, and types such as decimal are sent back as
                // text.
                kinds[i] = type.Contains("int") ? 'i' : type == "bit" ? 'b' : type.Contains("date") ? 'd' : 's';
            }
            return kinds;
        }

        static void Done(BinaryWriter w, int token, int status, long count)
        {
            w.Write((byte)token);
            w.Write((ushort)status);
            w.Write((ushort)0);
            w.Write(count);
        }

        static void Error(BinaryWriter w, string message, int doneToken)
        {
            w.Write((byte)0xAA);
            w.Write((ushort)(14 + 2 * message.Length));
            // Every error goes out with the same number and severity whatever went wrong, unlike
            // SQL Server's own error numbers.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(Encoding.Unicode.GetBytes(message));
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(0);
            Done(w, doneToken, 2, 0);
        }

        static void WriteBVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
