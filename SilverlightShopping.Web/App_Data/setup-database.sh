#!/usr/bin/env bash
# Starts PostgreSQL and creates the shop's role, database and tables; safe to run twice.
set -e
cd "$(dirname "$0")"
command -v pg_lsclusters >/dev/null || (apt-get update && apt-get install -y postgresql)
pg_lsclusters -h | while read -r version cluster rest; do pg_ctlcluster "$version" "$cluster" start >/dev/null 2>&1 || true; done
admin() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(admin "SELECT 1 FROM pg_roles WHERE rolname = 'shopping'")" = 1 ] || admin "CREATE ROLE shopping LOGIN PASSWORD 'shopping'"
[ "$(admin "SELECT 1 FROM pg_database WHERE datname = 'shopping'")" = 1 ] || admin "CREATE DATABASE shopping OWNER shopping"
PGPASSWORD=shopping PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U shopping -d shopping -q -v ON_ERROR_STOP=1 -f Shopping.sql
