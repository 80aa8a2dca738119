#!/bin/bash
# Installs the Debian packages that the build, the stand-ins and the tests need (run as root).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq mono-complete xvfb xauth libgdiplus fonts-wqy-zenhei fonts-droid-fallback gcc make pkg-config zlib1g-dev libxml2-dev libmono-2.0-dev openssl libreoffice-writer-nogui poppler-utils xdg-utils >/dev/null
