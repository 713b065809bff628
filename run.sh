#!/usr/bin/env bash
# Builds eProj and serves it on http://127.0.0.1:$PORT/ (default 8080): fastcgi-mono-server4 behind nginx.
# Ctrl-C stops both. APP_DIR serves another copy of the site (test.sh gives it a fresh one).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=$((PORT + 1000))
APP_DIR=${APP_DIR:-$PWD/src/Project/eProj}
dotnet build src/Project/eProj/eProj.csproj -nologo -v q
mkdir -p "$APP_DIR/Images"
[ -f "$APP_DIR/App_Data/Database1.db" ] || sqlite3 "$APP_DIR/App_Data/Database1.db" < "$APP_DIR/App_Data/Database1.sql"
RUN_DIR=$(mktemp -d)
mkdir "$RUN_DIR/tmp"
sed -e "s|@PORT@|$PORT|; s|@FCGI_PORT@|$FCGI_PORT|; s|@APP_DIR@|$APP_DIR|" nginx.conf > "$RUN_DIR/nginx.conf"
trap exit INT TERM
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN_DIR"' EXIT
fastcgi-mono-server4 /applications=/:"$APP_DIR" /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -p "$RUN_DIR" -c "$RUN_DIR/nginx.conf" -g 'daemon off;' &
echo "eProj: http://127.0.0.1:$PORT/"
wait
