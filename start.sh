#!/usr/bin/env bash
# Builds and starts the program on the current display, with the market-data stand-in serving its price requests.
set -euo pipefail
cd "$(dirname "$0")"
port=${MARKETDATA_PORT:-5055}
dotnet build src -v q -nologo
dotnet build stubs/MarketData -v q -nologo
dotnet stubs/MarketData/bin/Debug/net10.0/MarketData.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
sleep 2
MONO_IOMAP=all LANG=en_GB.UTF-8 STOCKTRADER_DATA_URL="http://127.0.0.1:$port" mono src/bin/Debug/net48/Stock_Analysis.exe
