#!/usr/bin/env bash
# Builds the program and its tests, starts the compressor stand-in from stubs/, then
#   ./run.sh test    runs every test against it (under Xvfb)
#   ./run.sh start   opens the program window (under Xvfb when there is no display)
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
pty=${COMPRESSOR_PTY:-/tmp/ttyCompressor}
tcp=${COMPRESSOR_TCP:-15020}

dotnet build "$root/tests/Tests.csproj" -nologo -v quiet
gcc -shared -fPIC -o "$root/bin/ptyserial.so" "$root/stubs/ptyserial.c" -ldl
rm -f "$pty"
python3 "$root/stubs/compressor.py" --pty "$pty" --tcp "$tcp" --slaves 1,2 &
stand_in=$!
trap 'kill $stand_in' EXIT
for _ in $(seq 50); do [ -e "$pty" ] && break; sleep 0.1; done
export COMPRESSOR_PTY=$pty COMPRESSOR_TCP=$tcp
display=(xvfb-run -a)
[ -n "${DISPLAY:-}" ] && [ "${1:-}" = start ] && display=()

case "${1:-}" in
  test)
    console=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
    cd "$(mktemp -d)"
    status=0
    "${display[@]}" env LD_PRELOAD="$root/bin/ptyserial.so" timeout 600 mono "$console" "$root/tests/bin/Debug/net48/Tests.dll" | tee output.txt || status=$?
    if [[ $(cat output.txt) =~ Total:\ ([0-9]+),\ Errors:\ ([0-9]+),\ Failed:\ ([0-9]+),\ Skipped:\ ([0-9]+) ]]; then
      n=("${BASH_REMATCH[@]}")
      echo "Tests: $((n[1] - n[2] - n[3] - n[4])) passed, $((n[2] + n[3])) failed, ${n[4]} skipped"
    fi
    exit $status ;;
  start)
    echo "Compressor stand-in (slave addresses 1 and 2): type $pty as the port."
    "${display[@]}" env LD_PRELOAD="$root/bin/ptyserial.so" mono "$root/bin/Debug/net48/CompressorTool.exe" ;;
  *)
    echo "usage: $0 test|start" >&2
    exit 2 ;;
esac
