#!/usr/bin/env bash
# Installs what the build and the tests need when it is missing: the dotnet SDK must be on PATH;
# this adds Mono's class libraries and a 32-bit Mono runtime unpacked into .mono32/ (i386 on
# amd64, armhf on arm64), because every native layout of the library assumes 4-byte pointers.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
DIR="$ROOT/.mono32"
case "$(dpkg --print-architecture)" in
  amd64) ARCH=i386; GCC=libgcc-s1 ;;
  arm64) ARCH=armhf; GCC=libgcc-s1 ;;
  *) echo "unsupported machine: $(dpkg --print-architecture)" >&2; exit 1 ;;
esac
if [ ! -f /usr/lib/mono/4.5/mscorlib.dll ]; then
  apt-get update && apt-get install -y --no-install-recommends mono-devel
fi
if ! dpkg --print-foreign-architectures | grep -qx "$ARCH" || ! dpkg -s "libc6:$ARCH" >/dev/null 2>&1; then
  dpkg --add-architecture "$ARCH" && apt-get update
  apt-get install -y --no-install-recommends "libc6:$ARCH" "zlib1g:$ARCH" "$GCC:$ARCH" "libgssapi-krb5-2:$ARCH"
fi
if [ ! -x "$DIR/root/usr/bin/mono-sgen" ]; then
  mkdir -p "$DIR"
  cd "$DIR"
  apt-get download "mono-runtime-sgen:$ARCH" "mono-runtime-common:$ARCH"
  for f in *.deb; do dpkg -x "$f" "$DIR/root"; done
  rm -f ./*.deb
fi
sed "s#\$mono_libdir#$DIR/root/usr/lib#g" "$DIR/root/etc/mono/config" > "$DIR/root/etc/mono/config32"
