#!/usr/bin/env bash
# Starts the library's example on a clean checkout: database first, then the stand-in servers
# (scripts/stubs.sh) around the example program.
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/banco.sh
bash scripts/stubs.sh dotnet run --project example
