#!/usr/bin/env bash
# Builds everything, brings up the printer, a fresh database from the seed and the SQL Server
# stand-in, runs all tests under Mono (on Xvfb when there is no display) and ends with
# "N passed, N failed".
set -e
source "$(dirname "$0")/env.sh"
cd "$ROOT"
dotnet build -nologo -v q mrmf.slnx
up_printer
up_db reset
up_display
OUT=tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* "$OUT/"
rm -f "$OUT/results.xml"
# The results file decides: Mono may still fail while finalizing WinForms objects at exit.
timeout 1800 mono "$OUT/xunit.console.exe" "$OUT/tests.dll" -noshadow -noappdomain -parallel none -xml "$OUT/results.xml" "$@" || true
python3 - "$OUT/results.xml" <<'PY'
import sys, xml.etree.ElementTree as E
a = E.parse(sys.argv[1]).getroot().find('assembly')
total, failed = int(a.get('total')), int(a.get('failed')) + int(a.get('errors', 0))
print('%d passed, %d failed' % (total - failed - int(a.get('skipped')), failed))
sys.exit(1 if failed or not total else 0)
PY
