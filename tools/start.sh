#!/bin/bash
# Starts FutureZBTool (or, with "ViewnNTF" as first argument, the viewer) under Mono with what it needs:
# the build, the software CA lock and its driver files, the local stand-in servers, MONO_IOMAP and WINDIR.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
OUT="$ROOT/FutureZBTool/bin/Debug"
[ -f "$OUT/FutureZBTool.exe" ] || dotnet build "$ROOT/FutureZBTool.sln" >/dev/null
[ -f "$ROOT/stubs/Servers/bin/Debug/ZBServers.exe" ] || dotnet build "$ROOT/stubs/Servers/Servers.csproj" >/dev/null
sh "$ROOT/stubs/Encrypt/setup-lock.sh" >/dev/null
[ -f /NjEptFileVersion.ini ] || sh "$ROOT/stubs/Encrypt/install-driver.sh" >/dev/null
export MONO_IOMAP=all WINDIR="$ROOT/tools/Windows"
if ! (exec 3<>/dev/tcp/127.0.0.1/18080) 2>/dev/null; then
    (cd "$ROOT/stubs/Servers/bin/Debug" && nohup mono ZBServers.exe 18080 >/tmp/ZBServers.log 2>&1 &)
    sleep 2
fi
cd "$OUT"
if [ "${1:-}" = "ViewnNTF" ]; then
    shift
    exec mono ViewnNTF.exe "$@"
fi
exec mono FutureZBTool.exe "$@"
