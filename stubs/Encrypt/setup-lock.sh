#!/bin/sh
# Stand-in for issuing a CA USB lock: makes the software lock that the Encrypt stand-in reads.
# One RSA key pair (2048 bit) with two self-signed certificates on it: a signing certificate
# (sign.pfx, with the private key) and an encryption certificate (enc.cer). The unit name is the
# certificates' O=; lock.ini holds the lock serial. Usage:
#   setup-lock.sh [unit name] [serial]        (folder: $CALOCK_DIR, default ~/.calock)
# An existing lock is kept; delete the folder to make a new one. Needs openssl.
set -e
DIR="${CALOCK_DIR:-$HOME/.calock}"
UNIT="${1:-测试招标代理有限公司}"
SERIAL="${2:-1000000001}"
if [ -f "$DIR/lock.ini" ]; then
    echo "CA lock already present in $DIR"
    exit 0
fi
mkdir -p "$DIR"
chmod 700 "$DIR"
TMP=$(mktemp -d)
trap 'rm -rf "$TMP"' EXIT
openssl genrsa -out "$TMP/key.pem" 2048 2>/dev/null
openssl req -new -x509 -utf8 -key "$TMP/key.pem" -out "$TMP/sign.pem" -days 3650 -set_serial 1 \
    -subj "/CN=$UNIT/O=$UNIT/serialNumber=$SERIAL" \
    -addext "keyUsage=critical,digitalSignature,nonRepudiation"
openssl req -new -x509 -utf8 -key "$TMP/key.pem" -out "$TMP/enc.pem" -days 3650 -set_serial 2 \
    -subj "/CN=$UNIT/O=$UNIT/serialNumber=$SERIAL" \
    -addext "keyUsage=critical,keyEncipherment,dataEncipherment"
# Mono reads PKCS#12 with the older (3DES, SHA-1 MAC) encryption only; the file has no password.
openssl pkcs12 -export -in "$TMP/sign.pem" -inkey "$TMP/key.pem" -out "$DIR/sign.pfx" -passout pass: \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
openssl x509 -in "$TMP/enc.pem" -outform DER -out "$DIR/enc.cer"
printf 'Serial=%s\nUnitName=%s\n' "$SERIAL" "$UNIT" > "$DIR/lock.ini"
chmod 600 "$DIR"/*
echo "CA lock made in $DIR (unit $UNIT, serial $SERIAL)"
