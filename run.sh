#!/bin/bash
# Builds IXTADOR Control Center and its stand-ins (stubs/), then runs the program (./run.sh start) or all the tests
# (./run.sh test) under Mono against the stand-in server. HOME, the registry, the settings, the Documents folder and
# the stand-in certificate's trust stay in a folder of the run: .run/start (kept between starts) or .run/test (new each run).
set -e
cd "$(dirname "$0")"
mode=${1:-start}
run=$PWD/.run/$mode
[ "$mode" = test ] && rm -rf "$run"
mkdir -p "$run"

dotnet build -nologo -v q stubs/StandInServer
if [ "$mode" = test ]; then dotnet build -nologo -v q tests/ElriRo.Tests; else dotnet build -nologo -v q src/ElriRo; fi

# A CA and a certificate for the hosts the stand-in serves, trusted by Mono for this run's HOME only.
if [ ! -f "$run/tls/server.pfx" ]; then
    mkdir -p "$run/tls" && cd "$run/tls"
    openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 365 -subj "/CN=IXTADOR stand-in CA" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/CN=downloads.example" 2>/dev/null
    printf 'subjectAltName=DNS:downloads.example,DNS:api.github.com\nbasicConstraints=CA:FALSE\n' > server.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 365 -extfile server.ext -out server.crt 2>/dev/null
    openssl pkcs12 -export -inkey server.key -in server.crt -out server.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
    HOME="$run" cert-sync --quiet --user ca.crt
    cd - >/dev/null
fi

rm -rf "$run/content" && cp -r stubs/content "$run/content"
port=${STANDIN_PORT:-18443}
mono stubs/StandInServer/bin/Debug/net48/StandInServer.exe "$port" "$run/content" "$run/tls/server.pfx" > "$run/standin.log" 2>&1 &
server=$!
pids=$server
if [ -z "$DISPLAY" ]; then
    Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    pids="$pids $!"
    export DISPLAY=:97
    until [ -e /tmp/.X11-unix/X97 ]; do sleep 0.2; done
fi
trap 'kill $pids 2>/dev/null' EXIT
trap 'exit 1' INT TERM
until grep -q listening "$run/standin.log"; do
    kill -0 $server 2>/dev/null || { cat "$run/standin.log" >&2; echo "The stand-in server did not start (is port $port taken? set STANDIN_PORT)." >&2; exit 1; }
    sleep 0.2
done

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
export HOME="$run" MONO_REGISTRY_PATH="$run/registry" MONO_IOMAP=all STANDIN_CONTENT="$run/content" \
    http_proxy=http://127.0.0.1:$port https_proxy=http://127.0.0.1:$port no_proxy=127.0.0.1,localhost
if [ "$mode" = test ]; then
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/ElriRo.Tests/bin/Debug/net48/ElriRo.Tests.dll "${@:2}"
else
    mono src/ElriRo/bin/Debug/net48/ElriRo.exe
fi
