#!/usr/bin/env bash
# Installs what is missing, builds the library and its tests, and runs the tests in a 32-bit
# Mono process with xunit's console runner.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
bash "$ROOT/tools/setup.sh"
dotnet build "$ROOT/tests/Tests.csproj" -c Release -nologo -v q
RUNNER="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)"
"$ROOT/tools/mono32" "$RUNNER" "$ROOT/tests/bin/Release/net48/Tests.dll" -noshadow "$@"
