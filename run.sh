#!/bin/sh
# Starts EltaTix the way a user would: builds it, sets up the EB support tool stand-in
# (stubs/EBSupportTool, again on every start, keeping its data) and its font, puts the update file beside
# EltaTix.exe (the example GSCN3 unless another file is given) and starts the program from its folder.
set -e
cd "$(dirname "$0")"
top=$(pwd)
file=$(realpath "${1:-EltaTix/example/GSCN3}")
dotnet build EltaTix.sln -v q -nologo
(cd stubs/EBSupportTool/bin/Debug/net48 && mono FURIWAKE.exe)
cd EltaTix/bin/Debug/net48
rm -f GSCN0 GSCN3 GSCN4 GSCN5 GSCN6 GSCN7 GSCN8
cp "$file" .
FONTCONFIG_FILE="$top/stubs/fonts.conf" MONO_IOMAP=all exec mono EltaTix.exe
