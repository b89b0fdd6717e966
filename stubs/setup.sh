#!/bin/sh
set -e
cd "$(dirname "$0")"
command -v mono >/dev/null || { apt-get update && apt-get install -y mono-devel; }
mkdir -p bin
mcs -out:bin/InstallUtil.exe -r:System.Configuration.Install InstallUtil/InstallUtil.cs
