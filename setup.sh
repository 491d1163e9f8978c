#!/bin/bash
# Installs what MonoGame 3.8.3 (DesktopGL) and its content builder need on Debian.
# Run as root; running it again changes nothing.
set -e

PACKAGES="xvfb xauth fontconfig fonts-dejavu-core ffmpeg libfreeimage-dev libfreetype-dev libsdl2-2.0-0 libopenal-dev"

if ! dpkg -s $PACKAGES > /dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $PACKAGES
fi

# The content builder calls these names for every audio item.
ln -sf "$(command -v ffmpeg)" /usr/local/bin/mgcb-ffmpeg
ln -sf "$(command -v ffprobe)" /usr/local/bin/mgcb-ffprobe
