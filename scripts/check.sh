#!/usr/bin/env bash
# Builds and runs the tests on a clean checkout: database first, then the test project.
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/banco.sh
dotnet test tests/ObroLor.Backoffice.Business.Tests
