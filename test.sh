#!/usr/bin/env bash
# Builds everything and runs all tests: starts the SQL Server stand-in on a free port with a fresh
# data folder, points the tests' connection strings at it, runs the tests under Xvfb, stops it.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build stubs/SqlServer -nologo -v q
dotnet build tests/DentistApplication.Tests -nologo -v q
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
data=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$port" "$data" > "$data/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$data"' EXIT
sed -i "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$port/" tests/DentistApplication.Tests/bin/Debug/net48/DentistApplication.Tests.dll.config
for i in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
xvfb-run -a -s "-screen 0 1366x768x24" dotnet test tests/DentistApplication.Tests --no-build "$@"
