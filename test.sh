#!/usr/bin/env bash
# Builds and tests the whole system: installs what is missing, starts MariaDB on this machine,
# loads db/schema.sql into a fresh database, then runs every test under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

need=()
command -v mono >/dev/null 2>&1 || need+=(mono-complete)
command -v mariadbd >/dev/null 2>&1 || [ -x /usr/sbin/mariadbd ] || need+=(mariadb-server)
command -v xvfb-run >/dev/null 2>&1 || need+=(xvfb)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

# MariaDB on this machine, with the project's database and user
DB_NAME=${DB_NAME:-enterprise}
DB_USER=${DB_USER:-enterprise}
DB_PASS=${DB_PASS:-enterprise}
export ENTERPRISE_DB=${ENTERPRISE_DB:-"Server=127.0.0.1;Port=3306;Database=$DB_NAME;Uid=$DB_USER;Pwd=$DB_PASS"}
# SQL Server's table names are case-blind (update Card … where the table is card): MariaDB runs with
# lower_case_table_names=1, and a server running without it is stopped and started again with it.
if mysqladmin ping --silent >/dev/null 2>&1 && [ "$(mysql -uroot -N -e 'select @@lower_case_table_names')" != 1 ]; then
  mysqladmin -uroot shutdown
  for i in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 || break; sleep 1; done
fi
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  (mysqld_safe --bind-address=127.0.0.1 --lower_case_table_names=1 >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -uroot <<SQL
DROP DATABASE IF EXISTS \`$DB_NAME\`;
CREATE DATABASE \`$DB_NAME\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
GRANT ALL ON \`$DB_NAME\`.* TO '$DB_USER'@'localhost';
GRANT ALL ON \`$DB_NAME\`.* TO '$DB_USER'@'127.0.0.1';
SQL
if [ -f db/schema.sql ]; then mysql -uroot "$DB_NAME" < db/schema.sql; fi

# 001/006: the fingerprint wrapper is a WinForms control (AxHost), so its tests need an X display:
# without one, start Xvfb on a free display for the build and tests.
if [ -z "${DISPLAY:-}" ]; then
  coproc XVFB { exec Xvfb -displayfd 1 -nolisten tcp 2>/dev/null; }
  read -r xvfb_display <&"${XVFB[0]}"
  export DISPLAY=":$xvfb_display"
  trap 'kill $XVFB_PID' EXIT
fi

# 002 CardRW: build the C stand-ins of the card readers' vendor libraries (needs gcc); the project
# copies them beside its assembly, where DotNet.Business.CardRW.dll.config maps the DLL names to them.
command -v gcc >/dev/null 2>&1 || { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq gcc >/dev/null; }
bash stubs/002_DotNetBusinessCardRW/build.sh

dotnet build Enterprise.sln
dotnet test Enterprise.sln --no-build
