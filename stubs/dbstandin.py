#!/usr/bin/env python3
"""STAND-IN for a SQL Server and an Oracle server, which cannot be had on this machine.

It executes no SQL. It checks logins and writes every statement it receives, with the login that
sent it and its parameter values, to a journal file; every statement is answered with success.

- SQL Server part: a TDS listener (MS-TDS) on 127.0.0.1:1433. PRELOGIN is answered with
  encryption not supported, so LOGIN7 comes in the clear. SQL batches and RPCs (sp_executesql:
  the statement, its declarations, then the values) go to the journal and are answered with DONE.
- Oracle part: a listener on 127.0.0.1:1521 speaking the protocol of the Oracle client stand-in
  (stubs/Oracle.ManagedDataAccess/OracleClient.cs): LOGIN and EXEC messages answered OK or ERR.
- Logins accepted: the admin given on the command line, and every login that a received
  CREATE LOGIN x WITH PASSWORD = N'y' (SQL Server) or CREATE user x identified by y (Oracle) made.

Journal entry: "login> statement text", then each parameter value on its own line, indented.

    python3 stubs/dbstandin.py --user sa --password secret --journal /tmp/standin.journal
"""
import argparse
import re
import socketserver
import struct
import threading

lock = threading.Lock()
logins = {"tds": {}, "oracle": {}}
CREATES = {
    "tds": re.compile(r"CREATE\s+LOGIN\s+\[?(\w+)\]?\s+WITH\s+PASSWORD\s*=\s*N'((?:[^']|'')*)'", re.I),
    "oracle": re.compile(r"CREATE\s+user\s+(\w+)\s+identified\s+by\s+\"?([^\s\"]+)", re.I),
}


def login_ok(kind, user, password):
    with lock:
        return logins[kind].get(user.lower()) == password


def journal(kind, user, text, values=()):
    with lock:
        created = CREATES[kind].search(text)
        if created:
            logins[kind][created.group(1).lower()] = created.group(2).replace("''", "'")
        with open(args.journal, "a", encoding="utf-8") as out:
            out.write("%s> %s\n" % (user, text.strip()) + "".join("    %s\n" % v for v in values))


def receive(sock, count):
    """Reads exactly count bytes; EOFError when the client closed the connection."""
    data = b""
    while len(data) < count:
        chunk = sock.recv(count - len(data))
        if not chunk:
            raise EOFError
        data += chunk
    return data


# ---- SQL Server: TDS --------------------------------------------------------------------------

def ucs2(text):
    return text.encode("utf-16-le")


def b_varchar(text):
    return bytes([len(text)]) + ucs2(text)


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def done(kind=0xFD, status=0):
    return bytes([kind]) + struct.pack("<HHQ", status, 0, 0)


class TdsHandler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, payload, last = None, b"", False
        while not last:
            header = receive(self.request, 8)
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            payload += receive(self.request, length - 8)
            last = status & 0x01
        return kind, payload

    def send(self, payload):
        for start in range(0, max(len(payload), 1), 4088):
            part = payload[start:start + 4088]
            status = 0x01 if start + 4088 >= len(payload) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", 0x04, status, len(part) + 8, 51, 1, 0) + part)

    def handle(self):
        try:
            self.serve()
        except EOFError:
            pass

    def serve(self):
        user = None
        while True:
            kind, payload = self.read_message()
            if kind == 0x12:  # PRELOGIN: VERSION, ENCRYPTION (not supported), INSTOPT, MARS
                options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
                offset, head, data = 5 * len(options) + 1, b"", b""
                for option, value in options:
                    head += struct.pack(">BHH", option, offset + len(data), len(value))
                    data += value
                self.send(head + b"\xff" + data)
            elif kind == 0x10:  # LOGIN7
                user, password, database = self.login7(payload)
                if not login_ok("tds", user, password):
                    message = "Login failed for user '%s'." % user
                    error = struct.pack("<IBB", 18456, 1, 14) + struct.pack("<H", len(message)) + ucs2(message)
                    self.send(token(0xAA, error + b_varchar("standin") + b_varchar("") + struct.pack("<I", 1))
                              + done(status=0x02))
                    return
                self.send(token(0xE3, b"\x01" + b_varchar(database or "master") + b_varchar("master"))
                          + token(0xE3, b"\x07\x05" + bytes([0x09, 0x04, 0xD0, 0x00, 0x34]) + b"\x00")
                          + token(0xE3, b"\x04" + b_varchar("4096") + b_varchar("4096"))
                          + token(0xAD, b"\x01" + bytes([0x74, 0, 0, 0x04]) + b_varchar("standin") + bytes([15, 0, 0, 0]))
                          + done())
            elif kind == 0x01:  # SQL batch, after ALL_HEADERS
                skip = struct.unpack("<I", payload[:4])[0]
                journal("tds", user, payload[skip:].decode("utf-16-le"))
                self.send(done())
            elif kind == 0x03:  # RPC: sp_executesql
                values = self.rpc_values(payload)
                journal("tds", user, values[0], values[2:])
                self.send(done(0xFE))
            else:
                self.send(done())

    @staticmethod
    def login7(payload):
        def field(at, secret=False):
            offset, chars = struct.unpack("<HH", payload[at:at + 4])
            raw = payload[offset:offset + 2 * chars]
            if secret:  # MS-TDS password: each byte had its nibbles swapped, then XOR 0xA5
                raw = bytes(((b ^ 0xA5) << 4 & 0xF0) | ((b ^ 0xA5) >> 4) for b in raw)
            return raw.decode("utf-16-le")
        return field(40), field(44, True), field(68)

    @staticmethod
    def rpc_values(payload):
        at = struct.unpack("<I", payload[:4])[0]
        name_length = struct.unpack("<H", payload[at:at + 2])[0]
        at += 4 if name_length == 0xFFFF else 2 + 2 * name_length
        at += 2  # option flags
        values = []
        while at < len(payload):
            at += 1 + 2 * payload[at] + 1  # parameter name, status flags
            kind = payload[at]
            at += 1
            if kind == 0x26:  # INTN
                size = payload[at + 1]
                values.append(int.from_bytes(payload[at + 2:at + 2 + size], "little", signed=True) if size else None)
                at += 2 + size
            elif kind in (0xE7, 0xEF, 0xA7, 0xAF):  # NVARCHAR, NCHAR, VARCHAR, CHAR
                maxlen = struct.unpack("<H", payload[at:at + 2])[0]
                at += 7  # max length, collation
                if maxlen == 0xFFFF:  # PLP: total length, then chunks ended by a zero length
                    raw, at = b"", at + 8
                    while True:
                        size = struct.unpack("<I", payload[at:at + 4])[0]
                        raw, at = raw + payload[at + 4:at + 4 + size], at + 4 + size
                        if size == 0:
                            break
                else:
                    size = struct.unpack("<H", payload[at:at + 2])[0]
                    raw, at = payload[at + 2:at + 2 + size], at + 2 + size
                values.append(raw.decode("utf-16-le" if kind in (0xE7, 0xEF) else "latin-1"))
            else:
                raise ValueError("parameter type 0x%02X is not handled by the stand-in" % kind)
        return values


# ---- Oracle: the client stand-in's own protocol ----------------------------------------------

class OracleHandler(socketserver.BaseRequestHandler):
    def reply(self, *fields):
        message = struct.pack(">I", len(fields))
        for field in fields:
            raw = field.encode("utf-8")
            message += struct.pack(">I", len(raw)) + raw
        self.request.sendall(message)

    def handle(self):
        user = None
        try:
            while True:
                count = struct.unpack(">I", receive(self.request, 4))[0]
                fields = [receive(self.request, struct.unpack(">I", receive(self.request, 4))[0]).decode("utf-8")
                          for _ in range(count)]
                if fields[0] == "LOGIN":
                    if not login_ok("oracle", fields[1], fields[2]):
                        self.reply("ERR", "ORA-01017: invalid username/password; logon denied")
                        return
                    user = fields[1]
                    self.reply("OK")
                elif fields[0] == "EXEC" and user:
                    journal("oracle", user, fields[1], fields[2:])
                    self.reply("OK")
                else:
                    self.reply("ERR", "ORA-03114: not connected to ORACLE")
        except EOFError:
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--user", required=True, help="admin login of both servers")
    parser.add_argument("--password", required=True)
    parser.add_argument("--journal", required=True, help="file the statements are appended to")
    parser.add_argument("--tds-port", type=int, default=1433)
    parser.add_argument("--oracle-port", type=int, default=1521)
    args = parser.parse_args()
    for kind in logins:
        logins[kind][args.user.lower()] = args.password
    oracle = Server(("127.0.0.1", args.oracle_port), OracleHandler)
    threading.Thread(target=oracle.serve_forever, daemon=True).start()
    Server(("127.0.0.1", args.tds_port), TdsHandler).serve_forever()
