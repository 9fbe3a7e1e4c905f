#!/bin/bash
# Builds, starts FreeRADIUS on its own users file and checks what the program prints.
cd "$(dirname "$0")/.." && dotnet build -v q || exit 1
command -v freeradius >/dev/null || { apt-get update && apt-get install -y freeradius; } || exit 1
cat > /etc/freeradius/3.0/mods-config/files/authorize <<'USERS'
alice Cleartext-Password := "123456"
bob Response-Packet-Type := Access-Challenge
	Reply-Message := "Enter the code"
USERS
freeradius || exit 1
trap 'kill $(cat /var/run/freeradius/freeradius.pid)' EXIT
passed=0 failed=0 server="127.0.0.1 testing123"
check()
{
    if { dotnet bin/Debug/net10.0/SecuRadDemo.dll "${@:2}"; echo $?; } | tr '\n' ' ' | grep -qF "$1"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $*"; fi
}
check "Maxwaittime 1" $server alice
check "Authentication succeed!! 0" $server alice 123456
check "Enter the code" $server bob 000000 1812
check Rejected $server alice 000000
check "No answer" $server alice 123456 1899 1
echo "$passed passed, $failed failed"
[ $failed = 0 ]
