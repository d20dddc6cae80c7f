#!/bin/bash
# Starts the services that the programs and the tests use: PostgreSQL (Debian's package) with the
# role "intellect" (password "intellect", may create databases) and its database "intellect", and
# the update server stand-in on 127.0.0.1: port 2121 serves every version, port 2122 up to 1.0.
set -e
here=$(cd "$(dirname "$0")" && pwd)
pg_ctlcluster $(pg_lsclusters -h | head -n 1 | cut -d ' ' -f 1,2) start > /dev/null 2>&1 || true
psql() { su postgres -c "psql -tAc \"$1\""; }
psql "SELECT 1 FROM pg_roles WHERE rolname = 'intellect'" | grep -q 1 ||
    psql "CREATE ROLE intellect LOGIN CREATEDB PASSWORD 'intellect'"
psql "SELECT 1 FROM pg_database WHERE datname = 'intellect'" | grep -q 1 || psql "CREATE DATABASE intellect OWNER intellect"
pkill -f "pyftpdlib -i 127.0.0.1" || true
nohup bash "$here/server/serve.sh" 2121 > /tmp/intelliupdater-ftp-2121.log 2>&1 &
nohup bash "$here/server/serve.sh" 2122 1.0 > /tmp/intelliupdater-ftp-2122.log 2>&1 &
for port in 2121 2122; do
    for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
