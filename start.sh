#!/usr/bin/env bash
# Builds and starts the program; first starts the SQL Server stand-in on the port App.config names
# (14330) when nothing listens there, with its data in ~/.dentist-sqldata.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src -nologo -v q
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
    dotnet build stubs/SqlServer -nologo -v q
    mkdir -p ~/.dentist-sqldata
    nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 ~/.dentist-sqldata > ~/.dentist-sqldata/server.log 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
cd src/bin/Debug/net48
# Runs through a copy of Mono named after the program, so that Program.Main's one-copy check,
# which looks for processes of the program's name, sees a copy that already runs.
mono=$(readlink -f "$(command -v mono)")
[ -x DentistApplication ] || ln -f "$mono" DentistApplication 2>/dev/null || cp "$mono" DentistApplication
exec ./DentistApplication DentistApplication.exe
