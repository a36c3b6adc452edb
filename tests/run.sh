#!/usr/bin/env bash
# Runs the tests the way the program runs here: under Mono, in Xvfb, with MONO_IOMAP=all.
set -uo pipefail
cd "$(dirname "$0")/.."
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/JustSyncArmA.Tests/bin/Debug/net48/JustSyncArmA.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$out"
status=${PIPESTATUS[0]}
summary=$(grep -E '^\s*=== TEST EXECUTION SUMMARY' -A3 "$out" | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' | tail -1)
if [ -n "$summary" ]; then
    total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
    errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
rm -f "$out"
exit $status
