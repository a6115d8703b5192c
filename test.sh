#!/usr/bin/env bash
# Builds the whole solution, runs the xunit tests under Mono and prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The tests run under a UTF-8 locale whatever the machine's: Mono takes its default encoding from it
# (ASCII under C, where the programs' Chinese text is lost) and under C reads keys through X's input method.
export LC_ALL=C.UTF-8
dotnet build Enterprise.sln -nologo -v q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# Mono's libgdiplus now and then aborts with "double free or corruption" in GdipDeleteFont, when
# the finalizer thread deletes a font while the UI thread lays out text: a fault in the runtime's
# native library, not in the programs. With no-gdb-backtrace its crash report ends the runner at
# once, with the managed stack, instead of hanging; a run that the runtime aborted so (no result,
# SIGABRT) is run once more from a fresh start.
export MONO_DEBUG=no-gdb-backtrace
result=$(mktemp)
trap 'rm -rf "${runner_dir:-}" "${home_dir:-}" "$result"' EXIT
for attempt in 1 2; do
  rm -rf "${runner_dir:-}" "${home_dir:-}"
  # The runner's folder is the tests' Application.StartupPath, where the programs keep their local
  # files (AppData, item.db, sale.db, settings): each run starts from a fresh copy of it, as a new
  # machine would, and removes it after.
  runner_dir=$(mktemp -d)
  # Mono's registry is the machine's other half: the programs keep their settings in its machine
  # store (MONO_REGISTRY_PATH, else /etc/mono/registry) and its user store (~/.mono/registry), so
  # the runner gets a home and a registry of its own too, removed after; a crashed run leaves nothing
  # to the next.
  home_dir=$(mktemp -d)
  cp -r "$packages/xunit.runner.console/2.9.3/tools/net48/." "$runner_dir"
  runner="$runner_dir/xunit.console.exe"
  status=0
  rm -f "$result"
  HOME="$home_dir" MONO_REGISTRY_PATH="$home_dir/registry" xvfb-run -a mono "$runner" tests/bin/Debug/net48/Enterprise.Tests.dll -noappdomain -xml "$result" &
  runner_pid=$!
  # The runner writes its XML when every test has run; threads that the code under test leaves
  # behind (reconnect loops, heartbeats) may keep Mono from exiting after that, so it gets a
  # short grace period and is then stopped.
  # The whole suite takes about an hour under Mono on two cores; a run that has not ended in two
  # hours hangs: Mono prints every thread's stack (SIGQUIT), then the runner is stopped and the run
  # fails.
  for _ in $(seq 1 7200); do kill -0 "$runner_pid" 2>/dev/null && [ ! -s "$result" ] || break; sleep 1; done
  if [ ! -s "$result" ] && kill -0 "$runner_pid" 2>/dev/null; then
    pkill -QUIT -f "^mono $runner " 2>/dev/null || true
    sleep 5
  fi
  for _ in $(seq 1 20); do kill -0 "$runner_pid" 2>/dev/null || break; sleep 1; done
  if kill -0 "$runner_pid" 2>/dev/null; then
    pkill -P "$runner_pid" 2>/dev/null || true
    pkill -f "$runner tests/bin/Debug/net48/Enterprise.Tests.dll" 2>/dev/null || true
    kill "$runner_pid" 2>/dev/null || true
  else
    wait "$runner_pid" || status=$?
  fi
  if [ -s "$result" ] || [ "$status" -ne 134 ] || [ "$attempt" -eq 2 ]; then break; fi
  echo "the runtime aborted (libgdiplus); the tests run once more"
done
python3 - "$result" <<'PY'
import os, sys, xml.etree.ElementTree as ET
if not os.path.exists(sys.argv[1]):
    sys.exit("the runner wrote no result: the run did not end")
root = ET.parse(sys.argv[1]).getroot()
passed = sum(int(a.get("passed", 0)) for a in root.iter("assembly"))
failed = sum(int(a.get("failed", 0)) + int(a.get("errors", 0)) for a in root.iter("assembly"))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or passed == 0 else 0)
PY
exit $status
