#!/usr/bin/env bash
# Starts the program: builds, starts the Dorsaren server stand-in on a local port over a temporary copy of its sample
# data, then the Outlook host example with the add-in under Mono (inside Xvfb where there is no display). The server
# stops when the host's window closes. Arguments go to the host: [mailbox file] [--version 12.0].
# DORSAREN_PORT sets the server's port (8731 by default).
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/Dorsaren.sln" -nologo -v q
port=${DORSAREN_PORT:-8731}
data=$(mktemp -d)
cp -r "$root/stubs/DorsarenServer/sample-data/." "$data"
mono "$root/stubs/DorsarenServer/bin/Debug/net48/DorsarenServer.exe" "$port" "$data" &
server=$!
trap 'kill $server; rm -rf "$data"' EXIT
export MONO_IOMAP=all
host=(mono "$root/example/OutlookHost/bin/Debug/net48/OutlookHost.exe" "$@")
[ -z "$DISPLAY" ] && host=(xvfb-run -a -s "-screen 0 1600x1200x24" "${host[@]}")
"${host[@]}"
