#!/usr/bin/env bash
# Builds everything, starts the stand-ins and runs the tests under Mono (installed with apt-get when it is missing).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
dotnet build CashStar.slnx
bash stubs/start.sh
trap 'kill $(cat stubs/.pids) 2>/dev/null || true' EXIT
dotnet test CashStar.slnx --no-build
