#!/usr/bin/env bash
# Starts the game with the server stand-in, with http_proxy pointing the game at it; the game reads
# its commands from standard input. The server stand-in keeps its records in memory, so it is left
# running for later starts, and one already running on the port is used.
set -e
cd "$(dirname "$0")"
dotnet build aquari.slnx -v q --nologo </dev/null >/dev/null
port=${PORT:-5080}
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
	nohup dotnet stubs/servidor/bin/Debug/net10.0/servidor.dll "http://127.0.0.1:$port" </dev/null >/dev/null 2>&1 &
	until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
fi
http_proxy="http://127.0.0.1:$port" dotnet inici/bin/Debug/net10.0/inici.dll
