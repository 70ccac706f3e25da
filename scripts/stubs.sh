#!/usr/bin/env bash
# Runs a command with the two stand-in servers up: builds stubs/BigPag and stubs/RecargaParceiro,
# starts them on 127.0.0.1 (BigPag on 5081 serving stubs/BigPag/pagamentos.json, RecargaParceiro
# on 5082), waits until each answers, exports OBROLOR_BIGPAG_URL and OBROLOR_RECARGA_URL, runs the
# command and stops both when it ends.
# Usage: bash scripts/stubs.sh COMMAND [ARGS...]   e.g. bash scripts/stubs.sh dotnet test tests/...
set -euo pipefail
cd "$(dirname "$0")/.."

logs=$(mktemp -d)
pids=()
parar() {
  for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; wait "$pid" 2>/dev/null || true; done
  rm -rf "$logs"
}
trap parar EXIT
trap 'exit 130' INT TERM

# iniciar NAME PORT [ARGS...]: builds and starts stubs/NAME on PORT, then waits (30 s at most).
iniciar() {
  local nome=$1 porta=$2 url="http://127.0.0.1:$2"
  shift 2
  if curl -s -o /dev/null "$url/"; then
    echo "stubs.sh: port $porta is already in use; stand-in $nome not started" >&2; exit 1
  fi
  dotnet build "stubs/$nome" -c Release --nologo -v q >/dev/null
  dotnet "stubs/$nome/bin/Release/net10.0/$nome.dll" "$porta" "$@" >"$logs/$nome.log" 2>&1 &
  local pid=$!
  pids+=("$pid")
  for _ in $(seq 1 60); do
    curl -s -o /dev/null "$url/" && return 0
    kill -0 "$pid" 2>/dev/null || break
    sleep 0.5
  done
  echo "stubs.sh: stand-in $nome did not answer on $url" >&2
  cat "$logs/$nome.log" >&2
  exit 1
}

iniciar BigPag 5081 stubs/BigPag/pagamentos.json
iniciar RecargaParceiro 5082
export OBROLOR_BIGPAG_URL=http://127.0.0.1:5081
export OBROLOR_RECARGA_URL=http://127.0.0.1:5082
"$@"
