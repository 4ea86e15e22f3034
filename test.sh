#!/usr/bin/env bash
# Builds every part and runs the tests against the MariaDB stand-in, which it starts when it is not
# up and stops again afterwards.
set -euo pipefail
cd "$(dirname "$0")"
bash deps.sh
if ! bash stubs/mariadb.sh running; then
  trap 'bash stubs/mariadb.sh stop' EXIT
fi
bash stubs/mariadb.sh
dotnet test tests/Hospital.Tests.csproj
