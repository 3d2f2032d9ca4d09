#!/bin/sh
# Stand-in for the discovery service program (not available here): reports the port it listens on and stops on "exit".
echo "port: 5960"
while read key value; do
  [ "$key" = "exit" ] && exit 0
done
