#!/usr/bin/env python3
"""Stand-in for the bench hardware that Charger Studio talks to: the battery charger (9600 baud),
the bench multimeter (2400 baud) and the serial AVR programmer (115200 baud).

Each device sits on a pseudo-terminal whose slave is linked as a port name that Mono's
SerialPort.GetPortNames() lists (/dev/ttyUSB0, 1 and 2 unless told otherwise). The charger and the
programmer answer the frames of charger.cs and AvrProgrammer.cs (78 func ... CRC-16 low byte first);
the meter sends a reading every half second. A device ignores what arrives while the port is set to
another speed than its own, as a real line would garble it. All answers come from the state the
devices keep: the charger's readings are k*AD+q with the k, q it was sent, its currents follow the
PWM it was sent, and the meter reads that current; flash pages, EEPROM and fuses are kept as
written. With --state DIR the state is written out after every change (charger.json, charger.bin,
avr.json, avr-flash.bin, avr-eeprom.bin), so a run can be compared with what was sent.
"""
import argparse, json, os, struct, termios, threading, time, tty

CRC_LO = [0x0000, 0xC0C1, 0xC181, 0x0140, 0xC301, 0x03C0, 0x0280, 0xC241,
          0xC601, 0x06C0, 0x0780, 0xC741, 0x0500, 0xC5C1, 0xC481, 0x0440]
CRC_HI = [0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401,
          0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400]


def crc16(data):
    crc = 0xFFFF
    for b in data:
        i = b ^ crc
        crc = CRC_LO[i & 0x0F] ^ CRC_HI[(i >> 4) & 0x0F] ^ (crc >> 8)
    return crc


def frame(func, payload):
    """A reply: 78 func len payload crc; a 256-byte payload has the length 255."""
    body = bytes([0x78, func, 255 if len(payload) == 256 else len(payload)]) + bytes(payload)
    crc = crc16(body)
    return body + bytes([crc & 0xFF, crc >> 8])


class Port:
    """A pseudo-terminal linked as a serial port name."""

    def __init__(self, link, baud):
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        if os.path.lexists(link):
            os.remove(link)
        os.symlink(os.ttyname(self.slave), link)
        self.speed = getattr(termios, 'B%d' % baud)

    def right_speed(self):
        return termios.tcgetattr(self.slave)[5] == self.speed

    def write(self, data):
        os.write(self.master, data)


class Device:
    """Reads request frames from its port and answers them through handle()."""

    def __init__(self, port, state_dir):
        self.port, self.state_dir, self.lock = port, state_dir, threading.Lock()

    def run(self):
        buf, last = b'', time.time()
        while True:
            data = os.read(self.port.master, 4096)
            if not self.port.right_speed():
                buf = b''
                continue
            if time.time() - last > 0.3:
                buf = b''
            last = time.time()
            buf += data
            while True:
                while buf and buf[0] != 0x78:
                    buf = buf[1:]
                size = self.frame_size(buf)
                if size is None or len(buf) < size:
                    break
                request, buf = buf[:size], buf[size:]
                if crc16(request[:-2]) != request[-2] | (request[-1] << 8):
                    continue
                with self.lock:
                    reply = self.handle(request[1], request[3], request[7:-2])
                if reply is not None:
                    self.port.write(reply)
                    self.save()

    @staticmethod
    def frame_size(buf):
        """Reads are 8 bytes; a write's length byte (or its word count for a flash page) sizes it."""
        if len(buf) < 2:
            return None
        if buf[1] == 0x03:
            return 8
        if len(buf) < 8:
            return None
        return 12 + {0x93: 2 * buf[7], 0x96: buf[7]}.get(buf[3], buf[6] - 3)

    def write_file(self, name, data):
        if self.state_dir:
            path = os.path.join(self.state_dir, name)
            with open(path + '.tmp', 'wb') as f:
                f.write(data)
            os.replace(path + '.tmp', path)


# channel: (name, true value's unit per AD step)
CHANNELS = [('Vinp', 30.0 / 4096), ('Ich', 12.0 / 4096), ('Idis', 4.0 / 4096), ('Temp', 0.1),
            ('Vbat', 30.0 / 4096)] + [('Vcell%d' % i, 5.0 / 4096) for i in range(1, 7)]
PROFILES = [[1000, 2000, 900, 5, 45, 90, 1000, 1], [1000, 2000, 1000, 4, 45, 90, 2000, 1],
            [2000, 1000, 4200, 3000, 100, 45, 120, 2200], [1500, 1000, 4100, 3000, 80, 45, 150, 1800],
            [1000, 1000, 3600, 2500, 50, 45, 150, 1100], [800, 400, 2450, 2275, 1750, 45, 600, 7000],
            [500, 500, 1650, 900, 30, 45, 300, 1500], [11000, 15000, 6, 80, 1, 5, 50, 1]]


class Charger(Device):
    CHARGE_FULL_SCALE, DISCHARGE_FULL_SCALE = 10.0, 3.0   # A at PWM 2048 and 1024

    def __init__(self, port, state_dir, version, fw, process):
        Device.__init__(self, port, state_dir)
        self.version, self.fw = version.ljust(8)[:8], fw.ljust(4)[:4]
        self.mode, self.pwm = 4, [0, 0]
        self.calib = [[unit * 1.01, 0.0] for name, unit in CHANNELS]
        self.profiles = [list(p) for p in PROFILES]
        self.flash = bytearray()
        self.job, self.type = (process.split() + ['', ''])[:2] if process else ('', '')
        self.cells = [3.7] * 6 if process else [4.096] * 6
        self.capacity, self.since = 0.0, time.time()

    def currents(self):
        """Charge and discharge current in A; a running process charges at 2 A without a PWM."""
        charge = self.pwm[0] * self.CHARGE_FULL_SCALE / 2048
        if self.job and not self.pwm[0]:
            charge = 2.0
        return charge, self.pwm[1] * self.DISCHARGE_FULL_SCALE / 1024

    def advance(self):
        now = time.time()
        charge, discharge = self.currents()
        if self.job:
            self.capacity += (charge - discharge) * (now - self.since) / 3.6
            self.cells = [min(4.2, v + 0.0005 * (now - self.since)) for v in self.cells]
        self.since = now

    def true_values(self):
        charge, discharge = self.currents()
        return [12.6, charge, discharge, 24.5, sum(self.cells)] + self.cells

    def handle(self, func, reg, data):
        self.advance()
        if func == 0x03:
            if reg == 0x02:
                return frame(0x03, self.version.encode())
            if reg == 0x04:
                return frame(0x03, self.fw.encode())
            if reg == 0x03:
                return frame(0x03, [self.mode])
            if reg == 0x20:
                out = b''
                for (name, unit), (k, q), value in zip(CHANNELS, self.calib, self.true_values()):
                    ad = max(0, min(4095, round(value / unit)))
                    out += struct.pack('<Hf', ad, k * ad + q)
                return frame(0x03, out)
            if reg == 0x21:
                return frame(0x03, struct.pack('<Bff', 1 if self.job else 0, self.capacity, 0.012)
                             + self.job.encode().ljust(3)[:3] + b' ' + self.type.encode().ljust(4)[:4])
            if 0x40 <= reg < 0x40 + len(self.profiles):
                return frame(0x03, b''.join(struct.pack('<I', v) for v in self.profiles[reg - 0x40]))
            return None
        if 0x30 <= reg <= 0x3A and len(data) == 8:
            self.calib[reg - 0x30] = list(struct.unpack('<ff', data))
        elif reg == 0x03:
            self.mode = data[0]
        elif reg in (34, 35):
            self.pwm[reg - 34] = (data[0] << 8) | data[1]
        elif reg == 0xA3 and self.mode == 0:
            pass
        elif reg == 0x93 and self.mode == 0:
            size = 2 * data[0]
            at = ((data[1] << 8) | data[2]) * size
            if len(self.flash) < at + size:
                self.flash += b'\xff' * (at + size - len(self.flash))
            self.flash[at:at + size] = data[3:3 + size]
        else:
            return None
        return frame(0x10, [0x00, reg])

    def meter_reading(self):
        with self.lock:
            charge, discharge = self.currents()
        return discharge if self.pwm[1] else charge

    def save(self):
        self.write_file('charger.json', json.dumps({'mode': self.mode, 'pwm': self.pwm, 'calib': self.calib}).encode())
        self.write_file('charger.bin', bytes(self.flash))


class Meter:
    """Sends five digits (two whole, three decimal) and "19" twice a second."""

    def __init__(self, port, charger):
        self.port, self.charger = port, charger

    def run(self):
        while True:
            value = self.charger.meter_reading() if self.charger else 0.0
            if self.port.right_speed():
                termios.tcflush(self.port.slave, termios.TCIFLUSH)
                self.port.write(b'%05d19\r\n' % min(99999, round(value * 1000)))
            time.sleep(0.5)


FLASH_SIZES = {0x90: 1024, 0x91: 2048, 0x92: 4096, 0x93: 8192, 0x94: 16384, 0x95: 32768,
               0x96: 65536, 0x97: 131072, 0x98: 262144}


class Programmer(Device):
    def __init__(self, port, state_dir, chip):
        Device.__init__(self, port, state_dir)
        self.signature = bytes.fromhex(chip) if chip else b'\xff\xff\xff'
        self.flash = bytearray(b'\xff' * FLASH_SIZES.get(self.signature[1], 0 if not chip else 8192))
        self.eeprom = bytearray(b'\xff' * (4096 if chip else 0))
        self.fuses = bytearray(b'\x62\xd9\xff' if chip else b'\xff\xff\xff')
        self.eeprom_address, self.read_at = 0, (0, 0)

    def handle(self, func, reg, data):
        if func == 0x03:
            if reg == 0x90:
                return frame(0x03, self.signature)
            if reg == 0x9B:
                return frame(0x03, self.fuses)
            if reg == 0xA1:
                return frame(0x03, self.eeprom[self.eeprom_address:self.eeprom_address + 1] or b'\xff')
            if reg in (0x99, 0x9A):
                count, page = self.read_at
                size = 2 * count if reg == 0x99 else count
                memory = self.flash if reg == 0x99 else self.eeprom
                chunk = memory[page * size:page * size + size]
                return frame(0x03, chunk + b'\xff' * (size - len(chunk)))
            return None
        if reg in (0x95, 0x91, 0xA3):
            pass
        elif reg == 0x92:
            self.flash[:] = b'\xff' * len(self.flash)
        elif reg in (0x93, 0x96):
            size = 2 * data[0] if reg == 0x93 else data[0]
            memory = self.flash if reg == 0x93 else self.eeprom
            at = ((data[1] << 8) | data[2]) * size
            chunk = data[3:3 + size][:max(0, len(memory) - at)]
            memory[at:at + len(chunk)] = chunk
        elif reg == 0xA2:
            self.eeprom_address = (data[0] << 8) | data[1]
        elif reg == 0xA0:
            if self.eeprom_address < len(self.eeprom):
                self.eeprom[self.eeprom_address] = data[0]
        elif reg == 0x9C:
            self.read_at = (data[0], (data[1] << 8) | data[2])
        elif reg == 0x98:
            if self.flash:
                self.fuses[:] = data[:3]
        else:
            return None
        return frame(0x10, [0x00, reg])

    def save(self):
        self.write_file('avr.json', json.dumps({'signature': self.signature.hex(), 'fuses': list(self.fuses)}).encode())
        self.write_file('avr-flash.bin', bytes(self.flash))
        self.write_file('avr-eeprom.bin', bytes(self.eeprom))


def main():
    parser = argparse.ArgumentParser(description=__doc__.split('\n\n')[0])
    parser.add_argument('--charger', default='/dev/ttyUSB0', help="charger's port name, or none")
    parser.add_argument('--meter', default='/dev/ttyUSB1', help="multimeter's port name, or none")
    parser.add_argument('--avr', default='/dev/ttyUSB2', help="AVR programmer's port name, or none")
    parser.add_argument('--version', default='CDB106-A', help="the charger's version text (8 characters)")
    parser.add_argument('--fw', default='1.05', help="the charger's firmware version (4 characters)")
    parser.add_argument('--process', default='', help='a process the charger runs, e.g. "CHG LiPo"')
    parser.add_argument('--chip', default='1E950F', help='signature of the chip on the programmer, or none')
    parser.add_argument('--state', default='', help='folder the devices write their state to')
    args = parser.parse_args()
    none = lambda value: value.lower() == 'none'
    devices, charger = [], None
    if not none(args.charger):
        charger = Charger(Port(args.charger, 9600), args.state, args.version, args.fw, args.process)
        devices.append(charger)
    if not none(args.meter):
        devices.append(Meter(Port(args.meter, 2400), charger))
    if not none(args.avr):
        devices.append(Programmer(Port(args.avr, 115200), args.state, '' if none(args.chip) else args.chip))
    for device in devices:
        if isinstance(device, Device):
            device.save()
        threading.Thread(target=device.run, daemon=True).start()
    print('ready', flush=True)
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
