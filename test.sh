#!/usr/bin/env bash
# Builds eProj, serves a fresh copy of the site (its own database and pictures) on port 8091,
# runs the tests against it, then stops it. Exits non-zero when a test fails.
set -e
cd "$(dirname "$0")"
dotnet build src/Project/eProj/eProj.csproj -nologo -v q
SITE=$(mktemp -d)
cp -r src/Project/eProj/. "$SITE"
rm -rf "$SITE/obj" "$SITE/Images" "$SITE/App_Data/Database1.db"
PORT=8091 APP_DIR=$SITE ./run.sh > "$SITE/run.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER; wait $SERVER || true; rm -rf "$SITE"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8091/ && break; sleep 1; done
EPROJ_URL=http://127.0.0.1:8091/ dotnet test tests
