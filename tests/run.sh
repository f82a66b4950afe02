#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Mono (with a virtual display for the UI);
# ends with one line "N passed, N failed".
set -eu
cd "$(dirname "$0")/.."
dotnet build IsmsExplorer.slnx -nologo -v quiet
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/IsmsExplorer.Tests/bin/Debug/net48/IsmsExplorer.Tests.dll | tee /tmp/isms-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+' /tmp/isms-tests.log | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
echo "$((total - failed)) passed, $((failed + errors)) failed"
exit $status
