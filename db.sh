#!/usr/bin/env bash
# Installs PostgreSQL from Debian's packages when it is missing, starts it, creates afresh the
# role and database that the App.config files name (evbevo, password evbevo) and loads src/schema.sql.
set -euo pipefail
cd "$(dirname "$0")"
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
if [ -z "$(pg_lsclusters -h)" ]; then
    pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -n 1)" main
fi
read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$version" "$cluster" start >/dev/null 2>&1 || true
pg_isready -h localhost -t 30
export PGOPTIONS='--client-min-messages=warning'
runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q <<'SQL'
drop database if exists evbevo with (force);
drop role if exists evbevo;
create role evbevo login password 'evbevo';
create database evbevo owner evbevo;
SQL
PGPASSWORD=evbevo psql -v ON_ERROR_STOP=1 -q -h localhost -U evbevo -d evbevo -f src/schema.sql
