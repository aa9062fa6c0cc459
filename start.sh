#!/usr/bin/env bash
# Starts the program: builds, starts the Dorsaren server stand-in on a local port over a temporary copy of its sample
# data, then the Outlook host example with the add-in under Mono (inside Xvfb where there is no display). The server
# stops when the host's window closes. Arguments go to the host: [mailbox file] [--version 12.0] [--open-link <url>].
# DORSAREN_PORT sets the server's port (8731 by default). The host points the add-in's licence server and TeamFeed
# server address at that server (--server); the help viewer's stand-in (stubs/HtmlHelp) goes first on the PATH, where
# Mono looks for the "hh.exe" the add-in's Help starts.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/Dorsaren.sln" -nologo -v q
port=${DORSAREN_PORT:-8731}
data=$(mktemp -d)
cp -r "$root/stubs/DorsarenServer/sample-data/." "$data"
mono "$root/stubs/DorsarenServer/bin/Debug/net48/DorsarenServer.exe" "$port" "$data" &
server=$!
trap 'kill $server; rm -rf "$data"' EXIT
export MONO_IOMAP=all PATH="$root/stubs/HtmlHelp:$PATH"
host=(mono "$root/example/OutlookHost/bin/Debug/net48/OutlookHost.exe" --server "http://127.0.0.1:$port/" "$@")
[ -z "$DISPLAY" ] && host=(xvfb-run -a -s "-screen 0 1600x1200x24" "${host[@]}")
"${host[@]}"
