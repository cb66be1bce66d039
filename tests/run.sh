#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb, as the program runs:
# MONO_IOMAP=all, the modem-line preload library, a home folder of their own (registry, My settings).
set -eo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/Set1660.Tests/Set1660.Tests.csproj" -v q -nologo
out=$root/tests/Set1660.Tests/bin/Debug/net48
export HOME=$(mktemp -d) MONO_IOMAP=all
trap 'rm -rf "$HOME"' EXIT
mkdir -p "$HOME/Desktop"
cd "$out"
set +e
LD_PRELOAD=$out/libmodemlines.so xvfb-run -a mono xunit.console.exe Set1660.Tests.dll -parallel none -noshadow "$@" | tee "$HOME/result.txt"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$HOME/result.txt" |
    while read -r t e f s; do echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; done
exit "$rc"
