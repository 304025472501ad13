#!/usr/bin/env bash
# The start command: builds the player and the update server stand-in, starts the server on
# 127.0.0.1:PORT (env PORT, default 8080) and runs the player with http_proxy pointing at it, so
# AppConst's host names reach the stand-in. Arguments go to the player: [SECONDS] to run.
# The server stops when the player ends.
set -euo pipefail
cd "$(dirname "$0")/../.."
port=${PORT:-8080}
dotnet build -v q -nologo stubs/UpdateServer/UpdateServer.csproj
dotnet build -v q -nologo stubs/Player/Player.csproj
dotnet stubs/UpdateServer/bin/Debug/net10.0/UpdateServer.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do
    kill -0 $server 2>/dev/null || exit 1
    sleep 0.2
done
http_proxy="http://127.0.0.1:$port" no_proxy="127.0.0.1,localhost" dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$@"
