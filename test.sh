#!/bin/bash
# Builds the programs, the stand-ins and the tests, starts the services (stubs/start-services.sh)
# and runs every test with xunit's console runner on Mono, under Xvfb for the forms.
set -e
cd "$(dirname "$0")"
dotnet build tests/IntelliUpdater.Tests -nologo -v q
bash stubs/start-services.sh
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/IntelliUpdater.Tests/bin/Debug/net48/IntelliUpdater.Tests.dll "$@"
