#!/usr/bin/env bash
# Starts the client program (UI.Win.exe) after PostgreSQL and the SQL Server stand-in; the login
# window's default session is admin in mode 本机访问 (local: the service runs in the program).
# Needs a display: under Xvfb, run it as `xvfb-run -a bash scripts/start-client.sh`.
source "$(dirname "${BASH_SOURCE[0]}")/setup.sh"
cd "$ROOT"
source scripts/database.sh
dotnet build UI.Win/UI.Win.csproj -v q -nologo
exec mono UI.Win/bin/Debug/UI.Win.exe
