# Stands in for the rebound-hammer instrument: answers the instrument's serial protocol on the
# simulator's end of a pty pair (made by socat, see start.sh) from its own state.
#
#   python3 simulator.py PORT MODEL SERIAL_NUMBER SOFTWARE_VERSION RECORDS_FILE
#
# RECORDS_FILE holds one part record per line (without its "\n"); part n is record line n;
# blank lines and lines starting with "#" are skipped.
# Curve cells written with Q03 are kept for the life of the process; unwritten cells read as 0.
import os
import sys
import termios
import tty


def main():
    port, model, serial_number, version, records_file = sys.argv[1:6]
    with open(records_file, encoding="ascii") as f:
        records = [line.rstrip("\r\n") for line in f if line.strip() and not line.startswith("#")]
    cells = {}
    column = 0

    def answer(command):
        nonlocal column
        if command == "R":
            return "R%04d%-6.6s%-3.3s%-8.8s0" % (len(records), model, version, serial_number)
        if command.startswith("P") and command[1:].isdigit():
            number = int(command[1:])
            if 1 <= number <= len(records):
                return records[number - 1]
            return None
        if len(command) == 15 and command[:3] in ("Q01", "Q02", "Q03", "Q04"):
            code, value, v1, v2 = command[:3], int(command[3:7], 16), command[7:11], command[11:15]
            if code == "Q01":
                column = value
            elif code == "Q03":
                cells[(column, value // 2)] = int(v1, 16)
                cells[(column, value // 2 + 1)] = int(v2, 16)
            elif code == "Q04":
                v1 = "%04X" % cells.get((column, value // 2), 0)
                v2 = "%04X" % cells.get((column, value // 2 + 1), 0)
            return code + command[3:7] + v1 + v2
        return None

    fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd, termios.TCSANOW)
    print("instrument %s %s: %d part record(s) on %s" % (model, serial_number, len(records), port), flush=True)
    pending = b""
    while True:
        pending += os.read(fd, 4096)
        while b"\n" in pending:
            line, pending = pending.split(b"\n", 1)
            command = line.decode("ascii", "replace").strip("\r")
            reply = answer(command)
            if reply is None:
                print("no answer to %r" % command, file=sys.stderr, flush=True)
                continue
            os.write(fd, (reply + "\n").encode("ascii"))


if __name__ == "__main__":
    main()
