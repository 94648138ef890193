#!/usr/bin/env bash
# Sets up the client certificate (cert.sh), starts the stand-ins in the background (built by
# `dotnet build CashStar.slnx`) and waits until they answer. Their PIDs go to stubs/.pids, their logs to $TMPDIR (or /tmp). Stop them with: kill $(cat stubs/.pids)
set -euo pipefail
cd "$(dirname "$0")/.."
logs=${TMPDIR:-/tmp}
wait_for() { # $1: port
  for _ in $(seq 1 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.2
  done
  echo "stand-in on port $1 did not answer" >&2
  return 1
}
bash stubs/cert.sh mars-cashstar-client
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 14330 \
  src/CashStar.DataAccess/Config.sql stubs/SqlServer/seed.sql \
  > "$logs/sqlserver-standin.log" 2>&1 &
echo $! > stubs/.pids
# The CashStar account (API key:password) of the brand row CashStarAPIDefault, and the merchant codes.
dotnet stubs/CashStarApi/bin/Debug/net10.0/CashStarApiStandIn.dll 18080 marsapikey:marspassword SAMPLEBOOKS \
  > "$logs/cashstar-standin.log" 2>&1 &
echo $! >> stubs/.pids
wait_for 14330
wait_for 18080
