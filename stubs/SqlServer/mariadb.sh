#!/usr/bin/env bash
# Stand-in for SQL Server: starts MariaDB on 127.0.0.1:3307 (if nothing listens there yet) and
# loads the project's schema (src/DB/*.sql) into a database.
#
# Usage: stubs/SqlServer/mariadb.sh [DATABASE] [--fresh]
#   DATABASE  database name, default "warehouse"
#   --fresh   drop and recreate the database (otherwise it is created only when missing)
# The database is reached as user wms / password wms on 127.0.0.1:3307.
# Environment: WMS_MARIADB_DIR (default /tmp/wms-mariadb) holds the data dir, socket and log.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SCHEMA_DIR="$(cd "$HERE/../../src/DB" && pwd)"
DB="${1:-warehouse}"
MODE="${2:-}"
PORT=3307
HOST=127.0.0.1
BASE="${WMS_MARIADB_DIR:-/tmp/wms-mariadb}"
DATA="$BASE/data"
SOCK="$BASE/mariadb.sock"
LOG="$BASE/error.log"
OSUSER="$(id -un)"

die() { echo "mariadb.sh: $*" >&2; exit 1; }

case "$DB" in
    ''|*[!A-Za-z0-9_]*) die "bad database name '$DB'" ;;
esac
case "$MODE" in
    ''|--fresh) ;;
    *) die "unknown option '$MODE' (usage: mariadb.sh [DATABASE] [--fresh])" ;;
esac

listening() { (exec 3<>"/dev/tcp/$HOST/$PORT") 2>/dev/null; }

# --- start the server when nothing listens on the port -------------------------------------
if ! listening; then
    command -v mariadbd >/dev/null || [ -x /usr/sbin/mariadbd ] || die "mariadbd is not installed"
    MARIADBD="$(command -v mariadbd || echo /usr/sbin/mariadbd)"
    mkdir -p "$BASE"
    if [ ! -d "$DATA/mysql" ]; then
        rm -rf "$DATA"
        mariadb-install-db --no-defaults --user="$OSUSER" --datadir="$DATA" \
            --auth-root-authentication-method=socket --skip-test-db >"$BASE/install.log" 2>&1 \
            || { cat "$BASE/install.log" >&2; die "mariadb-install-db failed"; }
    fi
    # setsid + nohup: the server outlives this script and the shell that ran it.
    setsid nohup "$MARIADBD" --no-defaults --user="$OSUSER" --datadir="$DATA" \
        --socket="$SOCK" --port="$PORT" --bind-address="$HOST" \
        --pid-file="$BASE/mariadbd.pid" --log-error="$LOG" \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        --skip-name-resolve </dev/null >/dev/null 2>&1 &
    for _ in $(seq 1 120); do
        if listening && mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
            break
        fi
        sleep 0.5
    done
    listening || { tail -n 30 "$LOG" >&2 2>/dev/null; die "MariaDB did not start (log: $LOG)"; }
fi

# --- an administrative client: root over our socket, else wms over TCP -----------------------
if [ -S "$SOCK" ] && mariadb --no-defaults --socket="$SOCK" -uroot -e 'SELECT 1' >/dev/null 2>&1; then
    ADMIN=(mariadb --no-defaults --socket="$SOCK" -uroot --default-character-set=utf8mb4)
    "${ADMIN[@]}" -e "
        CREATE USER IF NOT EXISTS 'wms'@'127.0.0.1' IDENTIFIED BY 'wms';
        CREATE USER IF NOT EXISTS 'wms'@'localhost' IDENTIFIED BY 'wms';
        GRANT ALL PRIVILEGES ON *.* TO 'wms'@'127.0.0.1' WITH GRANT OPTION;
        GRANT ALL PRIVILEGES ON *.* TO 'wms'@'localhost' WITH GRANT OPTION;" \
        || die "could not create user wms"
else
    ADMIN=(mariadb --no-defaults --protocol=tcp -h"$HOST" -P"$PORT" -uwms -pwms --default-character-set=utf8mb4)
    "${ADMIN[@]}" -e 'SELECT 1' >/dev/null 2>&1 \
        || die "a server listens on $HOST:$PORT but neither root over $SOCK nor wms/wms can log in"
fi

# --- the database ---------------------------------------------------------------------------
if [ "$MODE" = "--fresh" ]; then
    "${ADMIN[@]}" -e "DROP DATABASE IF EXISTS \`$DB\`;" || die "could not drop database $DB"
fi
EXISTS="$("${ADMIN[@]}" -N -B -e "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '$DB';")"
if [ "$EXISTS" = "0" ]; then
    "${ADMIN[@]}" -e "CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;" \
        || die "could not create database $DB"
    shopt -s nullglob
    files=("$SCHEMA_DIR"/*.sql)
    [ "${#files[@]}" -gt 0 ] || die "no schema files in $SCHEMA_DIR"
    # The glob expands in name order (01_..., 02_..., ...).
    for f in "${files[@]}"; do
        if ! "${ADMIN[@]}" "$DB" <"$f"; then
            "${ADMIN[@]}" -e "DROP DATABASE IF EXISTS \`$DB\`;" || true
            die "loading $(basename "$f") into $DB failed"
        fi
    done
    echo "mariadb.sh: database $DB created on $HOST:$PORT"
else
    echo "mariadb.sh: database $DB already there on $HOST:$PORT"
fi
