#!/usr/bin/env bash
# Installs what is missing (Debian's mono-devel, xvfb, xauth and gcc), builds the program and its
# tests, and runs all tests with xunit's console runner under Mono on a new Xvfb display.
set -eu
cd "$(dirname "$0")/.."
command -v mono >/dev/null && command -v xvfb-run >/dev/null && command -v xauth >/dev/null && command -v gcc >/dev/null \
  || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth gcc; }
dotnet build tests/Setup.Tests/Setup.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
xvfb-run -a mono "$runner" tests/Setup.Tests/bin/Debug/net48/Setup.Tests.exe -noshadow | tee /tmp/setup-tests.log
rc=${PIPESTATUS[0]}
# The closing line in the plain form: N passed, N failed, N skipped.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/setup-tests.log | tail -n 1 \
  | awk '{ print "tests: " $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
exit "$rc"
