#!/bin/sh
# Builds and runs the tests under Xvfb, with the pty shim for the stand-ins' serial ports.
cd "$(dirname "$0")/.." && dotnet build tests && \
LANG=sk_SK.UTF-8 LD_PRELOAD="$PWD/tests/bin/Debug/net48/libptyshim.so" xvfb-run -a dotnet test tests --no-build "$@"
