// STAND-IN for Oracle.ManagedDataAccess.Client (ODP.NET), which NuGet does not serve for net48.
// Only the members that fmDBdefine calls. It talks to the Oracle part of stubs/dbstandin.py, not to
// a real Oracle server, over a protocol of its own:
//   a message is a 4-byte big-endian count of fields, then each field as a 4-byte big-endian byte
//   length followed by that many bytes of UTF-8 text.
//   client -> server: LOGIN, user, password, service   |   EXEC, statement text, parameter values...
//   server -> client: OK   |   ERR, message
// Parameter values go in the order they were added: binding is by position, as in ODP.NET.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection
    {
        private TcpClient client;
        private Stream stream;

        public string ConnectionString { get; set; }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            string dataSource = builder["Data Source"].ToString();
            client = new TcpClient(Descriptor(dataSource, "HOST"), int.Parse(Descriptor(dataSource, "PORT")));
            stream = client.GetStream();
            try
            {
                Send("LOGIN", builder["user id"].ToString(), builder["password"].ToString(), Descriptor(dataSource, "SERVICE_NAME"));
            }
            catch
            {
                Close();
                throw;
            }
        }

        public void Close()
        {
            if (client != null) client.Close();
            client = null;
            stream = null;
        }

        private static string Descriptor(string dataSource, string key)
        {
            return Regex.Match(dataSource, @"\(" + key + @"=([^)]*)\)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
        }

        internal void Send(params string[] fields)
        {
            if (stream == null) throw new InvalidOperationException("Connection is not open.");
            MemoryStream message = new MemoryStream();
            WriteInt(message, fields.Length);
            foreach (string field in fields)
            {
                byte[] text = Encoding.UTF8.GetBytes(field);
                WriteInt(message, text.Length);
                message.Write(text, 0, text.Length);
            }
            message.WriteTo(stream);

            string[] reply = new string[ReadInt()];
            for (int i = 0; i < reply.Length; i++) reply[i] = Encoding.UTF8.GetString(ReadBytes(ReadInt()));
            if (reply[0] != "OK") throw new InvalidOperationException(reply.Length > 1 ? reply[1] : reply[0]);
        }

        private static void WriteInt(Stream target, int value)
        {
            target.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
        }

        private int ReadInt()
        {
            byte[] b = ReadBytes(4);
            return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
        }

        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new IOException("The server closed the connection.");
                read += n;
            }
            return buffer;
        }
    }

    public class OracleCommand
    {
        public OracleConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            List<string> fields = new List<string> { "EXEC", CommandText };
            foreach (OracleParameter parameter in Parameters) fields.Add(Convert.ToString(parameter.Value));
            Connection.Send(fields.ToArray());
            return -1;
        }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, object obj)
        {
            Value = obj;
        }

        public object Value { get; }
    }
}
