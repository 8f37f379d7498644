#!/bin/sh
# Stands in for the rebound-hammer instrument on its serial port: builds the pty LD_PRELOAD
# library, makes the pty pair /tmp/ttyRebounder (the program's end) <-> /tmp/ttyRebounderSim
# (the simulator's end) with socat, starts the simulator in the background and prints the
# LD_PRELOAD path the program must run with.
#
#   stubs/instrument/start.sh MODEL SERIAL_NUMBER RECORDS_FILE [SOFTWARE_VERSION]
#   e.g. stubs/instrument/start.sh HT20D 20240001 stubs/instrument/HT20D.parts
set -e
if [ $# -lt 3 ]; then
    echo "usage: $0 MODEL SERIAL_NUMBER RECORDS_FILE [SOFTWARE_VERSION]" >&2
    exit 2
fi
HERE=$(cd "$(dirname "$0")" && pwd)
OUT=/tmp/rebounder-instrument
RECORDS=$(cd "$(dirname "$3")" && pwd)/$(basename "$3")
mkdir -p "$OUT"
"$HERE/stop.sh"

if [ ! -f "$OUT/ptyserial.so" ] || [ "$HERE/ptyserial.c" -nt "$OUT/ptyserial.so" ]; then
    gcc -shared -fPIC -O2 -o "$OUT/ptyserial.so" "$HERE/ptyserial.c" -ldl
fi

nohup socat pty,raw,echo=0,link=/tmp/ttyRebounder pty,raw,echo=0,link=/tmp/ttyRebounderSim \
    </dev/null >"$OUT/socat.log" 2>&1 &
echo $! >"$OUT/socat.pid"
while [ ! -e /tmp/ttyRebounder ] || [ ! -e /tmp/ttyRebounderSim ]; do sleep 0.1; done

nohup python3 "$HERE/simulator.py" /tmp/ttyRebounderSim "$1" "$2" "${4:-100}" "$RECORDS" \
    </dev/null >"$OUT/simulator.log" 2>&1 &
echo $! >"$OUT/simulator.pid"
while [ ! -s "$OUT/simulator.log" ]; do sleep 0.1; done

echo "$OUT/ptyserial.so"
