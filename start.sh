#!/bin/bash
# Builds Ads_Post and serves it on http://127.0.0.1:8080/ (nginx + fastcgi-mono-server4) until stopped.
# "./start.sh test" serves a copy on a fresh database on port 8081, runs the tests and exits with their code.
set -e
cd "$(dirname "$0")"
pkgs="mono-devel mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil sqlite3"
dpkg -s $pkgs >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $pkgs; }
dotnet build src/Ads_Post.csproj -nologo -v q
root=$PWD/src port=8080
run=$(mktemp -d)
if [ "$1" = test ]; then
  dotnet build tests/Ads_Post.Tests.csproj -nologo -v q
  cp -r src "$run/site"; root=$run/site port=8081
  rm -f "$root/App_Data/Ads_Post.db"
fi
[ -f "$root/App_Data/Ads_Post.db" ] || sqlite3 "$root/App_Data/Ads_Post.db" < "$root/App_Data/Schema.sql"
cat > "$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$port;
    root $root;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1000));
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$((port + 1000)) &
mono=$!
nginx -c "$run/nginx.conf" -g "daemon off;" &
web=$!
trap 'kill $web $mono 2>/dev/null; wait; rm -rf "$run"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:$port/ && break; sleep 1; done
echo "Ads_Post serves http://127.0.0.1:$port/"
if [ "$1" = test ]; then
  ADS_POST_URL=http://127.0.0.1:$port ADS_POST_DB=$root/App_Data/Ads_Post.db mono ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests/bin/Ads_Post.Tests.dll
else
  wait $mono
fi
