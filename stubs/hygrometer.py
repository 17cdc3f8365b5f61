#!/usr/bin/env python3
"""Stand-in for the frost-point hygrometer board, which is a device and is not here.

It opens a pseudo-terminal, links its slave to a path (default ./COM1, which the program's
default port name opens under Mono when started in the same folder) and acts as the board:
it sends xdata and getinfo lines in the formats that SerialControlThread.LineProcessor decodes,
with readings that move over time, applies the commands it is sent, answers them, and prints
what it receives. Run it with LD_PRELOAD=stubs/ptyshim.so on the program (see README.md).

    python3 stubs/hygrometer.py [--board 2010|2017|2018|2023] [PATH]
"""
import argparse
import math
import os
import random
import select
import signal
import struct
import sys
import time
import tty

# The built-in 9999 calibration: resistances at 0, -45 and -79 degC, and a 6-coefficient fit of
# 1/T [K] to powers of ln R that follows the same curve (as in thermistor_calibrations.xml).
BUILT_IN_RESISTANCES = (2425, 18301, 139688)
BUILT_IN_COEFFICIENTS = (1.2062046486e-03, 2.8540791680e-04, 3.4263698501e-06,
                         4.3824438942e-08, 3.2886828335e-10, 1.2499095062e-11)


def float_hex(value):
    """The 8 hex digits of a single-precision float's bits, as the calibration packets carry."""
    return "%08X" % struct.unpack(">I", struct.pack(">f", value))[0]


def hex_float(text):
    return struct.unpack(">f", struct.pack(">I", int(text, 16) & 0xFFFFFFFF))[0]


def three_point_temperature(resistances, resistance):
    """Temperature [degC] of the 3-point fit through 0, -45 and -79 degC."""
    ra, rb, rc = resistances
    high, mid, low = 0.0, 45.0, 79.0
    theta = ((low - mid) / (mid - high)) * (math.log10(ra / rb) / math.log10(rb / rc))
    psi = (high * theta - low) / (1 - theta)
    top = math.log10(rb / rc) * (mid + psi) * (low + psi) / (low - mid)
    offset = math.log10(ra) - top / (high + psi)
    return psi - top / (math.log10(resistance) - offset)


def six_point_temperature(coefficients, resistance):
    x = math.log(resistance)
    return 1.0 / sum(c * x ** i for i, c in enumerate(coefficients)) - 273.15


def solve(function, target, low, high):
    """Bisection for x in [low, high] with function(x) == target, function monotonic."""
    rising = function(high) > function(low)
    for _ in range(80):
        middle = (low + high) / 2.0
        if (function(middle) < target) == rising:
            low = middle
        else:
            high = middle
    return (low + high) / 2.0


class Board:
    def __init__(self, board):
        self.board = board
        self.new_pcb = board in ("2018", "2023")
        self.thermistor = 9999
        self.resistances = BUILT_IN_RESISTANCES
        self.coefficients = BUILT_IN_COEFFICIENTS
        self.gains = [0.8, 0.002, 1.5]
        self.zoom = 1
        self.median_filter = 0
        self.auto_gains = 1
        self.pressure_offset = 0.0
        self.mirror_heat = 0
        self.setpoint = 32767
        self.period = 1.0
        self.version = "hyg%s-3.10" % board if self.new_pcb else "2.05"
        self.started = time.time()
        # The optics block is held at 32 degC, so its ADC reading never changes.
        self.optics = int(solve(optics_2018 if self.new_pcb else optics_2010, 32.0, 100.0, 65000.0))

    def mirror_resistance(self, temperature):
        if self.new_pcb:
            fit = lambda r: six_point_temperature(self.coefficients, r)
        else:
            fit = lambda r: three_point_temperature(self.resistances, r)
        return solve(fit, temperature, 200.0, 2.0e6)

    def data_line(self):
        t = time.time() - self.started
        mirror = -30.0 + 12.0 * math.sin(t / 90.0)
        resistance = self.mirror_resistance(mirror)
        pressure = 1013.0 + 3.0 * math.sin(t / 300.0) + self.pressure_offset
        pwm = self.mirror_heat or int(30000 + 8000 * math.sin(t / 40.0))
        noise = random.randint(-40, 40)
        if self.new_pcb:
            clear = 969848 - int(150000 * (1 + math.sin(t / 25.0)))
            adc = int(round(1048575.0 * resistance / (resistance + 49.9e3)))
            sensor_temp = int(round((-5.0 + 10.0 * math.sin(t / 120.0)) * 10)) & 0xFFFF
            return "xdata=100104%06X%06X%04X%06X%04X%04X%04X%04X%04X%02X%02X" % (
                clear + noise, clear, 120 + noise // 4, adc, self.optics, 2100, pwm,
                int(round(pressure * 10)), sensor_temp, int(round(mirror)) & 0xFF, 121)
        clear = 41420 - int(6000 * (1 + math.sin(t / 25.0)))
        adc = int(round(65535.0 * resistance / (resistance + 49.9e3)))
        return "xdata=100100%04X%04X%04X%04X%04X%04X%04X%04X%04X%04X%02X%02X" % (
            clear + noise, clear, 120 + noise // 4, 0, adc, self.optics, 2100, pwm,
            int(round(pressure * 10)), 245, int(round(mirror)) & 0xFF, 121)

    def calibration_line(self):
        number = "%04X" % self.thermistor
        if self.board == "2010":
            return "xdata=100101%s%04X%04X%08X" % ((number,) + tuple(self.resistances))
        if self.board == "2017":
            return "xdata=100102%s%04X%04X%08X%02X%04X" % ((number,) + tuple(self.resistances) + (2, 5))
        coefficients = "".join(float_hex(c) for c in self.coefficients)
        if self.board == "2018":
            return "xdata=100103%s%s%02X%02X" % (number, coefficients, 3, 10)
        return "xdata=100106%s%s%02X%02X%02X%02X" % (number, coefficients, 4, 1, 0, 2)

    def info_line(self):
        t = time.time() - self.started
        return "getinfo=%.3f,%.4f,%.2f,%.3f,%.4f,%.2f,%d,%d,%d,%d,%d,%.1f,%d" % (
            self.gains[0], self.gains[1], self.gains[2], 120.0 * math.sin(t / 7.0),
            35.5 + math.sin(t / 30.0), -2.25 * math.cos(t / 7.0), self.zoom, self.setpoint,
            60000, self.median_filter, 0, self.pressure_offset, self.auto_gains)

    def command(self, line):
        """Applies one received line and returns the reply, or None."""
        name, _, value = line.partition("=")
        if name == "version":
            return "version=" + self.version
        if name == "setcal":
            self.thermistor = int(value[2:6], 16)
            if value.startswith("01"):
                self.coefficients = tuple(hex_float(value[6 + 8 * i:14 + 8 * i]) for i in range(6))
            else:
                self.resistances = (int(value[6:10], 16), int(value[10:14], 16), int(value[14:22], 16))
            return "setcal=" + value if self.new_pcb else "ok"
        if name == "setpid":
            parts = value.split(",")
            self.gains = [float(p) for p in parts[:3]]
            self.zoom, self.median_filter = int(parts[3]), int(parts[4])
            self.auto_gains = 0
            return line
        if name == "setauto":
            self.auto_gains = int(value)
            return line
        if name == "setpoff":
            self.pressure_offset = float(value)
            return line
        if name == "setautozoom":
            self.zoom = int(value)
        elif name == "setmrht":
            self.mirror_heat = int(value)
        elif name == "setsp":
            self.setpoint = int(value)
        elif name == "txrate" and value == "4":
            self.period = 0.25
        return None


def optics_2010(adc):
    resistance = 8200 * adc / (65535.0 - adc)
    return optics_temperature(resistance)


def optics_2018(adc):
    voltage = adc / 65535.0 * 1.158
    return optics_temperature(49.9e3 / (5 / voltage - 1))


def optics_temperature(resistance):
    x = math.log(resistance)
    return 1 / (7.0e-4 + 2.8e-4 * x + 9.93007e-8 * x ** 3) - 273.16


def main():
    parser = argparse.ArgumentParser(description="Hygrometer board stand-in on a pseudo-terminal")
    parser.add_argument("--board", choices=("2010", "2017", "2018", "2023"), default="2010")
    parser.add_argument("path", nargs="?", default="./COM1")
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    # Lines sent while no program reads the port are dropped once the pty's buffer is full.
    os.set_blocking(master, False)
    if os.path.lexists(args.path):
        os.remove(args.path)
    os.symlink(os.ttyname(slave), args.path)
    print("hygrometer %s stand-in on %s -> %s" % (args.board, args.path, os.ttyname(slave)), flush=True)

    # Stopped with kill as with Ctrl+C, so the link is removed either way.
    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    board = Board(args.board)
    received = b""
    next_data = next_calibration = time.time()
    try:
        while True:
            now = time.time()
            out = []
            if now >= next_data:
                out += [board.data_line(), board.info_line()]
                next_data = now + board.period
            if now >= next_calibration:
                out.append(board.calibration_line())
                next_calibration = now + 5.0
            if select.select([master], [], [], 0.05)[0]:
                received += os.read(master, 1024)
                while b"\n" in received:
                    raw, received = received.split(b"\n", 1)
                    line = raw.decode("ascii", "replace").strip()
                    if line:
                        print("received: " + line, flush=True)
                        reply = board.command(line)
                        if reply:
                            out.append(reply)
            for line in out:
                try:
                    os.write(master, (line + "\r\n").encode("ascii"))
                except BlockingIOError:
                    pass
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.path)


if __name__ == "__main__":
    main()
