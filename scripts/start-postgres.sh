# Starts a throwaway PostgreSQL cluster on 127.0.0.1 at a free port (initdb in a temp folder as the
# postgres user), creates the database "face" with the data layer's schema and exports
# FACE_RECOGNITION_DB, the connection string in the host's OLE DB form that tests and runs read.
# Use it from the repository root after the build: . scripts/start-postgres.sh
if ! ls -d /usr/lib/postgresql/*/bin >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
pg_bin=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
pg_dir=$(mktemp -d)
chown postgres "$pg_dir"
pg_port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
su postgres -c "$pg_bin/initdb -D $pg_dir/data -A trust -U postgres" >/dev/null
su postgres -c "$pg_bin/pg_ctl -D $pg_dir/data -l $pg_dir/log -w -o '-c listen_addresses=127.0.0.1 -p $pg_port -k $pg_dir' start" >/dev/null
"$pg_bin/psql" -q -h 127.0.0.1 -p "$pg_port" -U postgres -c "CREATE DATABASE face"
"$pg_bin/psql" -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$pg_port" -U postgres -d face -f out/Modules/FaceRecognition/FaceModel.sql
export FACE_RECOGNITION_DB="Provider=SQLOLEDB.1;Data Source=127.0.0.1,$pg_port;Initial Catalog=face;User ID=postgres"
echo "PostgreSQL on 127.0.0.1:$pg_port (data in $pg_dir); FACE_RECOGNITION_DB=$FACE_RECOGNITION_DB"
