#!/usr/bin/env bash
# Starts the BMS stand-in on /dev/ttyUSB90 and then the program, which lists that port.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build dalrimex.sln
export MONO_IOMAP=all
mono stubs/BmsStandIn/bin/Debug/net48/BmsStandIn.exe /dev/ttyUSB90 &
board=$!
trap 'kill $board 2>/dev/null' EXIT
while [ ! -e /dev/ttyUSB90 ]; do sleep 0.2; done
cd bin/Debug/net48
LD_PRELOAD="$OLDPWD/stubs/BmsStandIn/bin/Debug/net48/serialshim.so" mono dalrimex.exe
