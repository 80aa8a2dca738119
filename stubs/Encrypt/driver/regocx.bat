#!/bin/sh
# Stand-in for the CA lock driver's regocx.bat, which registers the signature and PDF controls
# (iSignatureManage.ocx, iWebPDF.ocx, copied beside it at start-up) with regsvr32. Mono has no COM
# registry, so there is nothing to register: it checks that the controls are in place.
dir=$(dirname "$0")
for f in iSignatureManage.ocx iWebPDF.ocx; do
    if [ ! -f "$dir/$f" ]; then
        echo "regocx: $dir/$f is missing" >&2
        exit 1
    fi
done
exit 0
