#!/bin/sh
# Stand-in for the Bridge's port test (not available here): reports a public address and a refused outside connection.
echo "public address: 203.0.113.7"
echo "external connection: failed"
