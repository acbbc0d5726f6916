#!/usr/bin/env bash
# Installs what a new Debian machine lacks, builds every part and runs every test under mono.
# Ends with one line: 'N passed, N failed'.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for p in mono-devel libgdiplus xvfb xauth libvips42; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y $missing
fi
for project in tests/*/*.Tests.csproj; do
  dotnet build "$project" -nologo -v q
done
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
passed=0; failed=0
for project in tests/*/*.Tests.csproj; do
  name=$(basename "$project" .csproj)
  dir=$(dirname "$project")/bin/Debug/net48
  rm -f "$dir/results.xml"
  xvfb-run -a mono "$runner" "$dir/$name.dll" -noshadow -xml "$dir/results.xml" || true
  read -r p f < <(python3 -c 'import sys,xml.etree.ElementTree as E
a=E.parse(sys.argv[1]).getroot().findall("assembly")
print(sum(int(x.get("passed")) for x in a), sum(int(x.get("failed"))+int(x.get("errors",0)) for x in a))' "$dir/results.xml")
  passed=$((passed + p)); failed=$((failed + f))
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
