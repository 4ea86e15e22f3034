#!/usr/bin/env bash
# Stand-in for SQL Server (see README): a MariaDB 10.5 server from Debian 11's packages, kept in
# stubs/.mariadb, on 127.0.0.1 at the port that Hospital.WebService/Web.config names, with the
# database, the service's user and the schema of Hospital.DAL/sql/schema.sql.
#   mariadb.sh          fetch, initialise and start it when needed, then create what is missing
#   mariadb.sh running  exit 0 when it answers
#   mariadb.sh stop     shut it down
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
dir=$here/.mariadb
base=$dir/root
sock=$dir/mariadbd.sock
pidfile=$dir/mariadbd.pid
conn=$(grep -o 'connectionString="[^"]*"' "$root/Hospital.WebService/Web.config")
setting() { echo "$conn" | grep -oP "[\";]$1=\K[^;\"]*"; }
port=$(setting port); db=$(setting database); user=$(setting uid); pass=$(setting pwd)
client() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }
running() { client -e 'SELECT 1' >/dev/null 2>&1; }

case "${1:-start}" in
  running) running; exit ;;
  stop)
    pid=$(cat "$pidfile" 2>/dev/null || true)
    if running; then client -e 'SHUTDOWN'; fi
    for _ in $(seq 60); do [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null || break; sleep 1; done
    exit ;;
esac

if [ ! -x "$base/usr/sbin/mariadbd" ]; then
  apt=$dir/apt
  mkdir -p "$apt/lists/partial" "$apt/cache/archives/partial" "$base"
  uri=$(awk '/^URIs:/ { print $2; exit }' /etc/apt/sources.list.d/debian.sources)
  echo "deb [signed-by=/usr/share/keyrings/debian-archive-keyring.gpg] $uri bullseye main" > "$apt/sources.list"
  opts=(-o "Dir::Etc::sourcelist=$apt/sources.list" -o Dir::Etc::sourceparts=- -o "Dir::State::Lists=$apt/lists" -o "Dir::Cache=$apt/cache")
  apt-get "${opts[@]}" update
  (cd "$apt" && apt-get "${opts[@]}" download mariadb-server-core-10.5 libssl1.1)
  for deb in "$apt"/*.deb; do dpkg -x "$deb" "$base"; done
fi
export LD_LIBRARY_PATH=$base/usr/lib/$(uname -m)-linux-gnu
if [ ! -d "$dir/data/mysql" ]; then
  "$base/usr/bin/mariadb-install-db" --no-defaults --basedir="$base/usr" --datadir="$dir/data" \
    --user=root --auth-root-authentication-method=normal > "$dir/install.log"
fi
if ! running; then
  nohup "$base/usr/sbin/mariadbd" --no-defaults --basedir="$base/usr" --datadir="$dir/data" --user=root \
    --bind-address=127.0.0.1 --port="$port" --socket="$sock" --pid-file="$pidfile" --skip-name-resolve \
    --lc-messages-dir="$base/usr/share/mysql" > "$dir/mariadbd.log" 2>&1 < /dev/null &
  for _ in $(seq 60); do running && break; sleep 1; done
  running || { cat "$dir/mariadbd.log"; exit 1; }
fi
client <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$user'@'%' IDENTIFIED BY '$pass';
GRANT ALL ON \`$db\`.* TO '$user'@'%';
SQL
client "$db" < "$root/Hospital.DAL/sql/schema.sql"
