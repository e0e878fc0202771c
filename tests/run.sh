#!/bin/bash
# Builds the solution and runs the xunit tests under Mono, in a virtual X display (WinForms needs one).
set -e
cd "$(dirname "$0")/.."
dotnet build SybeNix.sln -c Debug -nologo -v quiet
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/SybeNix.Tests/bin/Debug/net48/SybeNix.Tests.dll -parallel none -noshadow "$@"
