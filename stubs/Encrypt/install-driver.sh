#!/bin/sh
# Installs the stand-in CA lock driver files (driver/) where Program.CheckZuJian looks for them.
# Under Mono, Environment.GetFolderPath(SpecialFolder.System) is "", so the program looks for
# "\NjEptFileVersion.ini", "\EnCrypt.dll", "\regocx.bat" and "\FutureCellCtrl\a\*.ocx"; with
# MONO_IOMAP=all these are /NjEptFileVersion.ini and so on, in the root folder. Usage:
#   install-driver.sh [target folder, default /]
set -e
SRC="$(cd "$(dirname "$0")" && pwd)/driver"
DEST="${1:-/}"
mkdir -p "$DEST/FutureCellCtrl/a"
cp "$SRC/NjEptFileVersion.ini" "$SRC/EnCrypt.dll" "$DEST/"
cp "$SRC/regocx.bat" "$DEST/"
chmod +x "$DEST/regocx.bat"
cp "$SRC/FutureCellCtrl/a/iSignatureManage.ocx" "$SRC/FutureCellCtrl/a/iWebPDF.ocx" "$DEST/FutureCellCtrl/a/"
echo "CA lock driver files installed in $DEST"
