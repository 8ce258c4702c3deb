#!/usr/bin/env bash
# Builds the site, creates its SQLite databases from App_Data/*.sql when they are missing, and
# serves it on 127.0.0.1 through fastcgi-mono-server4 behind nginx, with the local servers that
# Web.config points at: the SMTP receiver (its log is App_Data/mail.log) and the video feed
# stand-in stubs/YouTubeFeed. Ctrl-C stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
root=$(pwd)/src
run=$(pwd)/obj/run
mkdir -p "$run"

dotnet build MvcMembership.csproj
dotnet build ../stubs/YouTubeFeed/YouTubeFeed.csproj

for db in DB_S_LOCDVD.sdf:DB_S_LOCDVD.sql aspnetdb.sqlite:aspnetdb.sql; do
    file=$root/App_Data/${db%%:*}
    [ -f "$file" ] || python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2]).read())' \
        "$file" "$root/App_Data/${db##*:}"
done

trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap 'exit 130' INT TERM
python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2526 >> "$root/App_Data/mail.log" 2>/dev/null &
mono ../stubs/YouTubeFeed/bin/Debug/net48/YouTubeFeed.exe 127.0.0.1:8081 &
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
sed -e "s#@RUN@#$run#g" -e "s#@ROOT@#$root#g" -e "s#@PORT@#$PORT#g" -e "s#@FASTCGI_PORT@#$FASTCGI_PORT#g" \
    nginx.conf > "$run/nginx.conf"
nginx -c "$run/nginx.conf" &
echo "Locadora: http://127.0.0.1:$PORT/"
wait
