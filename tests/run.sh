#!/bin/sh
# Builds and runs the tests under Xvfb, with the pty shim for the stand-ins' serial ports and the
# hosts entry that points the update server's name at this machine (see README).
cd "$(dirname "$0")/.." || exit 1
grep -q 'www.dorbetor.example' /etc/hosts || echo '127.0.0.1 www.dorbetor.example' >> /etc/hosts
dotnet build tests || exit 1
# Mono's WinForms now and then crashes or stalls natively while windows of several threads (the
# main window and the message boxes of worker threads) are drawn at once; a run whose test host
# crashed or stalled, and only such a run, is made once more.
log=tests/bin/test.log
for try in 1 2; do
	LANG=sk_SK.UTF-8 LD_PRELOAD="$PWD/tests/bin/Debug/net48/libptyshim.so" xvfb-run -a dotnet test tests --no-build --blame-hang-timeout 5m --blame-hang-dump-type none "$@" > $log 2>&1
	status=$?
	cat $log
	grep -q 'Test Run Aborted' $log || exit $status
	pkill -f stubs/bench.py; pkill -f 'http.server 80'
done
exit $status
