#!/usr/bin/env bash
# Builds and starts one part: ./run.sh 001_App or ./run.sh 002_App
# (under Xvfb when there is no display, with MONO_IOMAP=all for the code's backslash paths).
set -euo pipefail
cd "$(dirname "$0")"
part="${1:?usage: ./run.sh 001_App|002_App}"
dotnet build "$part/$part.csproj" -nologo -v q
export MONO_IOMAP=all
cd "$part/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then exec mono "$part.exe"; else exec xvfb-run -a mono "$part.exe"; fi
