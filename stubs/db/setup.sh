#!/bin/bash
# Stand-in database: starts PostgreSQL where it isn't running, then (re)creates the role and the
# database "analiza" and loads schema.sql and sample.sql. Safe to run again.
set -e
cd "$(dirname "$0")"
if ! pg_lsclusters -h | grep -q online; then
	pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start
fi
psql_pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
psql_pg -c "DROP DATABASE IF EXISTS analiza;"
psql_pg -c "DROP ROLE IF EXISTS analiza;"
psql_pg -c "CREATE ROLE analiza LOGIN PASSWORD 'analiza';"
psql_pg -c "CREATE DATABASE analiza OWNER analiza;"
psql_pg -c "ALTER DATABASE analiza SET datestyle = 'ISO, DMY';"
PGPASSWORD=analiza psql -v ON_ERROR_STOP=1 -q -h localhost -U analiza -d analiza -f schema.sql -f sample.sql
