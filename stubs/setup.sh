#!/bin/sh
set -e
cd "$(dirname "$0")"
command -v mcs >/dev/null || { apt-get update && apt-get install -y mono-devel; }
mkdir -p "bin/Microsoft Silverlight"
mcs -out:bin/InstallUtil.exe -r:System.Configuration.Install InstallUtil/InstallUtil.cs
mcs -out:"bin/Microsoft Silverlight/sllauncher.exe" sllauncher/SLLauncher.cs
ln -sf "Microsoft Silverlight/sllauncher.exe" 'bin/\Microsoft Silverlight\sllauncher.exe'
