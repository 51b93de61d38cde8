#!/usr/bin/env python3
"""Stand-in for a compressor: a small Modbus slave device for trying the program out.

Each slave address given at the start has its own in-memory table of holding registers, all
zero at first. It answers read holding registers (3) and write multiple registers (16) from
and into that table, as Modbus RTU on a pseudo-terminal (reached through a link) and as Modbus
TCP on a loopback port. An unknown function gives exception 1, an address outside the table
exception 2 and a quantity out of range exception 3. Other slave addresses and frames with a
wrong CRC get no answer.

    python3 stubs/compressor.py --pty /tmp/ttyCompressor --tcp 15020 --slaves 1,2
"""
import argparse
import os
import select
import socket
import struct
import threading
import tty

READ_HOLDING_REGISTERS = 3
WRITE_MULTIPLE_REGISTERS = 16


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


class Compressor:
    def __init__(self, slaves, size):
        self.tables = {slave: [0] * size for slave in slaves}
        self.lock = threading.Lock()

    def answer(self, message):
        """The reply (slave address and PDU) to a request, or None when this slave is silent."""
        if len(message) < 2 or message[0] not in self.tables:
            return None
        slave, function, table = message[0], message[1], self.tables[message[0]]

        def error(code):
            return bytes([slave, function | 0x80, code])

        if function not in (READ_HOLDING_REGISTERS, WRITE_MULTIPLE_REGISTERS) or len(message) < 6:
            return error(1)
        address, quantity = struct.unpack(">HH", message[2:6])
        if function == READ_HOLDING_REGISTERS and not 1 <= quantity <= 125:
            return error(3)
        if function == WRITE_MULTIPLE_REGISTERS and (not 1 <= quantity <= 123 or len(message) < 7 + 2 * quantity):
            return error(3)
        if address + quantity > len(table):
            return error(2)
        with self.lock:
            if function == READ_HOLDING_REGISTERS:
                words = table[address:address + quantity]
                return bytes([slave, function, 2 * quantity]) + struct.pack(">%dH" % quantity, *words)
            table[address:address + quantity] = struct.unpack(">%dH" % quantity, message[7:7 + 2 * quantity])
            return bytes(message[:6])


def serve_rtu(compressor, master):
    """Reads a frame until the line is silent for 20 ms, checks its CRC and writes the reply."""
    while True:
        frame = os.read(master, 256)
        while select.select([master], [], [], 0.02)[0]:
            frame += os.read(master, 256)
        if len(frame) < 4 or crc16(frame[:-2]) != struct.unpack("<H", frame[-2:])[0]:
            continue
        reply = compressor.answer(frame[:-2])
        if reply is not None:
            os.write(master, reply + struct.pack("<H", crc16(reply)))


def serve_tcp_client(compressor, connection):
    with connection:
        stream = connection.makefile("rb")
        while True:
            header = stream.read(6)
            if len(header) < 6:
                return
            transaction, protocol, length = struct.unpack(">HHH", header)
            reply = compressor.answer(stream.read(length))
            if reply is not None:
                connection.sendall(struct.pack(">HHH", transaction, protocol, len(reply)) + reply)


def main():
    parser = argparse.ArgumentParser(description="Modbus compressor stand-in")
    parser.add_argument("--pty", help="link to make to the pseudo-terminal's serial end")
    parser.add_argument("--tcp", type=int, help="loopback TCP port to serve Modbus TCP on")
    parser.add_argument("--slaves", default="1", help="slave addresses, e.g. 1,2")
    parser.add_argument("--registers", type=int, default=100, help="holding registers in each table")
    args = parser.parse_args()
    compressor = Compressor([int(slave) for slave in args.slaves.split(",")], args.registers)
    threads = []
    if args.pty:
        master, serial_end = os.openpty()
        tty.setraw(serial_end)
        if os.path.lexists(args.pty):
            os.remove(args.pty)
        os.symlink(os.ttyname(serial_end), args.pty)
        threads.append(threading.Thread(target=serve_rtu, args=(compressor, master)))
    if args.tcp:
        server = socket.create_server(("127.0.0.1", args.tcp))

        def accept():
            while True:
                connection, _ = server.accept()
                threading.Thread(target=serve_tcp_client, args=(compressor, connection), daemon=True).start()

        threads.append(threading.Thread(target=accept))
    print("compressor stand-in: pty %s, tcp %s, slaves %s" % (args.pty, args.tcp, args.slaves), flush=True)
    for thread in threads:
        thread.start()
    for thread in threads:
        thread.join()


if __name__ == "__main__":
    main()
