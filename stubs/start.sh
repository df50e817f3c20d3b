#!/bin/sh
# Starts the stand-ins, runs Charger Studio against them and stops them when it ends:
# stubs/bench.py for the charger, the multimeter and the AVR programmer (its options may follow,
# e.g. --process "CHG LiPo"), and stubs/web/ served on 127.0.0.1:80 for the maker's update
# server, with a hosts entry for its name. Build first with `dotnet build`.
here=$(cd "$(dirname "$0")/.." && pwd)
out=$here/bin/Debug/net48
grep -q 'www.dorbetor.example' /etc/hosts || echo '127.0.0.1 www.dorbetor.example' >> /etc/hosts
python3 "$here/stubs/bench.py" "$@" & bench=$!
python3 -m http.server 80 --bind 127.0.0.1 --directory "$here/stubs/web" >/dev/null 2>&1 & web=$!
sleep 1
cd "$out" && LANG=sk_SK.UTF-8 LD_PRELOAD="$out/libptyshim.so" mono ChargerStudio.exe
kill $bench $web
