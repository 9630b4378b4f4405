#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb), starts the market-data stand-in, builds and runs every test.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
port=${MARKETDATA_PORT:-5055}
scratch=$(mktemp -d)
dotnet build stubs/MarketData -v q -nologo
dotnet stubs/MarketData/bin/Debug/net10.0/MarketData.dll "$port" > "$scratch/marketdata.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true; rm -rf "$scratch"' EXIT
for _ in $(seq 1 100); do grep -q listening "$scratch/marketdata.log" && break; sleep 0.2; done
export MONO_IOMAP=all LANG=en_GB.UTF-8 XDG_DATA_HOME="$scratch/data" STOCKTRADER_DATA_URL="http://127.0.0.1:$port"
set +e
xvfb-run -a -s "-screen 0 1600x900x24" dotnet test tests 2>&1 | tee "$scratch/test.log"
status=${PIPESTATUS[0]}
set -e
# The plain closing line: N passed, N failed.
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$scratch/test.log" | tail -n 1
exit "$status"
