#!/usr/bin/env bash
# Builds the site's Bin (the stand-ins in stubs/ and Npgsql), prepares the PostgreSQL database (stubs/sqlserver.sql,
# App_Data/schema.sql) and starts fastcgi-mono-server4 behind nginx on 127.0.0.1:8080, then prints the page's address.
set -e
cd "$(dirname "$0")"
root=$PWD/src/CoeMod
mkdir -p "$root/Bin"
mcs -nologo -t:library -r:System.Web.dll -out:"$root/Bin/AjaxControlToolkit.dll" stubs/AjaxControlToolkit.cs
mcs -nologo -t:library -r:System.Web.dll -r:System.Xml.dll -out:"$root/Bin/FarPoint.Web.Spread.dll" stubs/FarPoint.Web.Spread.cs
dotnet build stubs/Npgsql.csproj -nologo -v q -o "$root/Bin" > /tmp/coemod-build.log || { cat /tmp/coemod-build.log; exit 1; }

cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
pg_ctlcluster $cluster start 2>/dev/null || true
as_postgres() { runuser -u postgres -- psql -qtA -c "$1"; }
[ "$(as_postgres "select 1 from pg_roles where rolname='coemod'")" = 1 ] || as_postgres "create role coemod login password 'coemod'"
[ "$(as_postgres "select 1 from pg_database where datname='coemod'")" = 1 ] || as_postgres "create database coemod owner coemod"
PGPASSWORD=coemod psql -h 127.0.0.1 -U coemod -d coemod -q -v ON_ERROR_STOP=1 -f stubs/sqlserver.sql -f "$root/App_Data/schema.sql" 2>&1 | grep -v NOTICE || true

pkill -f fastcgi-mono-server4 2>/dev/null || true
while pgrep -f fastcgi-mono-server4 > /dev/null; do sleep 0.2; done
[ -f /tmp/coemod-nginx.pid ] && kill "$(cat /tmp/coemod-nginx.pid)" 2>/dev/null || true
while [ -f /tmp/coemod-nginx.pid ] && kill -0 "$(cat /tmp/coemod-nginx.pid)" 2>/dev/null; do sleep 0.2; done
cat > /tmp/coemod-nginx.conf <<CONF
pid /tmp/coemod-nginx.pid;
error_log /tmp/coemod-nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
setsid nohup fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:9000 > /tmp/coemod-fastcgi.log 2>&1 < /dev/null &
nginx -c /tmp/coemod-nginx.conf
url=http://127.0.0.1:8080/CoeMod/OverallSubjectWisePartWiseRankList.aspx
for i in $(seq 1 120); do curl -sf -o /dev/null "$url" && break; sleep 1; done
echo "$url"
