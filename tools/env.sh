# Sourced by test.sh and start.sh: brings up what the program needs on this machine.
# - the PDF printer: CUPS with cups-pdf, a printer named PDF (jobs land as PDF files in ~/PDF);
# - a private PostgreSQL cluster in .data/ (port $PGPORT, default 54329) with the schema and seed of mrmf/db;
#   UNION sorts rather than hashes, as SQL Server does, so 全部优惠 (序号 0) leads the discount list;
# - the SQL Server stand-in (stubs/SqlServer, port 14330) that hands the program's SQL to it.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
PGBIN=/usr/lib/postgresql/15/bin
PGPORT=${PGPORT:-54329}     # the ports may be set apart for a second checkout on the same machine
SQLPORT=${SQLPORT:-14330}
export MONO_IOMAP=all

up_printer() {
  pgrep -x cupsd >/dev/null || cupsd
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpadmin -d PDF
}

up_db() { # up_db [reset]
  DATA=$ROOT/.data
  mkdir -p "$DATA"
  chown postgres "$DATA"
  if ! runuser -u postgres -- test -w "$DATA"; then DATA=/tmp/mrmf-data; mkdir -p $DATA; chown postgres $DATA; fi
  [ -d "$DATA/pg" ] || runuser -u postgres -- $PGBIN/initdb -D "$DATA/pg" -E UTF8 --no-locale -A trust -U postgres >/dev/null
  if ! runuser -u postgres -- $PGBIN/pg_ctl -D "$DATA/pg" status >/dev/null; then
    runuser -u postgres -- $PGBIN/pg_ctl -D "$DATA/pg" -l "$DATA/pg.log" -w start \
      -o "-p $PGPORT -k $DATA -c listen_addresses=127.0.0.1 -c DateStyle=ISO,MDY -c enable_hashagg=off" >/dev/null
  fi
  PSQL="psql -h 127.0.0.1 -p $PGPORT -U postgres -q -v ON_ERROR_STOP=1"
  if [ "$1" = reset ]; then $PSQL -d postgres -c "drop database if exists mrmf with (force)"; fi
  if ! $PSQL -d postgres -tAc "select 1 from pg_database where datname='mrmf'" | grep -q 1; then
    $PSQL -d postgres -c "create database mrmf"
    $PSQL -d mrmf -f "$ROOT/mrmf/db/schema.sql" -f "$ROOT/mrmf/db/seed.sql"
  fi
  if ! (echo >/dev/tcp/127.0.0.1/$SQLPORT) 2>/dev/null; then
    dotnet build -v q -nologo "$ROOT/stubs/SqlServer" >/dev/null
    SQLSTUB_PORT=$SQLPORT SQLSTUB_PG="Host=127.0.0.1;Port=$PGPORT;Database=mrmf;Username=postgres;Pooling=false" nohup dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" >"$DATA/sqlserver.log" 2>&1 &
    for i in $(seq 100); do (echo >/dev/tcp/127.0.0.1/$SQLPORT) 2>/dev/null && break; sleep 0.2; done
  fi
}

up_display() {
  if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || (Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
    sleep 1
  fi
}
