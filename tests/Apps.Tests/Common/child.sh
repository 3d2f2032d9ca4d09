#!/bin/sh
# A helper process for the ProcessHost tests: reports its level, then echoes each "gain N" it reads.
echo "level 5"
while read key value; do
  if [ "$key" = "exit" ]; then exit 0; fi
  if [ "$value" = "-1" ]; then echo "broken" >&2; exit 3; fi
  echo "level $value"
done
