#!/usr/bin/env bash
# Installs what is missing, builds Mobadi with its tests and runs them under mono, on an Xvfb
# screen of the phone's size and with a registry of their own (HOME is a new folder).
set -e
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v Xvfb >/dev/null || need="$need xvfb xauth"
command -v xrdb >/dev/null || need="$need x11-xserver-utils"
if [ -n "$need" ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
dotnet build tests/Mobadi.Tests -nologo -v quiet
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

export DISPLAY=:98
Xvfb "$DISPLAY" -screen 0 480x640x24 -noreset >/dev/null 2>&1 &
xvfb=$!
export HOME=$(mktemp -d)
trap 'kill $xvfb; rm -rf "$HOME"' EXIT
sleep 1
echo "Xft.dpi: 192" | xrdb -nocpp -merge

set +e
mono "$runner" tests/Mobadi.Tests/bin/Debug/net48/Mobadi.Tests.dll -parallel none -noappdomain | tee "$HOME/xunit.log"
rc=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$HOME/xunit.log" |
  while read -r total errors failed skipped; do
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
  done
exit $rc
