#!/bin/sh
# Builds the cnalib stand-in (see cnalib.c) with gcc into libcnalib.so.
# Usage: build.sh [output path]   (default: libcnalib.so beside this script)
set -e
dir=$(cd "$(dirname "$0")" && pwd)
out=${1:-$dir/libcnalib.so}
gcc -shared -fPIC -O1 -Wall -o "$out" "$dir/cnalib.c" -lpthread
