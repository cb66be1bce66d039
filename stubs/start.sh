#!/usr/bin/env bash
# Starts the program with its stand-ins: the device stand-in on a pseudo-terminal (/dev/ttyUSB9, via
# socat), the update-server stand-in (reached through http_proxy) and the modem-line preload library.
# Usage: bash stubs/start.sh [model [version [USB|UART]] [-c]]   (default: TK-1660AV 1.72)
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/src/bin/Debug/net48
dotnet build "$root/src/Set1660.csproj" -v q -nologo
socat pty,raw,echo=0,link=/dev/ttyUSB9 EXEC:"$out/tkdevice ${*:-TK-1660AV 1.72}" &
dev=$!
python3 "$root/stubs/updateserver/server.py" 8089 &
srv=$!
trap 'kill $dev $srv 2>/dev/null' EXIT
mkdir -p "$HOME/Desktop"
run=()
[ -n "$DISPLAY" ] || run=(xvfb-run -a)
MONO_IOMAP=all http_proxy=http://127.0.0.1:8089 LD_PRELOAD=$out/libmodemlines.so "${run[@]}" mono "$out/Set1660.exe"
