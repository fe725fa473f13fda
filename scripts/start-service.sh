#!/usr/bin/env bash
# Starts the service host (WCF, basic HTTP, on the address in Services/Host/App.config), after
# PostgreSQL and the SQL Server stand-in; runs until stopped.
source "$(dirname "${BASH_SOURCE[0]}")/setup.sh"
cd "$ROOT"
source scripts/database.sh
dotnet build Services/Host/Host.csproj -v q -nologo
exec mono Services/Host/bin/Debug/Services.Host.exe
