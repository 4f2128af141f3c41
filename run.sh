#!/usr/bin/env bash
# ./run.sh       builds and starts the site at http://127.0.0.1:8080/ on src/App_Data/SolreTor.db
# ./run.sh test  builds, starts the site on a new database, runs the tests and stops
set -e
cd "$(dirname "$0")"
dotnet build src/SolreTor.csproj
dotnet build stubs/SqlServer/SqlServer.csproj
db=$PWD/src/App_Data/SolreTor.db
[ "$1" = test ] && db=$(mktemp -u /tmp/SolreTor.XXXXXX.db) && export SOLRETOR_DB=$db
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
dotnet stubs/SqlServer/bin/SqlServer.dll 1433 src/App_Data/SolreTor.sql "$db" &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
mkdir -p /tmp/solretor-nginx
nginx -p "$PWD" -c nginx.conf &
curl -sf --retry 120 --retry-delay 1 --retry-all-errors -o /dev/null http://127.0.0.1:8080/
echo "Serving http://127.0.0.1:8080/"
if [ "$1" = test ]; then
    dotnet test tests
else
    wait
fi
