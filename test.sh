#!/usr/bin/env bash
# Builds every project into out/ and runs all tests under mono, inside a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TradingSuite.slnx -nologo -v q -clp:NoSummary
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a mono "$runner" out/tests/*.Tests.dll -noshadow
