#!/usr/bin/env bash
# Builds the program, brings up the printer, the database (loaded from the seed when new) and the
# SQL Server stand-in, then starts mrmf.exe under Mono (on Xvfb :99 when there is no display).
set -e
source "$(dirname "$0")/env.sh"
cd "$ROOT"
dotnet build -nologo -v q mrmf/mrmf.csproj
up_printer
up_db
up_display
exec mono mrmf/bin/Debug/net48/mrmf.exe
