#!/bin/sh
# Builds and runs the tests under Xvfb, with the pty shim for the stand-ins' serial ports and the
# hosts entry that points the update server's name at this machine (see README).
cd "$(dirname "$0")/.." || exit 1
grep -q 'www.dorbetor.example' /etc/hosts || echo '127.0.0.1 www.dorbetor.example' >> /etc/hosts
dotnet build tests && \
LANG=sk_SK.UTF-8 LD_PRELOAD="$PWD/tests/bin/Debug/net48/libptyshim.so" xvfb-run -a dotnet test tests --no-build "$@"
