#!/usr/bin/env bash
# Builds the user32 stand-in and the helper, then runs the helper against a temporary desktop file.
cd "$(dirname "$0")/.." || exit 1
gcc -shared -fPIC -o stubs/user32.dll.so stubs/user32.c && dotnet build --nologo -v q -o bin/test || exit 1
export LD_LIBRARY_PATH=$PWD/stubs HUDDLE_DESKTOP=$(mktemp)
pass=0 fail=0
# check DESKTOP-BEFORE EXIT DESKTOP-AFTER ARGUMENTS...
check() {
    echo "$1" >"$HUDDLE_DESKTOP"
    bin/test/HuddleCursor "${@:4}"; code=$?
    if [ "$code" = "$2" ] && [ "$(cat "$HUDDLE_DESKTOP")" = "$3" ]; then pass=$((pass + 1))
    else fail=$((fail + 1)); echo "FAIL: $* gave $code, desktop $(cat "$HUDDLE_DESKTOP")"; fi
}
check "42 101 198" 0 "42 500 600" 42 100 200 500 600
check "7 100 200" 2 "7 100 200" 42 100 200 500 600
check "42 103 200" 2 "42 103 200" 42 100 200 500 600
check "42 100 200" 1 "42 100 200" 42 100 200 500
check "42 100 200" 1 "42 100 200" 42 "" 200 500 600
check "42 2147483647 200" 2 "42 2147483647 200" 42 -2147483648 200 500 600
rm -f "$HUDDLE_DESKTOP"
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
