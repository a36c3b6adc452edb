#!/usr/bin/env bash
# Runs the tests the way the program runs here: under Mono, in Xvfb, with MONO_IOMAP=all.
set -uo pipefail
cd "$(dirname "$0")/.."
# The runner runs from the tests' folder, beside JustSyncArmA.exe, and without app domains of its own, so that
# the program's entry assembly lies in the program's folder as when it runs (its *.lng files are looked for there).
bin=${JSA_TEST_BIN:-tests/JustSyncArmA.Tests/bin/Debug/net48}
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* "$bin/"
out=$(mktemp)
# a temp folder of this run (Mono reads TMPDIR once, at start): the program's TempPath\JustSyncArmA lies in it
export TMPDIR=$(mktemp -d)
(MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1000x24" mono "$bin/xunit.console.exe" "$bin/JustSyncArmA.Tests.dll" -noshadow -appdomains denied -parallel none "$@" 2>&1 | tee "$out"; exit ${PIPESTATUS[0]}) &
run=$!
# A worker thread of the program that a test left running (a foreground thread), or Mono aborting in a finalizer
# (it blocks SIGTERM then), keeps the runner alive after its summary: it is killed 30 s after the summary. Only the
# Mono runner is killed (xvfb-run's command line names it too): xvfb-run then ends its own Xvfb.
after=0
while kill -0 $run 2>/dev/null; do
    if grep -q 'TEST EXECUTION SUMMARY' "$out"; then
        after=$((after + 1))
        [ $after -gt 30 ] && pkill -KILL -f "^mono $bin/xunit.console.exe"
    fi
    sleep 1
done
wait $run
status=$?
summary=$(grep -E '^\s*=== TEST EXECUTION SUMMARY' -A3 "$out" | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' | tail -1)
if [ -n "$summary" ]; then
    total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
    errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
    # the runner's own exit code also counts Mono's finalizers crashing on the test windows after the summary
    [ "$total" -gt 0 ] && [ $((failed + errors)) -eq 0 ] && status=0
fi
rm -f "$out"
exit $status
