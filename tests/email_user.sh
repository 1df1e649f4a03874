#!/usr/bin/env bash
# EmailUser through stubs/run.sh: two comma-separated recipients, a subject and HTML content
# must reach the stand-in mail server.
cd "$(dirname "$0")/.."
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
mkfifo "$dir/in"
timeout 60 bash stubs/run.sh "a@example.test, b@example.test" "Test subject" "<p>Hi <b>there</b></p>" \
    <"$dir/in" >"$dir/out" 2>&1 &
exec 3>"$dir/in"
for i in {1..300}; do grep -q "Hi <b>there" "$dir/out" && break; sleep 0.1; done
exec 3>&-
wait
cat "$dir/out"
for want in a@example.test b@example.test "Subject: Test subject" "Content-Type: text/html" "<p>Hi <b>there</b></p>"; do
    grep -qF "$want" "$dir/out" || { echo "missing: $want"; echo "0 passed, 1 failed"; exit 1; }
done
echo "1 passed, 0 failed"
