#!/usr/bin/env bash
# Starts the server stand-in and the game together, with http_proxy pointing the game at it; the
# game reads its commands from standard input.
set -e
cd "$(dirname "$0")"
dotnet build aquari.slnx -v q --nologo </dev/null >/dev/null
port=${PORT:-5080}
dotnet stubs/servidor/bin/Debug/net10.0/servidor.dll "http://127.0.0.1:$port" </dev/null >/dev/null &
servidor=$!
trap 'kill $servidor' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet inici/bin/Debug/net10.0/inici.dll
