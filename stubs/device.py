#!/usr/bin/env python3
"""Stand-in for the USB dosimeter, so VelvaVo can find it and talk to it here.

Starting it plugs the device in, stopping it (Ctrl-C or kill) unplugs it. It opens a pty in raw
mode and links its far end as COM<n> in the working folder (Mono opens SerialPort("COM<n>") as
that relative path) and as /dev/ttyUSB<n> (so the list of serial ports changes). It lists its
Win32_SerialPort and Win32_PnPSignedDriver instances in wmi-standin.txt in the working folder,
which the WMI stand-in (stubs/System.Management) reads. It answers the commands, each ended by
CR: SYS (one line naming itself), DO1 (every second the dose accumulated since DO1), DL1 (every
second the dose rate), AMD (stops sending). Each command it gets is printed.
"""
import argparse, os, pty, select, signal, sys, time, tty

WMI_FILE = "wmi-standin.txt"


def main():
    parser = argparse.ArgumentParser(description="USB dosimeter stand-in")
    parser.add_argument("--vid", default="3273", help="USB vendor ID: 16C0, 1008, 1523 or 3273 (device types 1 to 4)")
    parser.add_argument("--port", type=int, default=9, help="n of COM<n> and /dev/ttyUSB<n>")
    parser.add_argument("--driver", default="2.1.0", help="USB driver version it reports")
    parser.add_argument("--rate", type=float, default=0.12, help="dose rate in uSv/h")
    args = parser.parse_args()

    master, slave = pty.openpty()
    tty.setraw(slave)
    com_link, dev_link = f"COM{args.port}", f"/dev/ttyUSB{args.port}"
    device_id = f"USB\\VID_{args.vid.upper()}&PID_0001&REV_0100&MI_00\\6&2B7C1F&0&{args.port:04d}"
    wmi_lines = [
        f"Win32_SerialPort\tCaption=USB Serial Device ({com_link})\tDeviceID={com_link}\tPNPDeviceID={device_id}\tDescription=USB Serial Device\n",
        f"Win32_PnPSignedDriver\tDeviceID={device_id}\tDriverVersion={args.driver}\tManufacturer=Fabrikam Instruments\n",
    ]
    links = []
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    signal.signal(signal.SIGINT, signal.default_int_handler)  # also when started in the background
    try:
        for link in (com_link, dev_link):
            if os.path.islink(link):
                os.remove(link)
            os.symlink(os.ttyname(slave), link)
            links.append(link)
        with open(WMI_FILE, "a") as wmi:
            wmi.writelines(wmi_lines)
        print(f"plugged in as {com_link} ({device_id})", flush=True)
        serve(master, args, com_link)
    except KeyboardInterrupt:
        pass
    finally:
        for link in links:
            os.remove(link)
        if os.path.exists(WMI_FILE):
            with open(WMI_FILE) as wmi:
                rest = [line for line in wmi if line not in wmi_lines]
            with open(WMI_FILE, "w") as wmi:
                wmi.writelines(rest)
        print("unplugged", flush=True)


def serve(master, args, com_link):
    received, mode, started, next_send = b"", None, 0.0, 0.0
    while True:
        readable, _, _ = select.select([master], [], [], 0.1)
        if readable:
            received += os.read(master, 1024)
        while b"\r" in received:
            command, received = received.split(b"\r", 1)
            command = command.strip().decode("ascii", "replace")
            print(f"received {command}", flush=True)
            now = time.monotonic()
            if command == "SYS":
                os.write(master, f"VelsaVik dosimeter stand-in VID_{args.vid} {com_link}\r\n".encode())
            elif command in ("DO1", "DL1"):
                mode, started, next_send = command, now, now + 1
            elif command == "AMD":
                mode = None
        now = time.monotonic()
        if mode and now >= next_send:
            next_send += 1
            if mode == "DO1":
                line = f"{args.rate * (now - started) / 3600:.6f} uSv"
            else:
                line = f"{args.rate:.2f} uSv/h"
            os.write(master, (line + "\r\n").encode())


if __name__ == "__main__":
    main()
