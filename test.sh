#!/usr/bin/env bash
# Builds the program, the BMS stand-in and the tests, then runs the tests under Xvfb with Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build dalrimex.sln
export MONO_IOMAP=all
export LD_PRELOAD="$PWD/stubs/BmsStandIn/bin/Debug/net48/serialshim.so"
xvfb-run -a dotnet test tests/dalrimex.Tests/dalrimex.Tests.csproj --no-build "$@"
