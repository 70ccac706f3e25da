#!/usr/bin/env bash
# Installs PostgreSQL from Debian's packages when missing, starts it, creates the project's
# database (obrolor, owned by the role obrolor) and loads src/Repositories/schema.sql afresh.
# Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
service postgresql start >/dev/null
for i in $(seq 1 30); do pg_isready -h 127.0.0.1 -q && break; sleep 1; done

su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SET client_min_messages = warning;
DROP DATABASE IF EXISTS obrolor WITH (FORCE);
DO $$ BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'obrolor') THEN
    CREATE ROLE obrolor LOGIN PASSWORD 'obrolor';
  END IF;
END $$;
CREATE DATABASE obrolor OWNER obrolor;
SQL
PGPASSWORD=obrolor psql -q -h 127.0.0.1 -U obrolor -d obrolor -v ON_ERROR_STOP=1 -f src/Repositories/schema.sql
