#!/bin/bash
# Stand-in for the update server: serves a copy of repo/ (one folder a version) over FTP on
# 127.0.0.1 with Debian's pyftpdlib, with the built Intellect stand-in and the updater added to 1.0
# so that an installed folder can start Intellect and update itself.
# Usage: serve.sh [PORT (2121)] [LAST VERSION TO SERVE]. The builds of test.sh must exist.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(mktemp -d /tmp/intelliupdater-ftp.XXXXXX)
cp -r "$here/repo/." "$root/"
cp "$here/../Intellect/bin/Debug/net48/Intellect.exe" "$root/1.0/"
cp "$here"/../../src/IntelliUpdater/bin/Debug/net48/*.{exe,dll,config} "$root/1.0/"
if [ -n "$2" ]; then
    for dir in "$root"/*/; do
        version=$(basename "$dir")
        [ "$(printf '%s\n%s\n' "$2" "$version" | sort -V | tail -n 1)" = "$2" ] || rm -rf "$dir"
    done
fi
exec /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "${1:-2121}" -d "$root"
