#!/usr/bin/env python3
"""Stand-in for SQL Server, used by the tests (no real SQL Server runs here).

It listens on 127.0.0.1 and speaks just enough TDS for Mono's
System.Data.SqlClient: PRELOGIN, LOGIN7 and plain SQL batches.  Every
statement of a batch runs on an in-memory SQLite database that is seeded
from a .sql file at start; rows come back as NVARCHAR result sets holding
whatever SQLite computed.  Standard library only.

Usage: python3 stubs/sqlserver/sqlserver.py PORT SEED.sql
Prints "listening on 127.0.0.1:PORT" once ready (PORT 0 picks a free port);
runs until killed.
"""
import socketserver
import sqlite3
import struct
import sys
import threading

# Packet types
PT_BATCH, PT_RPC, PT_ATTENTION, PT_LOGIN7, PT_PRELOGIN, PT_REPLY = 0x01, 0x03, 0x06, 0x10, 0x12, 0x04
PACKET_SIZE = 4096

# DONE status bits
DONE_MORE, DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x01, 0x02, 0x10, 0x20
# DONE CurCmd: the client counts RecordsAffected only for non-SELECT statements
CMD_SELECT, CMD_OTHER = 0xC1, 0x00

NVARCHAR = 0xE7
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS


def b_varchar(text):
    """Length in characters (one byte), then UTF-16LE."""
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    """Length in characters (two bytes), then UTF-16LE."""
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(status, rowcount=0, command=0):
    return b"\xFD" + struct.pack("<HHQ", status, command, rowcount)


def loginack():
    body = (bytes([1]) + bytes([0x74, 0x00, 0x00, 0x04])
            + b_varchar("sqlite stand-in") + bytes([16, 0, 0, 0]))
    return b"\xAD" + struct.pack("<H", len(body)) + body


def error(message, number=50000):
    body = (struct.pack("<iBB", number, 1, 16) + us_varchar(message)
            + b_varchar("stand-in") + b_varchar("") + struct.pack("<i", 1))
    return b"\xAA" + struct.pack("<H", len(body)) + body


def colmetadata(names, long_columns):
    """Every column is NVARCHAR(4000), or NVARCHAR(MAX) when one of its values is longer."""
    out = b"\x81" + struct.pack("<H", len(names))
    for i, name in enumerate(names):
        max_length = 0xFFFF if i in long_columns else 8000
        out += struct.pack("<IHBH", 0, 0x0001, NVARCHAR, max_length) + COLLATION + b_varchar(name)
    return out


def row(values, long_columns):
    """A ROW token; NVARCHAR(MAX) values go as one PLP chunk."""
    out = b"\xD1"
    for i, value in enumerate(values):
        data = None if value is None else value.encode("utf-16-le")
        if i in long_columns:
            if data is None:
                out += b"\xFF" * 8
            else:
                out += struct.pack("<QI", len(data), len(data)) + data + b"\x00" * 4
        elif data is None:
            out += b"\xFF\xFF"
        else:
            out += struct.pack("<H", len(data)) + data
    return out


def result_set(names, rows):
    rows = [[None if v is None else str(v) for v in r] for r in rows]
    long_columns = {i for r in rows for i, v in enumerate(r)
                    if v is not None and len(v.encode("utf-16-le")) > 8000}
    return colmetadata(names, long_columns) + b"".join(row(r, long_columns) for r in rows)


def split_statements(sql):
    """Split a batch on ';', keeping ';' that sit inside literals."""
    statements, current = [], ""
    for piece in sql.split(";"):
        current += piece + ";"
        if sqlite3.complete_statement(current):
            if current.strip(" \t\r\n;"):
                statements.append(current.strip())
            current = ""
    current = current[:-1]  # drop the ';' added after the last piece
    if current.strip():
        statements.append(current.strip())
    return statements


class Database:
    def __init__(self, seed_path):
        self.conn = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
        self.lock = threading.Lock()
        with open(seed_path, encoding="utf-8") as f:
            self.conn.executescript(f.read())

    def run_batch(self, sql):
        """Return the token stream answering one SQL batch."""
        tokens = []  # pieces, each ending with a DONE
        with self.lock:
            for statement in split_statements(sql):
                try:
                    cursor = self.conn.execute(statement)
                    if cursor.description is not None:
                        names = [d[0] for d in cursor.description]
                        rows = cursor.fetchall()
                        tokens.append((result_set(names, rows), DONE_COUNT, CMD_SELECT, len(rows)))
                    elif cursor.rowcount >= 0:
                        tokens.append((b"", DONE_COUNT, CMD_OTHER, cursor.rowcount))
                    else:
                        tokens.append((b"", 0, CMD_OTHER, 0))
                except sqlite3.Error as e:
                    tokens.append((error(str(e)), DONE_ERROR, CMD_OTHER, 0))
                    break
        if not tokens:
            tokens.append((b"", 0, CMD_OTHER, 0))
        out = b""
        for i, (body, status, command, count) in enumerate(tokens):
            if i < len(tokens) - 1:
                status |= DONE_MORE
            out += body + done(status, count, command)
        return out


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        """Read packets up to end-of-message; return (type, payload) or None at EOF."""
        payload, ptype = b"", None
        while True:
            header = self.read_exact(8)
            if header is None:
                return None
            ptype, status, length = struct.unpack(">BBH", header[:4])
            body = self.read_exact(length - 8)
            if body is None:
                return None
            payload += body
            if status & 0x01:
                return ptype, payload

    def read_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        size = PACKET_SIZE - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            status = 0x01 if number == len(chunks) else 0x00
            header = struct.pack(">BBHHBB", PT_REPLY, status, len(chunk) + 8, 0, number % 256, 0)
            self.request.sendall(header + chunk)

    def handle(self):
        while True:
            message = self.read_message()
            if message is None:
                return
            ptype, payload = message
            if ptype == PT_PRELOGIN:
                # VERSION (6 bytes) and ENCRYPTION = 0x02 (not supported), then terminator.
                options = struct.pack(">BHH", 0x00, 11, 6) + struct.pack(">BHH", 0x01, 17, 1) + b"\xFF"
                self.send(options + bytes([15, 0, 0, 0, 0, 0]) + b"\x02")
            elif ptype == PT_LOGIN7:
                self.send(loginack() + done(0))
            elif ptype == PT_BATCH:
                headers_length = struct.unpack("<I", payload[:4])[0] if len(payload) >= 4 else 0
                sql = payload[headers_length:].decode("utf-16-le", errors="replace")
                self.send(self.server.database.run_batch(sql))
            elif ptype == PT_ATTENTION:
                self.send(done(DONE_ATTN))
            elif ptype == PT_RPC:
                self.send(error("parameterized commands are not supported") + done(DONE_ERROR))
            # other packet types are ignored


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: sqlserver.py PORT SEED.sql")
    port, seed = int(sys.argv[1]), sys.argv[2]
    database = Database(seed)
    server = Server(("127.0.0.1", port), Handler)
    server.database = database
    # Port 0 lets the system pick a free port; the line below names the real one.
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
