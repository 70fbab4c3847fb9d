#!/bin/sh
# Builds the site and starts it with what it needs on this machine, or runs the tests.
#   host/run.sh start   SMTP server, SQL Server stand-in, fastcgi-mono-server4 and nginx: http://127.0.0.1:8080/
#   host/run.sh stop    stops what start started (by process id)
#   host/run.sh test    builds, starts everything on a new database under run/test, runs the tests, stops
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DATA=$ROOT/run

build() {
    dotnet build "$ROOT/src" -nologo -v q
    dotnet build "$ROOT/stubs/SqlServer" -nologo -v q -o "$ROOT/run/sqlserver"
}

start() {
    mkdir -p "$ROOT/run/tmp" "$DATA"
    /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$DATA/mail" > "$DATA/smtp.log" 2>&1 &
    echo $! > "$ROOT/run/smtp.pid"
    dotnet "$ROOT/run/sqlserver/SqlServer.dll" "$DATA/BVLDB.sqlite" "$ROOT/src/App_Data/schema.sql" > "$DATA/sqlserver.log" 2>&1 &
    echo $! > "$ROOT/run/sqlserver.pid"
    fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$DATA/mono.log" 2>&1 &
    echo $! > "$ROOT/run/mono.pid"
    nginx -p "$ROOT" -c host/nginx.conf > "$DATA/nginx.log" 2>&1 &
    echo $! > "$ROOT/run/nginx.pid"
    for i in $(seq 120); do
        curl -sf -o /dev/null http://127.0.0.1:8080/ && break
        sleep 1
    done
    echo "site: http://127.0.0.1:8080/ (mails in $DATA/mail/new, database $DATA/BVLDB.sqlite)"
}

stop() {
    for p in nginx mono sqlserver smtp; do
        if [ -f "$ROOT/run/$p.pid" ]; then
            kill "$(cat "$ROOT/run/$p.pid")" 2>/dev/null || true
            rm -f "$ROOT/run/$p.pid"
        fi
    done
}

case "$1" in
    start) build; stop; start ;;
    stop) stop ;;
    test)
        build
        stop
        rm -rf "$ROOT/run/test"
        DATA=$ROOT/run/test
        start
        status=0
        MAIL_DIR=$DATA/mail/new dotnet test "$ROOT/tests" -nologo || status=$?
        stop
        exit $status ;;
    *) echo "usage: $0 start|stop|test"; exit 2 ;;
esac
