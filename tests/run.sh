#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono, Xvfb and openbox, each test in a process
# of its own (the program keeps its session, windows and timers in statics), with the registry,
# home and device folders of each test kept in a temporary folder. Ends with the summed xunit
# summary line.
# No test AppDomain: the program's background uploader may still hold a message box on a pool
# thread when a test ends, and unloading a domain waits for that thread forever.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build AppForestry.sln -c Release -nologo -v q || exit 1
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net48*' | head -1)
tmp=$(mktemp -d)
export MONO_IOMAP=all
export LANG=uk_UA.UTF-8
# Without a sound card the tap sounds go to the stand-in null device (each play kept a thread busy).
grep -qs '^ *[0-9]' /proc/asound/cards || export ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$PWD/stubs/alsa/asound.conf
export FONTCONFIG_FILE=$PWD/stubs/fonts.conf
methods=$(awk '/public class [A-Za-z]+Tests/ { match($0, /class [A-Za-z]+/); cls = substr($0, RSTART + 6, RLENGTH - 6) }
  /\[Fact/ { fact = 1; next }
  fact && /public [a-z ]*[A-Za-z]+ [A-Za-z_0-9]+\(/ { match($0, /[A-Za-z_0-9]+\(/); print "AppForestry.Tests." cls "." substr($0, RSTART, RLENGTH - 1); fact = 0 }' tests/*Tests.cs)
[ $# -gt 0 ] && methods=$(grep -E "$1" <<<"$methods")
total=0 failed=0 skipped=0 rc=0
for m in $methods; do
  export HOME=$tmp/$m; export MONO_REGISTRY_PATH=$HOME/registry PRINT_OUT_DIR=$HOME/print APP_WS_STATE=$HOME/ws
  mkdir -p "$HOME"
  # Under a window manager, as on the device's shell, Mono activates the window in front.
  out=$(xvfb-run -a sh -c 'openbox --startup "touch $HOME/wm" >/dev/null 2>&1 & until [ -e "$HOME/wm" ] || ! kill -0 $!; do sleep 0.1; done; exec "$@"' sh \
    timeout -k 10 300 mono "$runner" tests/bin/Release/Tests.dll -nologo -parallel none -noshadow -appdomains denied -method "$m" 2>&1)
  code=$?
  echo "$out" | grep -vE '^ALSA lib|^===|Tests  Total:|Discover|Starting:|Finished:'
  line=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' <<<"$out" | tail -1)
  if [ -z "$line" ]; then echo "    $m [FAIL] (no result, exit $code)"; total=$((total + 1)) failed=$((failed + 1)) rc=1; continue; fi
  read -r t e f s <<<"$(sed -E 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/' <<<"$line")"
  total=$((total + t)) failed=$((failed + e + f)) skipped=$((skipped + s))
  [ "$code" -eq 0 ] || rc=1
  echo "  $m: $((t - e - f - s)) passed, $((e + f)) failed"
done
echo "   Tests  Total: $total, Errors: 0, Failed: $failed, Skipped: $skipped"
exit $rc
