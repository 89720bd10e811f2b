#!/usr/bin/env bash
# Builds the site and serves it under Mono behind nginx at 127.0.0.1:$PORT (8080 unless set).
# "./site.sh test" waits until the site answers, runs the tests against it, then stops it.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD/src port=${PORT:-8080}
fcgi=$((port + 1)) run=/tmp/mvcapplication2-$port
dotnet build tests -v q -nologo
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:$root/ /socket=tcp:127.0.0.1:$fcgi > "$run/mono.log" 2>&1 &
mono=$!
nginx -c "$run/nginx.conf" -g "daemon off;" &
web=$!
trap 'kill $mono $web 2> /dev/null' EXIT
trap exit INT TERM
echo "Serving http://127.0.0.1:$port/"
[ "${1:-}" = test ] || { wait; exit; }
for i in $(seq 90); do
    curl -sf -m 30 -o /dev/null "http://127.0.0.1:$port/" && break
    sleep 2
done
SITE_URL=http://127.0.0.1:$port/ dotnet test tests --no-build
