#!/usr/bin/env bash
# Builds LorviTec, its parts and the tests, then runs the tests under Mono (and Xvfb, for the forms).
# The last line printed is "N passed, N failed"; the exit code is non-zero on a failure.
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/LorviTec.Tests/LorviTec.Tests.csproj -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
out=tests/LorviTec.Tests/bin/Release/net48
# The runner sits beside the tests, so that Application.StartupPath is the folder that holds LorviTec.exe.
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* "$out"/
log=$(mktemp)
set +e
timeout 2400 xvfb-run -a -s "-screen 0 1600x1200x24" mono "$out/xunit.console.exe" "$out/LorviTec.Tests.dll" -parallel none -noshadow -appdomains denied "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
rm -f "$log"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$((failed + errors))" -eq 0 ]
