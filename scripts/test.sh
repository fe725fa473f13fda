#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono (windows under Xvfb).
source "$(dirname "${BASH_SOURCE[0]}")/setup.sh"
cd "$ROOT"
source scripts/database.sh fresh
dotnet build Enterprise.sln
xvfb-run -a dotnet test Enterprise.sln --no-build
