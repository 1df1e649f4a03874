#!/usr/bin/env bash
# Starts the program against the stand-in mail server, stubs/smtp_server.py, on localhost:587.
# Usage: bash stubs/run.sh TO SUBJECT CONTENT
set -e
cd "$(dirname "$0")/.."
dir=$(mktemp -d)
export XDG_CONFIG_HOME=$dir EmailSMTPClient=localhost EmailNetworkCredentialsPassword=stand-in-password
openssl req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
    -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
cert-sync --quiet --user "$dir/cert.pem"
/usr/bin/python3 stubs/smtp_server.py "$dir/cert.pem" "$dir/key.pem" no-reply@mailer.example "$EmailNetworkCredentialsPassword" &
trap "kill $!; rm -rf '$dir'" EXIT
for i in {1..100}; do (: </dev/tcp/localhost/587) 2>/dev/null && break; sleep 0.1; done
mono src/bin/Debug/net48/ServiceTerminator1.exe "$@"
