#!/usr/bin/env bash
# Installs the Debian packages that the build, the tests and the service need, when they are missing:
# Mono to run net48 code, Debian's ASP.NET FastCGI host behind nginx, and what the MariaDB stand-in
# (stubs/mariadb.sh) needs beside its own packages.
set -euo pipefail
need=()
for pkg in mono-complete mono-fastcgi-server4 nginx-light mariadb-client libaio1 libsnappy1v5; do
  dpkg-query -W -f='${Status}' "$pkg" 2>/dev/null | grep -q 'ok installed' || need+=("$pkg")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends "${need[@]}"
fi
