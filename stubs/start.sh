#!/usr/bin/env bash
# Starts the installer with what it needs from stubs/: builds it, serves the stand-in download
# server's folder (the documents in stubs/www and an install package zipped from stubs/package with
# the stand-in installed program) on 127.0.0.1:18731, the address in stubs/App.config, with Python's
# http.server, and runs the program under Mono on $DISPLAY, or on a new Xvfb when there is none.
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
command -v mono >/dev/null && command -v xvfb-run >/dev/null && command -v xauth >/dev/null && command -v gcc >/dev/null \
  && command -v python3 >/dev/null || { apt-get update && apt-get install -y mono-devel xvfb xauth gcc python3; }
dotnet build "$root/src/Setup.csproj" -nologo -v q
serve=$(mktemp -d) package=$(mktemp -d)
cp "$root"/stubs/www/* "$serve"/
cp -r "$root"/stubs/package/. "$package"/
mcs -nologo -r:System.Windows.Forms.dll -out:"$package/w" "$root/stubs/installed/InstalledProgram.cs"
(cd "$package" && python3 -m zipfile -c "$serve/setup.zip" *)
python3 -m http.server 18731 --bind 127.0.0.1 --directory "$serve" >/dev/null 2>&1 &
server=$!
trap 'kill $server; rm -rf "$serve" "$package"' EXIT
cd "$root/src/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then mono Setup.exe; else xvfb-run -a mono Setup.exe; fi
