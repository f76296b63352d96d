#!/bin/sh
# Stand-in for the controller's upload tool, which these machines lack. Copy it into the
# project folder (with its run bit). The program starts it there without arguments; it only
# says which compiled files it would upload to the controller.

dir=.
if [ -d BIN ]; then
    dir=BIN
fi

echo "Upload: would upload these files from $(pwd)/$dir to the controller:"
ls "$dir"/*.pk 2>/dev/null || echo "Upload: no .pk file, compile first"
exit 0
