#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb, with the registry, home and
# device folders of this run kept in a temporary folder.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build AppForestry.sln -c Release -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net48*' | head -1)
tmp=$(mktemp -d)
export HOME=$tmp MONO_REGISTRY_PATH=$tmp/registry MONO_IOMAP=all PRINT_OUT_DIR=$tmp/print APP_WS_STATE=$tmp/ws
xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -parallel none -noshadow "$@"
