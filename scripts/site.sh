#!/bin/bash
# Runs the site with everything it needs, as root, from a clean checkout:
#   scripts/site.sh test    builds, starts the services, runs `dotnet test`, stops the services
#   scripts/site.sh start   builds, starts the services, keeps the site up on http://127.0.0.1:8080
# Services: PostgreSQL (fresh database from src/App_Data/CloudForensics.sql) on 127.0.0.1:5433,
# the mail stand-ins of stubs/mail (SMTP 127.0.0.1:2525, POP3 127.0.0.1:1110),
# fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on 127.0.0.1:8080.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${CFT_RUN:-/tmp/cloudforensics}
PGBIN=/usr/lib/postgresql/15/bin
export MONO_IOMAP=all

stop() {
    set +e
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
    [ -f "$RUN/pids" ] && kill $(cat "$RUN/pids") 2>/dev/null
    [ -f "$RUN/dovecot/master.pid" ] && kill "$(cat "$RUN/dovecot/master.pid")" 2>/dev/null
    [ -d "$RUN/pg" ] && runuser -u postgres -- $PGBIN/pg_ctl -D "$RUN/pg" -m fast stop >/dev/null 2>&1
}

start_services() {
    stop; set -e; rm -rf "$RUN"; mkdir -p "$RUN/pg" "$RUN/mail/Maildir/"{tmp,new,cur} "$ROOT/src/Uploads"
    chown postgres "$RUN/pg"; chown -R mail:mail "$RUN/mail"

    runuser -u postgres -- $PGBIN/initdb -D "$RUN/pg" -A trust -U postgres >/dev/null
    runuser -u postgres -- $PGBIN/pg_ctl -D "$RUN/pg" -l "$RUN/pg/log" -w \
        -o "-p 5433 -k $RUN/pg -c listen_addresses=127.0.0.1" start >/dev/null
    psql -h 127.0.0.1 -p 5433 -U postgres -q -c "CREATE DATABASE cloudforensics"
    psql -h 127.0.0.1 -p 5433 -U postgres -d cloudforensics -q -v ON_ERROR_STOP=1 -f "$ROOT/src/App_Data/CloudForensics.sql"

    sed "s#@RUN@#$RUN#g" "$ROOT/stubs/mail/dovecot.conf" > "$RUN/dovecot.conf"
    dovecot -c "$RUN/dovecot.conf"
    runuser -u mail -- /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$RUN/mail/Maildir" &
    echo $! >> "$RUN/pids"

    fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
    echo $! >> "$RUN/pids"
    cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf" -p "$RUN"
    for i in $(seq 1 120); do
        curl -sf -o /dev/null http://127.0.0.1:8080/Login && return 0
        sleep 1
    done
    echo "the site did not answer on http://127.0.0.1:8080/Login" >&2; return 1
}

case "$1" in test|start) ;; *) echo "usage: scripts/site.sh test|start" >&2; exit 2 ;; esac
cd "$ROOT"
dotnet build src/CloudForensics.csproj -nologo -v q
trap stop EXIT
start_services
case "$1" in
    test) dotnet test tests/CloudForensics.Tests -nologo ;;
    start) echo "Cloud Forensics is up on http://127.0.0.1:8080 (Ctrl+C stops it)"; while sleep 3600; do :; done ;;
esac
