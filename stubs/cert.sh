#!/usr/bin/env bash
# Client certificate for CashStarWebRequest, which looks up CertSubjectName in the LocalMachine "My"
# store with validOnly = true. Makes a self-signed certificate with that subject (openssl) and, when it
# is not there yet, installs it where Mono reads that store (/usr/share/.mono/certs/MY, DER) and trusts
# it (cert-sync; run as root). Usage: cert.sh [subject name]
set -euo pipefail
subject=${1:-mars-cashstar-client}
store=/usr/share/.mono/certs/MY
[ -f "$store/$subject.cer" ] && exit 0
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$subject" \
  -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
mkdir -p "$store"
openssl x509 -in "$dir/cert.pem" -outform der -out "$store/$subject.cer"
# An earlier certificate of that subject, still trusted, would stand in for the new one (same issuer name
# in the legacy store, same file name in the BTLS store).
for old in /usr/share/.mono/certs/Trust/* /usr/share/.mono/new-certs/Trust/*; do
  openssl x509 -inform "$([[ $old == *.cer ]] && echo der || echo pem)" -in "$old" -noout -subject 2>/dev/null \
    | grep -qx "subject=CN = $subject" && rm -f "$old"
done
# cert-sync takes its list as the whole trust store when the list adds nothing: hand it the system's too.
cat /etc/ssl/certs/ca-certificates.crt "$dir/cert.pem" > "$dir/trust.pem" 2>/dev/null || cp "$dir/cert.pem" "$dir/trust.pem"
cert-sync "$dir/trust.pem" >/dev/null
