#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono (with Xvfb where there is no display).
# Arguments go to the runner (e.g. -class Dorsaren.Tests.Jobs.StartupTests). Prints the runner's result as one closing line "N passed, N failed"; exits non-zero on a failed build or test.
set -o pipefail
cd "$(dirname "$0")"
dotnet build Dorsaren.sln -nologo -v q || { echo "0 passed, 0 failed (build failed)"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The add-in keeps its user data beside its assembly and its settings under the XDG folders: each run works in a
# fresh copy of the tests' folder and fresh XDG folders, removed afterwards.
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cp -r tests/Dorsaren.Tests/bin/Debug/net48 "$work/bin"
export XDG_CONFIG_HOME="$work/config" XDG_DATA_HOME="$work/data" MONO_IOMAP=all
# The help viewer's stand-in first on the PATH, where Mono finds the add-in's "hh.exe", as the start puts it.
export PATH="$PWD/stubs/HtmlHelp:$PATH"
run=(mono "$runner" "$work/bin/Dorsaren.Tests.dll" -noappdomain -parallel none "$@")
[ -z "$DISPLAY" ] && run=(xvfb-run -a -s "-screen 0 1600x1200x24" "${run[@]}")
# The add-in reads its folder from its assembly's code base as Windows writes it ("file:///C:/..." less
# "file:///"), which here leaves the path without its leading "/": run from the root folder, as the start does.
cd /
"${run[@]}" 2>&1 | tee "$work/test.log"
status=${PIPESTATUS[0]}
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$work/test.log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary"); errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
if [ -z "$summary" ]; then echo "0 passed, 0 failed (the runner gave no summary)"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ] && [ "$((failed + errors))" -eq 0 ]
