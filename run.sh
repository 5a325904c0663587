#!/usr/bin/env bash
# Starts MariaDB if it isn't running and creates the PrintManager database from the schema file;
# then `run.sh test` builds and runs the tests, `run.sh example ARGS` builds and runs the example.
set -e
cd "$(dirname "$0")"
service mariadb status >/dev/null || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS PrintManager; CREATE USER IF NOT EXISTS pm IDENTIFIED BY 'pm'; GRANT ALL ON PrintManager.* TO pm"
mariadb PrintManager < src/PrintManager/schema.sql
case "$1" in
  test)
    dotnet build tests
    mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -noshadow;;
  example)
    dotnet build example
    mono example/bin/Debug/net48/example.exe "${@:2}";;
esac
