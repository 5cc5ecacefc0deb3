#!/bin/bash
# Start step for this machine: builds InstallerMaker, registers stubs/nsis as the NSIS folder in
# Mono's registry (HKLM\SOFTWARE\Wow6432Node\NSIS, kept in files under MONO_REGISTRY_PATH), and
# runs the program under Mono. On Windows the NSIS installer writes that key.
# Usage: bash stubs/start.sh [project.dimprj]
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src/InstallerMaker.csproj" -v q -nologo >&2
export MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$root/src/obj/registry}
key=$MONO_REGISTRY_PATH/LocalMachine/software/wow6432node/nsis
mkdir -p "$key"
printf '<values>\n<value name="" type="string">%s</value>\n</values>\n' "$root/stubs/nsis" > "$key/values.xml"
MONO_IOMAP=all exec mono "$root/src/bin/Debug/net48/InstallerMaker.exe" "$@"
