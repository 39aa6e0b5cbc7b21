#!/usr/bin/env python3
# Stand-in for a radio with Kenwood-style CAT on a serial port: a pseudo-terminal linked at LINK answering
# FA; and MD; from its state; a line on stdin like "7.150 LSB" (MHz, mode) changes it. Usage: fakerig.py LINK
import os, sys, threading, tty
MODES = ["LSB", "USB", "CW", "FM", "AM", "RTTY"]
state = {"hz": 14025000, "mode": "CW"}
master, slave = os.openpty()
tty.setraw(slave)
link = sys.argv[1]
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
print(link, "->", os.ttyname(slave), flush=True)

def serve():
    buf = b""
    while True:
        buf += os.read(master, 64)
        while b";" in buf:
            cmd, buf = buf.split(b";", 1)
            cmd = cmd.strip().decode(errors="ignore").upper()
            if cmd == "FA":
                os.write(master, b"FA%011d;" % state["hz"])
            elif cmd == "MD":
                os.write(master, b"MD%d;" % (MODES.index(state["mode"]) + 1))

threading.Thread(target=serve, daemon=True).start()
for line in sys.stdin:
    parts = line.split()
    if len(parts) == 2 and parts[1].upper() in MODES:
        state["hz"] = int(round(float(parts[0]) * 1e6))
        state["mode"] = parts[1].upper()
