#!/bin/sh
# Stand-in for the Bridge's link program (not available here): takes the path of its bridge.json, reports a
# link with one client and its traffic, answers a "conntest" with the buffer that the bitrate it asks for (bytes a
# second) needs on that link (its 250000 bytes a second), and stops on "exit".
[ -f "$(echo "$1" | tr -d '"')" ] || { echo "missing config $1" >&2; exit 2; }
echo "Connected=1 ActiveConnections=1 Warmup=0 MaxBufferDelay=2000 ConnTest=1"
echo "Send=125000Bps Receive=250000Bps Rtt=350us SendLostPackets=2"
while read key value; do
  case "$key" in
    exit) exit 0 ;;
    conntest) rate=${value%% *}; [ "$rate" -gt 0 ] && echo "ConnTestResult TotalMaxBufferNeeded=$((rate / 250))ms." ;;
  esac
done
