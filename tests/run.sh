#!/usr/bin/env bash
# Builds the solution and runs all tests under Mono in a virtual X display, with the instrument
# stand-in's serial shim preloaded; ends with the line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all

dotnet build Rebounder.sln -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
mkdir -p /tmp/rebounder-instrument
gcc -shared -fPIC -O2 -o /tmp/rebounder-instrument/ptyserial.so stubs/instrument/ptyserial.c -ldl || exit 1

runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net48/xunit.console.exe | tail -n 1)
xml=/tmp/rebounder-tests.xml
rm -f "$xml"
timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD=/tmp/rebounder-instrument/ptyserial.so \
    mono "$runner" tests/Rebounder.Tests/bin/Debug/net48/Rebounder.Tests.dll -parallel none -noshadow -xml "$xml"
python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    tests = ET.parse(sys.argv[1]).getroot().iter("test")
    results = [t.get("result") for t in tests]
except Exception:
    results = []
passed = results.count("Pass")
failed = len(results) - passed - results.count("Skip") or (0 if results else 1)
print("%d passed, %d failed" % (passed, failed))
sys.exit(1 if failed else 0)
PY
