#!/usr/bin/env bash
# Builds the stand-ins of the card readers' vendor libraries into lib/ (one .so per library).
# The project copies lib/*.so to its output, where its .dll.config maps the DLL names to them.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p lib
for lib in OUR_MIFARE mi dcrf32 HxgcDeviceApi_J10 WltRS SSSE32 mtx_32 ICDLL ThirdInOne SynIDCardAPI; do
  gcc -shared -fPIC -O2 -Wall -Wno-unused-parameter -o "lib/lib$lib.so" "$lib.c" cardrw_stub.c
done
