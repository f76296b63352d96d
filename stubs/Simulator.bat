#!/bin/sh
# Stand-in for the controller's simulator, which these machines lack. Copy it into the
# project folder (with its run bit). The program starts it there without arguments; it only
# says which compiled files the simulator would run.

dir=.
if [ -d BIN ]; then
    dir=BIN
fi

echo "Simulator: would simulate the controller with these files from $(pwd)/$dir:"
ls "$dir"/*.pk 2>/dev/null || echo "Simulator: no .pk file, compile first"
exit 0
