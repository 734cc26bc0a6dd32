#!/usr/bin/env bash
# Starts the GameServer stand-in on 127.0.0.1 in the background, then the host with its settings
# pointing at it. Lines typed on standard input are the player's taps (see README).
set -euo pipefail
cd "$(dirname "$0")"
HTTP_PORT=${GAMESERVER_HTTP_PORT:-9701}
TCP_PORT=${GAMESERVER_TCP_PORT:-9702}
dotnet build stubs/GameServer -v q -nologo >/dev/null
dotnet build host -v q -nologo >/dev/null
log=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$HTTP_PORT" "$TCP_PORT" > "$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until grep -q "GameServer" "$log"; do
	kill -0 $server 2>/dev/null || { cat "$log" >&2; echo "GameServer did not start" >&2; exit 1; }
	sleep 0.1
done
export GAME_SERVER_URL="http://127.0.0.1:$HTTP_PORT/index.php"
export GAME_GATEWAY="127.0.0.1:$TCP_PORT"
dotnet run --no-build --project host
