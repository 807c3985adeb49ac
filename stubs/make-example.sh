#!/bin/sh
# Example data for the stand-in device: a flash file holding a product line and older version
# pages, and an update package with newer versions. For trying the program (README).
# usage: stubs/make-example.sh FLASH PACKAGE_DIR [MODEL] [FLASH_SIZE]
#   FLASH       the UMSPT_FLASH value; lun 0 is written to FLASH.0
#   MODEL       #72, #92, #117 (the dongle) or #142; "" leaves the product line blank
set -e
flash=$1.0 package=$2 model=${3-#72} size=${4:-64K}
marker='[QuaroRio firmware version record: the version follows.]'

page() { # page ADDRESS TEXT: a 256-byte page, the text then '=' fill
    { printf '%s' "$2"; printf '%256s' '' | tr ' ' '='; } | head -c 256 |
        dd of="$flash" bs=1 seek=$(($1)) conv=notrunc status=none
}
image() { # image NAME SIZE VERSION: 0xFF bytes holding the marker, the version and a NUL
    head -c "$2" /dev/zero | tr '\0' '\377' > "$package/$1"
    printf '%s%s\0' "$marker" "$3" | dd of="$package/$1" bs=1 seek=16 conv=notrunc status=none
}

mkdir -p "$(dirname "$flash")" && rm -f "$flash" && truncate -s "$size" "$flash" && mkdir -p "$package"
[ -z "$model" ] || printf 'QuaroRio,%s,Quaro,0001,STM32,1.0' "$model" | dd of="$flash" conv=notrunc status=none
if [ "$model" = "#117" ]; then
    page 0x100 'QuaroRio dongle GPS firmware ver=4.1.1=251101'
    image BootHeader.bin 1024 'QuaroRio dongle GPS firmware ver=4.1.2='
    image ImageData.bin 2048 '261214'
else
    page 0x100 "$marker#1282"'251101#1273'
    page 0x200 "$marker#1282"'25110100'
    image BootHeader.bin 1024 '261214#1273'
    image BootLoader.bin 1024 '26121401'
    image ImageData.bin 4096 'image'
    image ChecksumData.bin 512 'checksum'
fi
