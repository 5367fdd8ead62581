#!/usr/bin/env bash
# Builds the site and the stand-ins, then starts the SQL Server stand-in, fastcgi-mono-server4 and nginx
# on 127.0.0.1. Ctrl-C (or SIGTERM) stops everything it started.
#   PORT      web port (default 8080)
#   SQL_PORT  SQL Server stand-in port (default 1433)
#   FCGI_PORT FastCGI port between nginx and Mono (default 9000)
#   DATA      data folder: databases and the site's writable tree (default .data)
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
SQL_PORT=${SQL_PORT:-1433}
FCGI_PORT=${FCGI_PORT:-9000}
DATA=${DATA:-$root/.data}
mkdir -p "$DATA"
DATA=$(cd "$DATA" && pwd)

# Build (serialised, so that several instances may start at once).
(
  flock 9
  dotnet build "$root/src/FenlaBex.csproj" -nologo -v q
  dotnet build "$root/stubs/SqlServer" -c Release -nologo -v q -o "$root/stubs/SqlServer/out"
) 9>"$root/.build.lock"

# The site runs from a tree of links to src/ inside the data folder, so that uploads and Admin/Items.xml
# stay with the data, and Web.config can point at this instance's SQL Server port.
site=$DATA/site
mkdir -p "$site"
cp -rsn "$root/src/." "$site/"
rm -rf "$site/obj"
rm -f "$site/Web.config"
sed "s/127\.0\.0\.1,1433/127.0.0.1,$SQL_PORT/g" "$root/src/Web.config" > "$site/Web.config"
[ -L "$site/Admin/Items.xml" ] && cp --remove-destination "$root/src/Admin/Items.xml" "$site/Admin/Items.xml"

tmp=$(mktemp -d)
pids=()
stop() {
  trap - INT TERM EXIT
  for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
  wait 2>/dev/null || true
  rm -rf "$tmp"
}
trap stop INT TERM EXIT

wait_port() {
  for _ in $(seq 1 900); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.2
  done
  echo "run.sh: nothing listens on port $1" >&2; exit 1
}

# SQL Server stand-in (stubs/SqlServer); the db/ scripts run once, when the data folder is new.
init=()
for f in schema procedures seed seed_cn; do init+=(--init "FenlaBex=$root/db/$f.sql"); done
for f in schema procedures seed seed_en; do init+=(--init "FenlaBexEn=$root/db/$f.sql"); done
dotnet "$root/stubs/SqlServer/out/SqlServer.dll" --port "$SQL_PORT" --data "$DATA/db" "${init[@]}" &
pids+=($!)
wait_port "$SQL_PORT"

# ASP.NET under Mono, over FastCGI.
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog=false &
pids+=($!)
wait_port "$FCGI_PORT"

# nginx: static files from the site, ASP.NET requests to Mono, the client-side stand-ins from stubs/.
mkdir -p "$tmp/logs"
cat > "$tmp/nginx.conf" <<CONF
user $(id -un);
worker_processes 1;
pid $tmp/nginx.pid;
error_log $tmp/logs/error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 50m;
  client_body_temp_path $tmp/body;
  fastcgi_temp_path $tmp/fastcgi;
  proxy_temp_path $tmp/proxy;
  uwsgi_temp_path $tmp/uwsgi;
  scgi_temp_path $tmp/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $site;
    index Default.aspx;
    location /bin/ { deny all; }
    location = /js/dtree.js { alias $root/stubs/dtree/dtree.js; }
    location = /js/calendar.js { alias $root/stubs/calendar/calendar.js; }
    location ~* \.(aspx|ascx|ashx|axd|asax|config|cs|csproj)\$ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -p "$tmp" -c "$tmp/nginx.conf" -g 'daemon off;' &
pids+=($!)
wait_port "$PORT"

echo "FenlaBex site: http://127.0.0.1:$PORT/Default.aspx  (admin: http://127.0.0.1:$PORT/Admin/LV/login.aspx)"
wait -n "${pids[@]}"
