#!/bin/bash
# Builds the solution and runs the xunit tests under Mono, in a virtual X display (WinForms needs one).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build SybeNix.sln -c Debug -nologo -v quiet
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
out="$(mktemp)"
xvfb-run -a mono "$runner" tests/SybeNix.Tests/bin/Debug/net48/SybeNix.Tests.dll -parallel none -noshadow "$@" | tee "$out"
# The summary as a plain closing line: "tests: N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | {
  read -r total errors failed skipped
  echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
}
rm -f "$out"
