#!/bin/sh
# Builds the pty stand-in library, then builds and runs every test under an X display.
# Ends with the line "N passed, N failed".
cd "$(dirname "$0")" || exit 1
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/ptyserial.so stubs/ptyserial.c -ldl || exit 1
log=$(mktemp)
LD_PRELOAD="$PWD/stubs/bin/ptyserial.so" xvfb-run -a dotnet test EmbeddedHardware.sln 2>&1 | tee "$log"
passed=$(sed -n 's/.*Passed: *\([0-9]*\),.*/\1/p' "$log" | tail -1)
failed=$(sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p' "$log" | tail -1)
rm -f "$log"
echo "${passed:-0} passed, ${failed:-0} failed"
[ -n "$passed" ] && [ "${failed:-0}" = 0 ]
