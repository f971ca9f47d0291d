#!/usr/bin/env bash
#Starts the Parse server that ColorTiles saves to, on PostgreSQL, both on 127.0.0.1, and leaves them running.
#Installs what the machine lacks. Settings: PARSE_PORT, PG_PORT, PG_DATA.
set -eu
cd "$(dirname "$0")"
PARSE_PORT=${PARSE_PORT:-1337}
PG_PORT=${PG_PORT:-5433}
PG_DATA=${PG_DATA:-/tmp/colortiles-pgdata}
health=http://127.0.0.1:$PARSE_PORT/parse/health
curl -sf "$health" >/dev/null && exit 0
#Install PostgreSQL and parse-server
ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1 || { apt-get update -q && apt-get install -yq postgresql; }
[ -d node_modules/parse-server ] || npm ci --no-audit --no-fund
pg_bin=$(dirname "$(ls /usr/lib/postgresql/*/bin/pg_ctl | tail -n 1)")
#Start PostgreSQL in a data folder of its own
if [ ! -f "$PG_DATA/PG_VERSION" ]; then
	mkdir -p "$PG_DATA"
	chown postgres "$PG_DATA"
	su postgres -c "$pg_bin/initdb -D $PG_DATA -A trust" >/dev/null
fi
su postgres -c "$pg_bin/pg_ctl status -D $PG_DATA" >/dev/null ||
	su postgres -c "$pg_bin/pg_ctl start -w -D $PG_DATA -l $PG_DATA/log -o '-h 127.0.0.1 -p $PG_PORT -k /tmp'" >/dev/null
#Start parse-server
setsid nohup node_modules/.bin/parse-server --appId ColorTiles --masterKey "master$RANDOM$RANDOM" \
	--databaseURI "postgres://postgres@127.0.0.1:$PG_PORT/postgres" --host 127.0.0.1 --port "$PARSE_PORT" \
	--mountPath /parse --allowClientClassCreation true > parse-server.log 2>&1 < /dev/null &
for i in $(seq 60); do
	curl -sf "$health" >/dev/null && exit 0
	sleep 1
done
cat parse-server.log
exit 1
