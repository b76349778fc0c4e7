#!/usr/bin/env bash
# Builds the stand-in, the solution and the tests, then runs the tests under Mono.
set -eu
cd "$(dirname "$0")/.."
out=tests/bin/Release/net48
bash stubs/cnalib/build.sh stubs/cnalib/libcnalib.so
dotnet build Telririx.sln -c Release -nologo -v q
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
export LD_LIBRARY_PATH="$PWD/stubs/cnalib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
mono "$runner" "$out/Telririx.Tests.dll" -noshadow -parallel none "$@"
