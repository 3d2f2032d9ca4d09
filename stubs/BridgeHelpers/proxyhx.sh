#!/bin/sh
# Stand-in for the Bridge's transcoding proxy (not available here). Its one GPU encodes H264 and HEVC (8 bit) and
# decodes H264. With -test it lists that and ends; otherwise it reads the codec and bitrate (Mbit/s a channel) of
# its destination config, reports two channels at that bitrate, or that it can't open an encoder for a codec its
# GPU lacks, reports again on "bitrate", and stops on "exit".
if [ "$1" = "-test" ]; then
  echo "GPU is Test GPU"
  echo "H264 encoding is supported"
  echo "H264 decoding is supported"
  echo "HEVC encoding is supported"
  echo "HEVC decoding is not supported"
  exit 0
fi
while [ $# -gt 0 ]; do
  case "$1" in -src_config) src=$2 ;; -dst_config) dst=$2 ;; esac
  shift
done
for config in "$src" "$dst"; do
  [ -f "$config" ] || { echo "missing config $config" >&2; exit 2; }
done
codec=$(sed -n 's/.*"codec": *"\([^"]*\)".*/\1/p' "$dst")
report() {
  case "$codec" in
    *hevc10*) echo "Unable to open a GPU encoder for this channel" ;;
    *) awk -v rate="$1" 'BEGIN { video = int(rate * 2000); printf "VidH=2ch rate=%dkbit. VidL=0ch rate=0kbit. Aud=2ch rate=256kbit. Total=%dkbit.\n", video, video + 256 }' ;;
  esac
  echo "ProcessVideoEncode=12.5%"
}
report "$(sed -n 's/.*"bitrate": *\([0-9.]*\).*/\1/p' "$dst")"
while read key value; do
  case "$key" in
    exit) exit 0 ;;
    bitrate) report "$value" ;;
  esac
done
