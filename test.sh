#!/usr/bin/env bash
# Builds every part and runs every test on a clean checkout. Installs what is missing first:
# mono-complete, xvfb and socat from Debian; the NuGet packages come with the build's restore.
set -uo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v socat >/dev/null || need+=(socat)
if ((${#need[@]})); then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null || exit 1
fi
dotnet build BackEnd.slnx -v q -nologo || exit 1
log=$(mktemp)
# A test that hangs (a serial read or write that never ends) is stopped after 5 minutes and fails the run.
dotnet test tests/NetTests --no-build -nologo --blame-hang-timeout 5m --blame-hang-dump-type none 2>&1 | tee "$log"; rc=${PIPESTATUS[0]}
# The Mono tests get a registry of their own: HKCU lives under $HOME, HKLM under MONO_REGISTRY_PATH.
home=$(mktemp -d)
HOME=$home MONO_REGISTRY_PATH=$home/machine xvfb-run -a dotnet test tests/MonoTests --no-build -nologo 2>&1 | tee -a "$log"; rc=$((rc | PIPESTATUS[0]))
rm -rf "$home"
# One closing line for the whole run: "N passed, N failed".
awk -F'[:,]' '/^(Passed|Failed)!/ { for (i = 1; i < NF; i++) { if ($i ~ /Failed/) f += $(i+1); if ($i ~ /Passed/ && $i !~ /!/) p += $(i+1) } }
  END { printf "%d passed, %d failed\n", p, f; exit (f > 0 || p == 0) }' "$log" && exit $rc
