#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build OFV.sln -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
mkdir -p out
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner" tests/bin/Debug/OFV.Tests.dll -noshadow -parallel none "$@" | tee out/tests.log
rc=${PIPESTATUS[0]}
line=$(grep -aE "Total: [0-9]+" out/tests.log | tail -n 1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$line" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
