#!/bin/sh
# Stands in for switching the rebound-hammer instrument off: stops the simulator and the socat
# pty pair that start.sh started (by their recorded process ids).
OUT=/tmp/rebounder-instrument
for name in simulator socat; do
    if [ -f "$OUT/$name.pid" ]; then
        kill "$(cat "$OUT/$name.pid")" 2>/dev/null
        rm -f "$OUT/$name.pid"
    fi
done
exit 0
