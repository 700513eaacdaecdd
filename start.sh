#!/usr/bin/env bash
# Starts the site: Mono's FastCGI server (mono-fastcgi-server4) behind nginx on 127.0.0.1:$PORT
# (default 8080), until it is stopped (Ctrl-C or a signal), then stops both.
# Build the libraries first (dotnet build MarginReport.sln). SITE_DIR is the site root (default
# src/); its database App_Data/margin.db is made from the schema and the sample data when missing.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${SITE_DIR:-$root/src}" && pwd)
port=${PORT:-8080}
fcgi_port=${FCGI_PORT:-$((port + 1000))}

db=$site/App_Data/margin.db
if [ ! -f "$db" ]; then
    cat "$site/App_Data/schema.sql" "$site/stubs/sample-data.sql" | sqlite3 "$db"
fi

run=$(mktemp -d)
chmod 755 "$run"
mkdir -m 777 "$run/tmp"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/tmp;
    client_body_buffer_size 1m;
    fastcgi_temp_path $run/tmp;
    server {
        listen 127.0.0.1:$port;
        location / {
            fastcgi_pass 127.0.0.1:$fcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
        }
    }
}
CONF

pids=()
stop() {
    kill "${pids[@]}" 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$run"
}
trap stop EXIT
trap 'exit 0' INT TERM

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi_port" &
pids+=($!)
nginx -e "$run/error.log" -c "$run/nginx.conf" &
pids+=($!)
echo "Site: http://127.0.0.1:$port/stubs/SignIn.aspx"
wait
