#!/usr/bin/env python3
"""Stand-in for SQL Server: a small TDS 7.4 server over SQLite, for the programs' own SqlClient.

It answers PRELOGIN (no encryption), LOGIN7 (any user and password; the catalog named in the
login is one SQLite file in the data folder, created from schema.sql beside this file), SQL
batches, RPC sp_executesql with typed parameters, and attention. Every answer is computed by
SQLite from what was stored; the T-SQL the programs send is translated for SQLite first.

    python3 server.py DATA_FOLDER [--port 1433]
"""
import argparse
import datetime
import os
import re
import socketserver
import sqlite3
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
PACKET_SIZE = 4096
EPOCH = datetime.datetime(1900, 1, 1)
DATE_FORMATS = ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%d %H:%M', '%Y-%m-%d', '%Y%m%d')


def ucs2(text):
    return text.encode('utf-16-le')


def b_varchar(text):
    return bytes([len(text)]) + ucs2(text)


# ---------------------------------------------------------------- T-SQL for SQLite

def parse_datetime(value):
    """A datetime from a datetime, an ISO text (with or without separators), a month/day/year text or a time alone."""
    if isinstance(value, datetime.datetime) or value is None:
        return value
    text = str(value).strip()
    match = re.fullmatch(r'(\d{1,2}):(\d{2})(?::(\d{2}))?', text)
    if match:
        return EPOCH.replace(hour=int(match[1]), minute=int(match[2]), second=int(match[3] or 0))
    text = mdy_to_iso(text)
    for pattern in DATE_FORMATS:
        try:
            return datetime.datetime.strptime(text, pattern)
        except ValueError:
            pass
    raise ValueError('Conversion failed when converting date and/or time from character string.')


def mdy_to_iso(text):
    """SQL Server's default month/day/year order, with an optional time and AM/PM, as ISO."""
    match = re.fullmatch(r'(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2}))?\s*([AaPp])?\.?\s*[Mm]?\.?)?', text)
    if not match:
        return text
    hour = int(match[4] or 0)
    if match[7] and match[7].upper() == 'P' and hour < 12:
        hour += 12
    if match[7] and match[7].upper() == 'A' and hour == 12:
        hour = 0
    return '%s-%02d-%02d %02d:%s:%s' % (match[3], int(match[1]), int(match[2]), hour, match[5] or '00', match[6] or '00')


def iso(value):
    return value.strftime('%Y-%m-%d %H:%M:%S')


def tsql_convert(target, value, style=None):
    """CONVERT(type, value[, style]) for the types and styles the programs use."""
    target = target.lower()
    if value is None:
        return None
    if target.startswith('datetime'):
        return iso(parse_datetime(value))
    if target.startswith(('int', 'bigint', 'smallint')):
        return int(value)
    if target.startswith(('float', 'real', 'decimal', 'numeric')):
        return float(value)
    length = re.search(r'\((\d+)\)', target)
    if isinstance(value, str) and re.match(r'\d{4}-\d{2}-\d{2}', value) and style is not None:
        formats = {101: '%m/%d/%Y', 103: '%d/%m/%Y', 108: '%H:%M:%S', 112: '%Y%m%d', 120: '%Y-%m-%d %H:%M:%S'}
        value = parse_datetime(value).strftime(formats.get(int(style), '%Y-%m-%d %H:%M:%S'))
    text = str(value)
    return text[:int(length[1])] if length else text


def translate(sql):
    """The T-SQL the programs send, as SQLite takes it."""
    sql = sql.strip().rstrip(';')
    sql = re.sub(r"'([^']*)'", lambda m: "'" + mdy_to_iso(m[1]) + "'", sql)
    sql = re.sub(r'\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY', 'INTEGER PRIMARY KEY AUTOINCREMENT', sql, flags=re.I)
    sql = re.sub(r'\bN?VARCHAR\s*\(\s*MAX\s*\)', 'TEXT', sql, flags=re.I)
    sql = re.sub(r'\bINFORMATION_SCHEMA\.COLUMNS\b', 'INFORMATION_SCHEMA_COLUMNS', sql, flags=re.I)
    sql = re.sub(r'\bCONVERT\s*\(\s*(\w+(?:\s*\(\s*\d+\s*\))?)\s*,', r"tsql_convert('\1',", sql, flags=re.I)
    top = re.search(r'^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?', sql, flags=re.I)
    if top:
        sql = 'SELECT ' + sql[top.end():] + ' LIMIT ' + top[1]
    return sql


def convert_datetime(raw):
    try:
        return parse_datetime(raw.decode())
    except ValueError:
        return raw.decode()


sqlite3.register_converter('DATETIME', convert_datetime)


def open_catalog(data, catalog):
    path = os.path.join(data, re.sub(r'[\\/:]', '_', catalog or 'master') + '.db')
    new = not os.path.exists(path)
    db = sqlite3.connect(path, timeout=10, isolation_level=None, check_same_thread=False,
                         detect_types=sqlite3.PARSE_DECLTYPES)
    if new:
        with open(os.path.join(HERE, 'schema.sql')) as schema:
            db.executescript(schema.read())
    db.create_function('tsql_convert', -1, tsql_convert)
    db.executescript("""
        CREATE TEMP VIEW sysobjects AS
            SELECT name, 'U' AS type FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%';
        CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS
            SELECT m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.type AS DATA_TYPE
            FROM main.sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table';
    """)
    return db


# ---------------------------------------------------------------- TDS tokens

def done(token, status, count, curcmd=0):
    return struct.pack('<BHHQ', token, status, curcmd, count)


def error_token(message, number=50000):
    body = struct.pack('<iBB', number, 1, 16) + struct.pack('<H', len(message)) + ucs2(message)
    body += b_varchar('sqlserver') + b_varchar('') + struct.pack('<i', 1)
    return b'\xAA' + struct.pack('<H', len(body)) + body


def column_kind(values):
    kinds = {type(v) for v in values if v is not None}
    if kinds == {int}:
        return 'int' if all(-2**31 <= v < 2**31 for v in values if v is not None) else 'bigint'
    if kinds and kinds <= {int, float}:
        return 'float'
    if kinds == {datetime.datetime}:
        return 'datetime'
    return 'nvarchar'


def result_set(description, rows):
    kinds = [column_kind([row[i] for row in rows]) for i in range(len(description))]
    out = bytearray(b'\x81' + struct.pack('<H', len(description)))
    for (name, *_), kind in zip(description, kinds):
        out += struct.pack('<IH', 0, 0x0001)
        out += {'int': b'\x26\x04', 'bigint': b'\x26\x08', 'float': b'\x6D\x08', 'datetime': b'\x6F\x08',
                'nvarchar': b'\xE7' + struct.pack('<H', 8000) + COLLATION}[kind]
        out += b_varchar(name)
    for row in rows:
        out += b'\xD1'
        for value, kind in zip(row, kinds):
            if value is None:
                out += b'\xFF\xFF' if kind == 'nvarchar' else b'\x00'
            elif kind == 'int':
                out += b'\x04' + struct.pack('<i', value)
            elif kind == 'bigint':
                out += b'\x08' + struct.pack('<q', value)
            elif kind == 'float':
                out += b'\x08' + struct.pack('<d', value)
            elif kind == 'datetime':
                delta = value - EPOCH
                ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
                out += b'\x08' + struct.pack('<iI', delta.days, ticks)
            else:
                text = ucs2(str(value))[:8000]
                out += struct.pack('<H', len(text)) + text
    return bytes(out)


def execute(db, sql, params, final_token):
    """The tokens that answer one statement: its rows, or its count, or its error."""
    try:
        cursor = db.execute(translate(sql), params)
        rows = cursor.fetchall()
    except (sqlite3.Error, ValueError) as failure:
        return error_token(str(failure)) + done(final_token, 0x0002, 0)
    if cursor.description:
        return result_set(cursor.description, rows) + done(final_token, 0x0010, len(rows), 0xC1)
    return done(final_token, 0x0010, max(cursor.rowcount, 0))


# ---------------------------------------------------------------- RPC parameters

class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, size):
        chunk = self.data[self.pos:self.pos + size]
        self.pos += size
        return chunk

    def unpack(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def value(self):
        """One TYPE_INFO and the value that follows it, as Python gives it to SQLite."""
        kind = self.unpack('B')
        if kind in (0x26, 0x68, 0x6D, 0x6F):
            self.unpack('B')
            size = self.unpack('B')
            if size == 0:
                return None
            raw = self.take(size)
            if kind == 0x6D:
                return struct.unpack('<f' if size == 4 else '<d', raw)[0]
            if kind == 0x6F:
                days, ticks = struct.unpack('<iI' if size == 8 else '<HH', raw)
                ticks = ticks * 300 if size == 4 else ticks
                return iso(EPOCH + datetime.timedelta(days=days, seconds=ticks / 300))
            return int.from_bytes(raw, 'little', signed=True)
        if kind in (0xE7, 0xA7, 0xEF, 0xAF):
            limit = self.unpack('H')
            self.take(5)
            encoding = 'utf-16-le' if kind in (0xE7, 0xEF) else 'cp1252'
            if limit == 0xFFFF:
                if self.unpack('Q') == 0xFFFFFFFFFFFFFFFF:
                    return None
                raw = bytearray()
                size = self.unpack('I')
                while size:
                    raw += self.take(size)
                    size = self.unpack('I')
                return raw.decode(encoding)
            size = self.unpack('H')
            return None if size == 0xFFFF else self.take(size).decode(encoding)
        raise ValueError('parameter type 0x%02X is not served' % kind)


def rpc(db, data):
    reader = Reader(data, struct.unpack_from('<I', data)[0])
    name_length = reader.unpack('H')
    if name_length == 0xFFFF:
        procedure = {10: 'sp_executesql'}.get(reader.unpack('H'), '')
    else:
        procedure = reader.take(name_length * 2).decode('utf-16-le')
    reader.take(2)
    values = []
    try:
        while reader.pos < len(data):
            name = reader.take(reader.unpack('B') * 2).decode('utf-16-le')
            reader.unpack('B')
            values.append((name, reader.value()))
    except ValueError as failure:
        return error_token(str(failure)) + done(0xFE, 0x0002, 0)
    if procedure.lower() != 'sp_executesql' or not values:
        return error_token("Could not find stored procedure '%s'." % procedure, 2812) + done(0xFE, 0x0002, 0)
    params = {name.lstrip('@'): value for name, value in values[2:]}
    answer = execute(db, values[0][1], params, 0xFF)
    return answer + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0, 0)


# ---------------------------------------------------------------- connection

def prelogin_answer():
    options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (4, b'\x00')]
    offset = len(options) * 5 + 1
    head, body = bytearray(), bytearray()
    for token, value in options:
        head += struct.pack('>BHH', token, offset + len(body), len(value))
        body += value
    return bytes(head + b'\xFF' + body)


def login_answer(data):
    database_at, database_length = struct.unpack_from('<HH', data, 68)
    catalog = data[database_at:database_at + database_length * 2].decode('utf-16-le')
    envchange = b''
    for kind, new, old in ((1, b_varchar(catalog), b_varchar('master')),
                           (7, bytes([5]) + COLLATION, b'\x00'),
                           (4, b_varchar(str(PACKET_SIZE)), b_varchar(str(PACKET_SIZE)))):
        body = bytes([kind]) + new + old
        envchange += b'\xE3' + struct.pack('<H', len(body)) + body
    ack = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('SQL Server') + bytes([15, 0, 7, 0xD0])
    answer = envchange + b'\xAD' + struct.pack('<H', len(ack)) + ack
    if data[27] & 0x10:
        answer += b'\xAE\xFF'
    return catalog, answer + done(0xFD, 0, 0)


class Connection(socketserver.BaseRequestHandler):
    def receive(self):
        """One whole message: its packet type and its data."""
        data, kind = bytearray(), None
        while True:
            header = self.exactly(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack('>H', header[2:4])[0]
            data += self.exactly(length - 8) or b''
            if status & 0x01:
                return kind, bytes(data)

    def exactly(self, size):
        data = bytearray()
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                return None
            data += chunk
        return bytes(data)

    def send(self, data):
        room = PACKET_SIZE - 8
        chunks = [data[i:i + room] for i in range(0, len(data), room)] or [b'']
        for number, chunk in enumerate(chunks):
            last = number == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', 0x04, 1 if last else 0, len(chunk) + 8, 0, (number + 1) % 256, 0) + chunk)

    def handle(self):
        db = None
        while True:
            kind, data = self.receive()
            if kind is None:
                break
            if kind == 0x12:
                self.send(prelogin_answer())
            elif kind == 0x10:
                catalog, answer = login_answer(data)
                db = open_catalog(self.server.data, catalog)
                self.send(answer)
            elif kind == 0x01:
                sql = data[struct.unpack_from('<I', data)[0]:].decode('utf-16-le')
                self.send(execute(db, sql, {}, 0xFD))
            elif kind == 0x03:
                self.send(rpc(db, data))
            elif kind == 0x06:
                self.send(done(0xFD, 0x0020, 0))
        if db:
            db.close()


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('data', help='folder of the catalogs, one SQLite file each')
    parser.add_argument('--port', type=int, default=1433)
    arguments = parser.parse_args()
    os.makedirs(arguments.data, exist_ok=True)
    with Server(('127.0.0.1', arguments.port), Connection) as server:
        server.data = arguments.data
        print('listening on 127.0.0.1:%d' % arguments.port, flush=True)
        server.serve_forever()


if __name__ == '__main__':
    sys.exit(main())
