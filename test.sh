#!/usr/bin/env bash
# Builds every project into out/ and runs all tests under mono, inside a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TradingSuite.slnx -nologo -v q -clp:NoSummary
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
# The runner sits beside the tests, so Application.StartupPath is out/tests/ while they run.
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* out/tests/
export MONO_IOMAP=all
# The tests make windows on several threads of their process (each test on the runner's thread of the moment), and Mono's X input
# method contexts are not safe across threads: a thread's XFilterEvent crashed (SIGSEGV) while another thread made one. Keys typed
# by the tests need no input method.
export MONO_WINFORMS_XIM_STYLE=disabled
# Mono's file dialogs open in the folder they were last in (~/.mono/mwf_config); a test's temporary folder is gone by the next run,
# and a dialog opened on a missing folder stops at an error box. A fresh install has no such setting.
rm -f ~/.mono/mwf_config
# -noreset: by default Xvfb resets as its last client leaves, and a connection opened meanwhile fails; the launchers and xdotool
# the tests start come and go before the tests' own process first opens the display, which then failed for the whole run.
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" mono out/tests/xunit.console.exe out/tests/*.Tests.dll -noshadow -noappdomain && rc=0 || rc=$?
# The programs the tests start from out/, and those the tests run inside their own process (from out/tests/), leave their caches there
# (the bar's handle tables, the monitors' layouts, the server's version buffer, the Studio's navigator file); a fresh install has none.
for d in out out/tests; do
  rm -rf $d/HOST_Data $d/Data/SMData.db $d/Data/VELRITORHandleData.db $d/Data/SMLayout.xml $d/Data/Navigator/LocalStrategy.xml
done
exit $rc
