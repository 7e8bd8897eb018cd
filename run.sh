#!/usr/bin/env bash
# Builds Mobadi when needed and starts it with mono; without a display, on a 480x640 Xvfb
# screen at 192 dpi, like the phone. The battery is the stand-in stubs/battery.txt, unless
# MOBADI_BATTERY names another file.
set -e
cd "$(dirname "$0")"
exe=src/std/bin/Debug/net48/Mobadi.exe
if [ ! -f "$exe" ] || [ -n "$(find src stubs -newer "$exe" -type f -not -path '*/bin/*' -not -path '*/obj/*' | head -n 1)" ]; then
  dotnet build src/std/Mobadi.csproj -nologo -v quiet
fi
export MOBADI_BATTERY="${MOBADI_BATTERY:-$PWD/stubs/battery.txt}"
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  Xvfb "$DISPLAY" -screen 0 480x640x24 -noreset >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb' EXIT
  sleep 1
fi
echo "Xft.dpi: 192" | xrdb -nocpp -merge
mono "$exe"
