#!/usr/bin/env bash
# Builds the game and the stand-in game server, starts the server in the background on its ports, runs the
# start program with this terminal's input (one console command a line; see the README), then stops the server.
set -e
cd "$(dirname "$0")"
export GAMESERVER_HTTP_PORT=${GAMESERVER_HTTP_PORT:-18080} GAMESERVER_HALL_PORT=${GAMESERVER_HALL_PORT:-18081} GAMESERVER_GAME_PORT=${GAMESERVER_GAME_PORT:-18082}
dotnet build -nologo -v q -clp:ErrorsOnly stubs/GameServer/GameServer.csproj >&2
dotnet build -nologo -v q -clp:ErrorsOnly Start/Start.csproj >&2
data=${GAME_DATA_DIR:-PlayerData}
mkdir -p "$data"
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll >"$data/gameserver.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 100); do grep -q "GameServer on" "$data/gameserver.log" && break; sleep 0.1; done
grep -q "GameServer on" "$data/gameserver.log" || { cat "$data/gameserver.log"; exit 1; }
http_proxy=http://127.0.0.1:$GAMESERVER_HTTP_PORT dotnet Start/bin/Debug/net10.0/Start.dll
