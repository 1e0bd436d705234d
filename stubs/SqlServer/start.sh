# Stands for starting SQL Server (run with bash): builds the stand-in (and the sqlcmd stand-in) when needed, starts it in the background,
# waits until its port answers and prints the port. `start.sh stop` stops it.
set -eu
here="$(cd "$(dirname "$0")" && pwd)"
run="$here/../../out/sqlserver"
mkdir -p "$run"
port=$(sed -nE 's/.*"Port": *([0-9]+).*/\1/p' "$here/settings.json")
running() { [ -f "$run/server.pid" ] && kill -0 "$(cat "$run/server.pid")" 2>/dev/null; }
if [ "${1:-}" = stop ]; then
  running && kill "$(cat "$run/server.pid")"
  rm -f "$run/server.pid"
  exit 0
fi
for p in SqlServer sqlcmd; do
  dll=$(ls "$here/../$p/bin/$p".{dll,exe} 2>/dev/null | head -n 1 || true)
  if [ -z "$dll" ] || [ -n "$(find "$here/../$p" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
    dotnet build "$here/../$p" -nologo -v q >&2
  fi
done
if ! running; then
  rm -f "$run/server.log"
  nohup dotnet "$here/bin/SqlServer.dll" "$here/settings.json" >"$run/server.log" 2>&1 &
  echo $! >"$run/server.pid"
fi
for _ in $(seq 1 60); do
  running || break
  if grep -q "listening on" "$run/server.log" 2>/dev/null && (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then echo "$port"; exit 0; fi
  sleep 0.5
done
echo "SQL Server stand-in did not start; see $run/server.log" >&2
exit 1
