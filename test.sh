dotnet run --project src </dev/null | grep -Fx 'UpdaterOutprocService runs from x86ServicesDll\ with Renvilia.Containers.Updater.UpdaterOutprocContainer' || exit 1
echo '1 passed, 0 failed'
