#!/usr/bin/env bash
# Builds and runs the tests on a clean checkout: database first, then the stand-in servers
# (scripts/stubs.sh, which exports their URLs and stops them on exit) around the test project.
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/banco.sh
bash scripts/stubs.sh dotnet test tests/ObroLor.Backoffice.Business.Tests
