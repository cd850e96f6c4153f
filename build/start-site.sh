#!/usr/bin/env bash
# Sert un site web (racine déjà compilée) sur http://localhost:PORT : fastcgi-mono-server4 derrière nginx,
# au premier plan. Ctrl-C arrête les deux. Usage : build/start-site.sh <racine du site> <port>
set -euo pipefail
racine=$(cd "$1" && pwd); port=$2; fcgi=$((port + 1000))
tmp=/tmp/site-$port; mkdir -p "$tmp"
sed "s#TMP#$tmp#g; s#PORT#$port#g; s#ROOT#$racine#g; s#FCGI#$fcgi#g" "$(dirname "$0")/nginx.conf" > "$tmp/nginx.conf"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$racine" /socket=tcp:127.0.0.1:$fcgi > "$tmp/fastcgi.log" 2>&1 &
mono_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait' INT TERM EXIT
nginx -c "$tmp/nginx.conf" -p "$tmp" &
nginx_pid=$!
echo "Site $racine servi sur http://localhost:$port (Ctrl-C pour arrêter)"
wait $nginx_pid
