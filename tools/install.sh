#!/bin/bash
# Installs the Debian packages that the build, the stand-ins and the tests need (run as root).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq mono-complete xvfb xauth libgdiplus fonts-wqy-zenhei gcc zlib1g-dev >/dev/null
