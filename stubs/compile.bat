#!/bin/sh
# Stand-in for the controller's compile script, which these machines lack: it compiles
# nothing. Copy it into the project folder (with its run bit) as the compile script named in
# Options (compile.bat). The program runs it there, without arguments, after writing the
# generated files. It checks them and leaves what CheckCompileResult reads: <app>.pk and
# <ui>.pk, named after the app and ui entries of AGF_Package.rc, beside it (BIN when that
# folder exists). Each .pk is the generated sources of its part, gzip-packed.

dir=.
if [ -d BIN ]; then
    dir=BIN
fi
cd "$dir" || exit 1

for f in AGF_Package.rc AGF_SetEnv.bat AGF_Define.c AGF_MenuDef.c; do
    if [ ! -f "$f" ]; then
        echo "compile: $dir/$f is missing, generate the sources first" >&2
        exit 1
    fi
done

# AGF_SetEnv.bat holds "set NAME=value" lines; AGF_Package.rc names the app and ui objects.
model=$(sed -n 's/\r$//; s/^set UsedModel=//p' AGF_SetEnv.bat)
languages=$(sed -n 's/\r$//; s/^set LANGUAGE_\([^=]*\)=.*/\1/p' AGF_SetEnv.bat | tr '\n' ' ')
app=$(sed -n 's/.*<app *file_name="\([^"]*\)\.o".*/\1/p' AGF_Package.rc)
ui=$(sed -n 's/.*<ui *file_name="\([^"]*\)\.o".*/\1/p' AGF_Package.rc)

if [ -z "$app" ] || [ -z "$ui" ]; then
    echo "compile: $dir/AGF_Package.rc names no app or ui file" >&2
    exit 1
fi

echo "compile: model $model, languages $languages"

# Defines and I/O make the application; menus, parameters, alarms, strings and texts make
# the user interface.
rm -f "$app.pk" "$ui.pk"
cat AGF_Define.c AGF_Analog_*.c AGF_Digital_*.c 2>/dev/null | gzip -9n > "$app.pk" || exit 1
cat AGF_MenuDef*.c AGF_Params*.c AGF_Alarm*.c AGF_Strings*.c AGF_text_*.rc 2>/dev/null | gzip -9n > "$ui.pk" || exit 1

echo "compile: wrote $dir/$app.pk ($(wc -c < "$app.pk") bytes), $dir/$ui.pk ($(wc -c < "$ui.pk") bytes)"
exit 0
