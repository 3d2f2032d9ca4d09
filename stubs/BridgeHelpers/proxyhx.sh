#!/bin/sh
# Stand-in for the Bridge's transcoding proxy (not available here). With -test it lists one GPU and its codecs
# and ends; otherwise it reads its two config files, reports its channels twice and its GPU load, and stops on "exit".
if [ "$1" = "-test" ]; then
  echo "GPU is Test GPU"
  echo "H264 encoding is supported"
  echo "H264 decoding is supported"
  echo "HEVC encoding is supported"
  echo "HEVC decoding is not supported"
  exit 0
fi
echo "VidH=2ch rate=4000kbit. VidL=1ch rate=500kbit. Aud=2ch rate=256kbit. Total=4756kbit."
echo "VidH=2ch rate=4040kbit. VidL=1ch rate=500kbit. Aud=2ch rate=256kbit. Total=4796kbit."
echo "ProcessVideoEncode=12.5%"
while read key value; do
  [ "$key" = "exit" ] && exit 0
done
