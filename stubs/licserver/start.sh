#!/usr/bin/env bash
# Starts the stand-in for the maker's licence server, which always refuses (see server.py).
# Run as root; safe to run again. It points lic-server.example at this machine in /etc/hosts,
# makes a self-signed certificate for that name once and has Debian (and, through
# ca-certificates-mono, Mono) trust it, then starts the server in the background.
# The certificate and its key are made here at run time and live outside the repository.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
host=lic-server.example
state=/var/lib/lic-server-stand-in

grep -qE "^127\.0\.0\.1[[:space:]]+$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts

if [ ! -f "$state/cert.pem" ]; then
  mkdir -p "$state"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$host" \
    -addext "subjectAltName=DNS:$host" -keyout "$state/key.pem" -out "$state/cert.pem" 2>/dev/null
  cp "$state/cert.pem" "/usr/local/share/ca-certificates/$host.crt"
  update-ca-certificates >/dev/null
fi

if ! (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null; then
  nohup python3 "$here/server.py" "$state/cert.pem" "$state/key.pem" >> "$state/server.log" 2>&1 &
  for _ in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && break
    sleep 0.2
  done
fi
(exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null || { echo "licence server stand-in did not start; see $state/server.log" >&2; exit 1; }
echo "licence server stand-in: https://$host/ on 127.0.0.1:443, requests logged to $state/server.log"
