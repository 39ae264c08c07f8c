#!/usr/bin/env bash
# Stand-in for a printer: Debian's CUPS with the cups-pdf backend as the default queue "PDF". Each job
# printed to it is written as a PDF into the printing user's home, folder PDF (cups-pdf.conf:
# "Out ${HOME}/PDF"; root's jobs go to /root/PDF). Run as root; installs the packages when missing,
# starts cupsd when it isn't running (no systemd here), adds the queue and waits until it accepts jobs.
export DEBIAN_FRONTEND=noninteractive LC_ALL=C
need=""
for p in cups printer-driver-cups-pdf; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq && apt-get install -y -qq $need >/dev/null || { echo "printer: apt-get install failed"; exit 1; }
fi
lpstat -r | grep -q 'is running' || cupsd || { echo "printer: cupsd did not start"; exit 1; }
for i in $(seq 30); do lpstat -r | grep -q 'is running' && break; sleep 1; done
lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF || { echo "printer: lpadmin failed"; exit 1; }
for i in $(seq 30); do lpstat -a PDF 2>/dev/null | grep -q '^PDF accepting' && exit 0; sleep 1; done
echo "printer: queue PDF does not accept jobs"; exit 1
