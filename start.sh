#!/usr/bin/env bash
# Starts the whole service on http://127.0.0.1:$PORT/DBService.asmx (PORT defaults to 8080,
# FASTCGI_PORT to 9000): installs what is missing, builds, starts the MariaDB stand-in when it is not
# up, then Debian's mono-fastcgi-server4 with the app folder behind nginx. It stays up until stopped
# (Ctrl-C) and then ends what it started.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
app=$PWD/Hospital.WebService
run=$PWD/.run
bash deps.sh
dotnet build "$app/Hospital.WebService.csproj"
mkdir -p "$run"
pids=()
stop_db=false
cleanup() {
  if [ ${#pids[@]} -gt 0 ]; then kill "${pids[@]}" 2>/dev/null || true; wait || true; fi
  if $stop_db; then bash stubs/mariadb.sh stop; fi
}
trap cleanup EXIT
trap 'exit 0' INT TERM
bash stubs/mariadb.sh running || stop_db=true
bash stubs/mariadb.sh
(cd "$app" && exec fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:"$FASTCGI_PORT") &
pids+=($!)
sed -e "s|@RUN@|$run|g" -e "s|@APP@|$app|g" -e "s|@PORT@|$PORT|g" -e "s|@FASTCGI_PORT@|$FASTCGI_PORT|g" \
  "$app/nginx.conf" > "$run/nginx.conf"
nginx -c "$run/nginx.conf" &
pids+=($!)
echo "Service: http://127.0.0.1:$PORT/DBService.asmx (WSDL: ?wsdl); Ctrl-C stops it."
wait -n
