#!/bin/bash
# Stand-in for the Bridge's port test (not available here): reports this machine's address as the public one, then,
# after a second for each retry (-retries) unless "exit" comes first, the outside connection: made when the port
# asked for (-local_port) can be opened here, that is when nothing listens on it yet.
while [ $# -gt 0 ]; do
  case "$1" in -local_port) port=$2 ;; -retries) retries=$2 ;; esac
  shift
done
echo "public address: $(hostname -I | cut -d' ' -f1)"
read -t "${retries:-0}" key && [ "$key" = exit ] && exit 0
if awk -v port="$(printf '%04X' "$port")" '$4 == "0A" && substr($2, index($2, ":") + 1) == port { found = 1 } END { exit !found }' /proc/net/tcp /proc/net/tcp6; then
  echo "external connection: failed"
else
  echo "external connection: succeeded"
fi
