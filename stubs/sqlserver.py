#!/usr/bin/env python3
"""Stand-in for SQL Server (the shop's database), for machines without one.

A small TDS 7.4 server: PRELOGIN (no encryption), any LOGIN7 is accepted (user, password and
database are not checked), SQL batches and sp_executesql RPC calls run on one in-memory SQLite
database seeded from a .sql file (stubs/sklep.sql unless another is given). The SQL goes to SQLite
as it is written. Result columns get their TDS type from the column's declared type.

    python3 stubs/sqlserver.py PORT [SEED.sql]      (PORT 0: any free port; the port is printed)
"""
import datetime
import decimal
import os
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = b"\x09\x04\xd0\x00\x34"  # Latin1_General_CI_AS
EPOCH = datetime.datetime(1900, 1, 1)


sqlite3.register_adapter(decimal.Decimal, str)
sqlite3.register_adapter(datetime.datetime, lambda d: d.isoformat(" "))
for name in ("DECIMAL", "NUMERIC", "MONEY"):
    sqlite3.register_converter(name, lambda b: decimal.Decimal(b.decode()))
sqlite3.register_converter("DATETIME", lambda b: datetime.datetime.fromisoformat(b.decode()))

db = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None,
                     detect_types=sqlite3.PARSE_DECLTYPES)
lock = threading.Lock()


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(token, status, count=0, command=0xC1):
    """DONE, DONEPROC or DONEINPROC; the client counts affected rows only for a command not SELECT (0xC1)."""
    return struct.pack("<BHHQ", token, status, command, count)


def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("sqlserver.py") \
        + b_varchar("") + struct.pack("<i", 1)
    return b"\xAA" + struct.pack("<H", len(body)) + body


def column_type(values):
    """TDS TYPE_INFO for a column and the function that writes one of its values."""
    value = next((v for v in values if v is not None), None)
    if isinstance(value, int):
        big = any(v is not None and not -2 ** 31 <= v < 2 ** 31 for v in values)
        size = 8 if big else 4
        return bytes([0x26, size]), lambda v: bytes([size]) + v.to_bytes(size, "little", signed=True)
    if isinstance(value, decimal.Decimal):
        scale = max(0, max(-v.as_tuple().exponent for v in values if v is not None))

        def dec(v):
            n = int(v.scaleb(scale).to_integral_value())
            return b"\x11" + (b"\x00" if n < 0 else b"\x01") + abs(n).to_bytes(16, "little")
        return bytes([0x6C, 17, 38, scale]), dec
    if isinstance(value, datetime.datetime):
        def dt(v):
            delta = v - EPOCH
            ticks = (delta.seconds * 1000 + delta.microseconds // 1000) * 3 // 10
            return b"\x08" + struct.pack("<iI", delta.days, ticks)
        return b"\x6F\x08", dt
    if isinstance(value, float):
        return b"\x6D\x08", lambda v: b"\x08" + struct.pack("<d", v)
    if isinstance(value, bytes):
        return b"\xA5\x40\x1F", lambda v: struct.pack("<H", len(v)) + v

    def text(v):
        data = str(v).encode("utf-16-le")
        return struct.pack("<H", len(data)) + data
    return b"\xE7\x40\x1F" + COLLATION, text


NULLS = {0x26: b"\x00", 0x6C: b"\x00", 0x6F: b"\x00", 0x6D: b"\x00"}


def result_set(description, rows):
    out = b"\x81" + struct.pack("<H", len(description))
    writers = []
    for i, col in enumerate(description):
        type_info, write = column_type([r[i] for r in rows])
        out += struct.pack("<IH", 0, 0x0001) + type_info + b_varchar(col[0])
        writers.append((NULLS.get(type_info[0], b"\xFF\xFF"), write))
    for row in rows:
        out += b"\xD1"
        for (null, write), value in zip(writers, row):
            out += null if value is None else write(value)
    return out


def statements(sql):
    part = ""
    for piece in sql.split(";"):
        part += piece + ";"
        if sqlite3.complete_statement(part):
            if part.strip(" ;\r\n\t"):
                yield part
            part = ""
    if part.strip(" ;\r\n\t"):
        yield part


def run(sql, params, rpc):
    """Runs each statement of sql; the reply's tokens, ended by DONE (batch) or DONEPROC (rpc)."""
    out = b""
    with lock:
        for statement in statements(sql):
            try:
                cursor = db.execute(statement, params)
                command = 0xC1
                if cursor.description:
                    rows = cursor.fetchall()
                    out += result_set(cursor.description, rows)
                    count = len(rows)
                else:
                    count, command = max(cursor.rowcount, 0), 0xC3
                out += done(0xFF if rpc else 0xFD, 0x11, count, command)
            except Exception as e:
                return out + error(str(e)) + done(0xFE if rpc else 0xFD, 0x02)
    if rpc:
        return out + b"\x79\x00\x00\x00\x00" + done(0xFE, 0x00)
    return out + done(0xFD, 0x00)


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack("<" + fmt, self.take(struct.calcsize("<" + fmt)))[0]

    def value(self):
        """One RPC parameter value, read after its TYPE_INFO."""
        kind = self.unpack("B")
        if kind in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5, 0xAD):
            size = self.unpack("H")
            if kind in (0xE7, 0xA7, 0xEF, 0xAF):
                self.take(5)
            if size == 0xFFFF:
                total = self.unpack("Q")
                if total == 0xFFFFFFFFFFFFFFFF:
                    return None
                data = b""
                chunk = self.unpack("I")
                while chunk:
                    data += self.take(chunk)
                    chunk = self.unpack("I")
            else:
                length = self.unpack("H")
                if length == 0xFFFF:
                    return None
                data = self.take(length)
            if kind in (0xE7, 0xEF):
                return data.decode("utf-16-le")
            return data.decode("cp1250") if kind in (0xA7, 0xAF) else data
        if kind in (0x26, 0x68):
            self.take(1)
            length = self.unpack("B")
            return int.from_bytes(self.take(length), "little", signed=True) if length else None
        if kind in (0x6C, 0x6A):
            _, _, scale = self.take(3)
            length = self.unpack("B")
            if not length:
                return None
            sign = self.unpack("B")
            n = int.from_bytes(self.take(length - 1), "little")
            return decimal.Decimal(n if sign else -n).scaleb(-scale)
        if kind == 0x6F:
            self.take(1)
            length = self.unpack("B")
            if not length:
                return None
            days, ticks = struct.unpack("<iI", self.take(8))
            return EPOCH + datetime.timedelta(days=days, milliseconds=ticks * 10 / 3)
        if kind == 0x6D:
            self.take(1)
            length = self.unpack("B")
            return struct.unpack("<d" if length == 8 else "<f", self.take(length))[0] if length else None
        raise ValueError("parameter type 0x%02X is not supported" % kind)


def rpc(data):
    r = Reader(data)
    r.take(r.unpack("I") - 4)  # ALL_HEADERS
    if r.unpack("H") != 0xFFFF or r.unpack("H") != 10:
        raise ValueError("only sp_executesql is supported")
    r.take(2)
    values = []
    while r.pos < len(r.data):
        name = r.take(r.unpack("B") * 2).decode("utf-16-le")
        r.take(1)
        values.append((name, r.value()))
    sql = values[0][1]
    return sql, {name.lstrip("@"): value for name, value in values[2:]}


class Handler(socketserver.BaseRequestHandler):
    def receive(self):
        """One whole TDS message: (type, payload)."""
        payload, kind = b"", None
        while True:
            header = self.exact(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            body = self.exact(length - 8)
            if body is None:
                return None, None
            payload += body
            if status & 0x01:
                return kind, payload

    def exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload, kind=0x04):
        size = 4096 - 8
        for start in range(0, max(len(payload), 1), size):
            part = payload[start:start + size]
            last = start + size >= len(payload)
            self.request.sendall(struct.pack(">BBHHBB", kind, 1 if last else 0, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version, encryption not supported, instance ok, no MARS
                options = [(0, b"\x0C\x00\x00\x00\x00\x00"), (1, b"\x02"), (2, b"\x00"), (4, b"\x00")]
                offset, head, body = 5 * len(options) + 1, b"", b""
                for token, value in options:
                    head += struct.pack(">BHH", token, offset + len(body), len(value))
                    body += value
                self.send(head + b"\xFF" + body)
            elif kind == 0x10:  # LOGIN7
                start, count = struct.unpack("<HH", data[68:72])
                database = data[start:start + 2 * count].decode("utf-16-le") or "master"
                env = lambda change, new, old: b"\xE3" + struct.pack("<H", len(new + old) + 1) + bytes([change]) + new + old
                ack = b"\x01\x74\x00\x00\x04" + b_varchar("sqlserver.py") + b"\x0C\x00\x00\x00"
                self.send(env(1, b_varchar(database), b_varchar("master"))
                          + env(7, b"\x05" + COLLATION, b"\x00")
                          + env(4, b_varchar("4096"), b_varchar("4096"))
                          + b"\xAD" + struct.pack("<H", len(ack)) + ack + done(0xFD, 0))
            elif kind == 0x01:  # SQL batch
                r = Reader(data)
                r.take(r.unpack("I") - 4)
                self.send(run(data[r.pos:].decode("utf-16-le"), {}, False))
            elif kind == 0x03:  # RPC
                try:
                    sql, params = rpc(data)
                except Exception as e:
                    self.send(error(str(e)) + done(0xFE, 0x02))
                    continue
                self.send(run(sql, params, True))
            elif kind == 0x06:  # attention
                self.send(done(0xFD, 0x20))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    port = int(sys.argv[1])
    seed = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "sklep.sql")
    with open(seed, encoding="utf-8") as f:
        db.executescript(f.read())
    server = Server(("127.0.0.1", port), Handler)
    print("port", server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
