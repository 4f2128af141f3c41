#!/usr/bin/env bash
# ./run.sh       builds and starts the site at http://127.0.0.1:8080/ on src/App_Data/SolreTor.db
# ./run.sh test  builds, starts the site on a new database, runs the tests and stops
set -e
cd "$(dirname "$0")"
dotnet build src/SolreTor.csproj
db=$PWD/src/App_Data/SolreTor.db
[ "$1" = test ] && db=$(mktemp -u /tmp/SolreTor.XXXXXX.db)
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
mkdir -p /tmp/solretor-nginx
nginx -p "$PWD" -c nginx.conf &
until curl -sf http://127.0.0.1:8080/ >/dev/null; do sleep 1; done
echo "Serving http://127.0.0.1:8080/"
if [ "$1" = test ]; then
    dotnet test tests
else
    wait
fi
