#!/usr/bin/env bash
# Starts PostgreSQL 15, creates the database "erp" with the schema of System.Entity/Database (anew when
# called with "fresh"), and starts the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433.
# Sourced by the other scripts, after setup.sh.
if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
psql_erp() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*" >/dev/null; }
psql_erp "-c \"alter user postgres password 'postgres'\""
if [ "${1:-}" = fresh ]; then
    pkill -f "SqlServer/bin/Debug/SqlServer.dll" && sleep 1   # its pooled connections go with the database
    su postgres -c "dropdb --force --if-exists erp"
fi
if ! su postgres -c "psql -lqt" | cut -d'|' -f1 | grep -qw erp; then
    su postgres -c "createdb erp"
    for f in stubs/SqlServer/helpers.sql System.Entity/Database/schema.sql System.Entity/Database/report.sql System.Entity/Database/seed.sql; do
        psql_erp "-d erp -f $ROOT/$f"
    done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -v q -nologo >/dev/null
    nohup dotnet "$ROOT/stubs/SqlServer/bin/Debug/SqlServer.dll" > /tmp/sqlserver-standin.log 2>&1 &
    for _ in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi
