/*
 * Drives a chip programmer over a serial port with CRC-checked request and reply packets, and
 * builds chip operations on top of that: signature, reset, erase, fuse bits, and page-wise write,
 * read, verify and erase check of FLASH and EEPROM against hex files. Every operation goes through
 * PRG_SendPacket, which appends a CRC, writes the packet and assembles the reply; callers treat a
 * nonzero first reply byte as success and take payload from index 3. The port must be opened with
 * PRG_SerialInit before any packet is sent. Each packet sets the shared PacketFailed flag, which
 * the whole-memory reads check after every page, and progress goes to the main form through Invoke
 * on its UI delegate.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading; 

namespace ChargerStudio
{
    /// <summary>
    /// Holds one serial port and the form reference for its whole lifetime; every method blocks the
    /// caller while it waits for replies, and status text is passed to m_MainForm only through
    /// Invoke.
    /// </summary>
    public class AvrProgrammer
    {
        // Deklaracie premennych a inic. serial port
        public MainForm m_MainForm;
        /// <summary>
        /// One port instance is reused by every open and close; only BaudRate, PortName and Parity
        /// are set here, so all other settings keep their SerialPort defaults.
        /// </summary>
        public System.IO.Ports.SerialPort ProgrammerPort = new System.IO.Ports.SerialPort();
        // True when the last packet got no valid reply; the memory reads stop on it.
        bool PacketFailed = false;
        /// <summary>
        /// Only stores the form; the port stays closed until PRG_SerialInit opens it.
        /// </summary>
        public AvrProgrammer(MainForm mm)
        { m_MainForm = mm; }

        // Uzavretie serial portu
        public void PRG_Close()
        {
            // Close is skipped when the port is already closed, but the 100 ms pause below runs
            // either way.
            if (ProgrammerPort.IsOpen) ProgrammerPort.Close();
            Thread.Sleep(100);
        }

        // Otvorenie serial portu
        public bool PRG_SerialInit(string portname, int speed, bool status)
        {
            // status true opens and false closes; a request that matches the current state (open
            // when already open, close when already closed) falls through and returns false with
            // no message.
            if (status && !ProgrammerPort.IsOpen)
            {
                // Speed and name are applied only on the opening path, so a new speed takes effect
                // only after closing and reopening the port.
                ProgrammerPort.BaudRate = speed;
                ProgrammerPort.PortName = portname;
                ProgrammerPort.Parity = System.IO.Ports.Parity.None;
                try 
                { 
                     ProgrammerPort.Open(); 
                     return true; 
                }
                catch (Exception) 
                {
                    MessageBox.Show("Chyba pri otváraní portu " + ProgrammerPort.PortName + "!", 
                                     "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return false;
                }               
            }
            else
            if (!status && ProgrammerPort.IsOpen)
            {
                try 
                { 
                    ProgrammerPort.Close(); 
                    return true; }
                catch (Exception) 
                {
                    MessageBox.Show("Chyba pri zatváraní portu " + ProgrammerPort.PortName + "!", 
                                    "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
            }
            return false;
        }
        // Kontrola otvorenia serial portu
        public bool PRG_SerialCheck()
        {
            // Shows a warning box when the port is closed; since PRG_SendPacket calls this first,
            // each packet sent on a closed port raises its own warning.
            if (ProgrammerPort.IsOpen)
                return true;
            else
            {
                MessageBox.Show("Nie je otvorený port!", "Chyba!", 
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        // Ovladanie RTS pinu serial port (Reset signal)
        public void PRG_SerialRts(bool status)
        {
            if (status)
                ProgrammerPort.RtsEnable = true;
            else
                ProgrammerPort.RtsEnable = false;
        }

        // Odoslanie packetu a prijatie odpovede
        public byte[] PRG_SendPacket(byte[] Data, int DataLen)
        {
            // Lokalne premene 
            int crc = 0xFFFF;
            // The outgoing buffer must hold the payload plus two CRC bytes, so DataLen can be at
            // most 4094.
            byte[] TempBuff = new byte[4096];
            byte[] RecvDataTemp = new byte[4096];
            byte[] RecvData = new byte[4096];
            bool TimeoutFlag = false;
            // The flag is cleared only when a reply passes its CRC check, so every other exit
            // leaves it true for callers that check it after the call.
            PacketFailed = true;

            if (!PRG_SerialCheck())
            {
                // A closed port returns a zeroed first byte, which every caller reads as failure.
                RecvData[0] = 0; return RecvData;
            }

            // Pokus o odoslanie packetu
            int i = 0;
            int RecvBytes = 0;
            int DataSize = 0;
            crc = 0xFFFF;

            for (i = 0; i < DataLen; i++)
            {
                // The CRC is run over each payload byte in order, seeded with 0xFFFF, while the
                // payload is copied into the send buffer.
                crc = Functions.crc16(Data[i], crc);
                TempBuff[i] = Data[i];
            }

            for (int j = 0; j < 2; j++)
            {
                // The CRC is appended low byte first: a CRC of 0x1234 is sent as 0x34 then 0x12,
                // the same order in which the reply CRC is rebuilt.
                TempBuff[DataLen + j] = (byte)((crc >> (j * 8)) & 0xFF);
            }

            // Odoslanie dat na port
            try
            {
                ProgrammerPort.ReadTimeout = 2000;
                // Both buffers are emptied before writing because the parser counts reply bytes
                // from the first byte it receives; stale input would shift the length and CRC
                // positions.
                ProgrammerPort.DiscardInBuffer();
                ProgrammerPort.DiscardOutBuffer();
                ProgrammerPort.Write(TempBuff, 0, DataLen + 2);
            }
            catch (Exception)
            {
                MessageBox.Show("Zlyhala komunikácia! Skontrolujte USB port!",
                                 "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a failed write the reply buffer is returned as allocated, all zeros, so its
                // first byte also reads as failure.
                return RecvData;
            }

            // Precitanie response na packet
            RecvBytes = 0;
            int ReadCount = 0;
            DataSize = 0;
            // The CRC is reseeded with 0xFFFF so the reply is checked with the same starting value
            // as the request.
            crc = 0xFFFF;
            int recvcrc = 0;

            // The reply is assembled byte by byte across reads; the loop ends only on a valid CRC,
            // a failed read or a 2000 ms read timeout, so any malformed reply costs the full
            // timeout before returning.
            do
            {
                try
                {
                    // Each read takes at most 512 bytes and waits up to the 2000 ms ReadTimeout
                    // for at least one byte.
                    ReadCount = ProgrammerPort.Read(RecvDataTemp, 0, 512);
                }
                catch (TimeoutException)
                {
                    TimeoutFlag = true;
                }
                catch (Exception)
                {
                    MessageBox.Show("Zlyhala komunikácia! Skontrolujte USB port!",
                                     "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RecvData[0] = 0; return RecvData;
                }

                if (!TimeoutFlag)
                {
                    for (i = 0; i < ReadCount; i++)
                    {
                        // RecvBytes is the position in the whole reply across all reads, not in
                        // the current chunk; index 2 holds the payload length.
                        RecvData[RecvBytes] = RecvDataTemp[i];
                        if (RecvBytes == 2)
                        {
                            // A length byte of 255 is taken as 256 payload bytes; any other value
                            // is used as is.
                            if (RecvDataTemp[i] == 255)
                                DataSize = RecvDataTemp[i] + 1;
                            else
                                DataSize = RecvDataTemp[i];
                        }
                        if (RecvBytes == DataSize + 2)
                        {
                            // When byte DataSize+2 arrives, the CRC covers bytes 0 through
                            // DataSize+2 inclusive; with DataSize 3 that is bytes 0 to 5.
                            for (int j = 0; j < RecvBytes + 1; j++)
                            {
                                crc = Functions.crc16(RecvData[j], crc);
                            }
                        }
                        if (RecvBytes == DataSize + 4)
                        {
                            // The received CRC is little-endian at DataSize+3 and DataSize+4; with
                            // DataSize 3 these are bytes 6 and 7, so the whole reply is 8 bytes
                            // long.
                            recvcrc = (RecvData[DataSize + 4] << 8) + RecvData[DataSize + 3];
                            if (crc == recvcrc)
                            {
                                PacketFailed = false;
                                // The reply is returned in place, with its payload starting at
                                // index 3.
                                return RecvData;
                            }
                            // After a mismatch both checkpoints lie behind RecvBytes, so no later
                            // byte can match and the loop runs on until the read times out.
                            RecvData[0] = 0;
                        }
                        RecvBytes++;
                    }
                }
            } while (!TimeoutFlag);

            // Reached only after a read timeout, so the port itself worked but no reply with a
            // matching CRC arrived.
            MessageBox.Show("Chyba programátora! USB pripojenie je v poriadku.",
                             "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            RecvData[0] = 0;
            return RecvData;

        }

        // -----------------------------------------------------------------------------------------
        // Funckie programu 
        // -----------------------------------------------------------------------------------------
        public bool PRG_SpiEnable(byte status)
        {
            // Eight-byte request with the caller's status in byte 7; PRG_ResetChip and
            // PRG_EraseChip use the same layout and differ only in byte 3.
            byte[] a = new byte[] { 0x78, 16, 0, 0x95, 0, 1, 1, 0 };
            a[7] = status;
            byte[] c = PRG_SendPacket(a, 8);
            if (c[0] != 0)
                return true;
            else
                return false;
        }

        // Vycitanie signatury cipu
        public byte[] PRG_ReadChipSignature()
        {
            byte[] data = new byte[3];
            // The reply's first byte is not checked; on failure the signature bytes hold whatever
            // partial reply arrived, or zero.
            byte[] a = new byte[] { 0x78, 3, 0, 0x90, 0, 1 };
            byte[] ret = PRG_SendPacket(a, 6);

            data[0] = ret[3];
            data[1] = ret[4];
            data[2] = ret[5];

            return data;
        }

        // Reset chipu
        public bool PRG_ResetChip(byte status)
        {
            // The read, write and verify routines call this with 255 before they start and ignore
            // its result.
            byte[] a = new byte[] { 0x78, 16, 0, 0x91, 0, 1, 1, 0 };
            a[7] = status;
            byte[] c = PRG_SendPacket(a, 8);
            if (c[0] != 0)
                return true;
            else
                return false;
        }

        // Vymazanie chipu
        public bool PRG_EraseChip(byte status)
        {
            // Returns true only when the reply's first byte is nonzero, as in the other
            // single-status requests.
            byte[] a = new byte[] { 0x78, 16, 0, 0x92, 0, 1, 1, 0 };
            a[7] = status;
            byte[] c = PRG_SendPacket(a, 8);
            if (c[0] != 0)
                return true;
            else
                return false;
        }

        // Naplnenie FLASH buffra v Pruhramovacej
        public bool PRG_LoadFlashPage(int addr, byte[] buffer, int bytes)
        {
            byte[] b;
            byte[] c;

            // Detekcia novej stranky
            if (addr >= 512)
            {
                // For addresses of 512 and up, an extra eight-byte request is sent first, and a
                // failed reply aborts before any page data goes out; PRG_ProgramFlash passes page
                // indexes, so this applies from page 512 on.
                b = new byte[] { 0x78, 16, 0, 0xa3, 0, 1, 1, 1 };
                c = PRG_SendPacket(b, 8);
                if (c[0] == 0) return false;
            }


            // Plnenie pamate flash
            byte[] a = new byte[512];
            a[0] = 0x78;
            a[1] = 16;
            a[2] = 0;
            a[3] = 0x93;
            a[4] = 0;
            a[5] = 1;
            // Byte 6 is bytes+3 capped at 255, and byte 7 is half the byte count: bytes 128 gives
            // 131 and 64, while bytes 256 gives 255 and 128.
            if (bytes > 255)
                a[6] = 255;
            else
                a[6] = (byte)(bytes + 3);
            a[7] = (byte)(bytes / 2);
            // The address goes high byte first: 0x0213 is sent as 0x02 then 0x13.
            a[8] = (byte)((addr >> 8) & 0xff);
            a[9] = (byte)(addr & 0xff);

            // buffer must hold at least bytes entries, and the 512-byte packet array limits bytes
            // to 502.
            for (int i = 0; i < bytes; i++)
                a[10 + i] = buffer[i];
            byte[] ret = PRG_SendPacket(a, 10 + bytes);

            // Vyhodnotenie response
            if (ret[0] != 0)
                return true;
            else
                return false;
        }


        // Naplnenie EEPORM buffra v Programovacej
        public bool PRG_LoadEepromPage(int addr, byte[] buffer, int bytes)
        {
            // Plnenie pamate EEPROM
            byte[] a = new byte[256];
            a[0] = 0x78;
            a[1] = 16;
            a[2] = 0;
            a[3] = 0x96;
            a[4] = 0;
            a[5] = 1;
            // Unlike the FLASH load, byte 6 has no cap and byte 7 is the full byte count rather
            // than half of it; the 256-byte array limits bytes to 246.
            a[6] = (byte)(bytes + 3);
            a[7] = (byte)bytes;
            a[8] = (byte)((addr >> 8) & 0xff);
            a[9] = (byte)(addr & 0xff);

            for (int i = 0; i < bytes; i++)
                a[10 + i] = buffer[i];
            byte[] ret = PRG_SendPacket(a, 10 + bytes);

            // Vyhodnotenie response
            if (ret[0] != 0)
                return true;
            else
                return false;
        }

        // Zapis bytu do EEPROM
        public bool PRG_WriteEepromByte(int addr, byte val)
        {
            byte[] ret;
            // The first packet carries the address, high byte first; the value packet is sent only
            // if the address packet succeeds, and both must succeed for true.
            byte[] a = new byte[] { 0x78, 16, 0, 0xa2, 0, 1, 2, 0, 0 };
            a[7] = (byte)((addr >> 8) & 0xff);
            a[8] = (byte)(addr & 0xff);
            ret = PRG_SendPacket(a, 9);

            if (ret[0] != 0)
            {
                a = new byte[] { 0x78, 16, 0, 0xa0, 0, 1, 1, 0 };
                a[7] = val;
                ret = PRG_SendPacket(a, 8);
                if (ret[0] != 0)
                    return true;
            }

            return false;
        }

        // Citanie bytu z EEPROM
        public byte PRG_ReadEepromByte(int addr)
        {
            byte[] ret;
            byte[] a = new byte[] { 0x78, 16, 0, 0xa2, 0, 1, 2, 0, 0 };
            a[7] = (byte)((addr >> 8) & 0xff);
            a[8] = (byte)(addr & 0xff);
            ret = PRG_SendPacket(a, 9);

            if (ret[0] != 0)
            {
                // A failure in either packet returns 0, which looks the same as a stored zero;
                // PRG_ReadEeprom tells the two apart with PacketFailed.
                byte[] tmp = new byte[] { 0x78, 3, 0, 0xA1, 0, 1 };
                ret = PRG_SendPacket(tmp, 6);
                if (ret[0] != 0)
                    return ret[3];
            }
            return 0;
        }


        // Nacitanie FLASH pamate
        public byte[] PRG_ReadFlashPage(int addr, int bytes)
        {
            byte[] ret;
            byte[] buffer = new byte[bytes];
            byte[] tmp;

            // Nastavenie adries na citanie
            byte[] a = new byte[] { 0x78, 16, 0, 0x9c, 0, 1, 3, 0, 0, 0 };
            // Byte 7 is half the byte count, followed by the address high byte first: bytes 128 at
            // address 5 gives 64, 0, 5.
            a[7] = (byte)(bytes / 2);
            a[8] = (byte)((addr >> 8) & 0xff);
            a[9] = (byte)(addr & 0xff);
            ret = PRG_SendPacket(a, 10);
            if (ret[0] != 0)
            {
                tmp = new byte[] { 0x78, 3, 0, 0x99, 0, 1 };
                ret = PRG_SendPacket(tmp, 6);
                if (ret[0] != 0)
                {
                    for (int i = 0; i < bytes; i++)
                    {
                        // Payload starts at reply index 3; if either packet fails, the returned
                        // buffer stays all zeros because it is a new array.
                        buffer[i] = ret[i + 3];
                    }
                }
            }
            return buffer;
        }

        // Nacitanie EEPROM pamate
        public byte[] PRG_ReadEepromPage(int addr, int bytes)
        {
            byte[] ret;
            byte[] buffer = new byte[bytes];
            byte[] tmp;

            // Nastavenie adries na citanie
            byte[] a = new byte[] { 0x78, 16, 0, 0x9c, 0, 1, 3, 0, 0, 0 };
            // Uses the same setup packet as the FLASH read, but byte 7 carries the full byte
            // count, not half of it.
            a[7] = (byte)bytes;
            a[8] = (byte)((addr >> 8) & 0xff);
            a[9] = (byte)(addr & 0xff);
            ret = PRG_SendPacket(a, 10);
            if (ret[0] != 0)
            {
                // Differs from the FLASH read request only in byte 3.
                tmp = new byte[] { 0x78, 3, 0, 0x9A, 0, 1 };
                ret = PRG_SendPacket(tmp, 6);
                if (ret[0] != 0)
                {
                    for (int i = 0; i < bytes; i++)
                    {
                        buffer[i] = ret[i + 3];
                    }
                }
            }
            return buffer;
        }

        // --------------------------------------------------------------------------------------
        // Zapis FUSE bitov 
        public bool PRG_WriteFuseBits(byte low, byte high, byte extended)
        {
            // The progress loops call this same delegate with a done count and a total, so 0 and 1
            // here appear to set no real progress.
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Zapisujem FUSE bity", "", false);

            if (!PRG_SerialCheck()) return false;
            // The reset result is ignored; the three fuse bytes go in bytes 7 to 9 of one packet.
            PRG_ResetChip(255);

            byte[] ret;
            byte[] a = new byte[] { 0x78, 16, 0, 0x98, 0, 1, 3, 0, 0, 0 };
            a[7] = low;
            a[8] = high;
            a[9] = extended;
            ret = PRG_SendPacket(a, 10);
            if (ret[0] != 0)
            {
                // The status text is reset only on success; on failure only the message box is
                // shown.
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Neprebieha žiadna operácia", "", false);

                return true;
            }
            else
            {
                MessageBox.Show("Programátor neodpovedal!", "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // Citanie FUSE bitov
        public byte[] PRG_ReadFuseBits()
        {
            byte[] c, ret = new byte[3];
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Načítavam FUSE bity", "", false);
            
            if (PRG_SerialCheck())
            {
                // SPI is switched off, the method waits one second, then switches SPI on and
                // resets the chip, all with results ignored, before the fuse read; a failed read
                // leaves partial reply bytes or zeros.
                PRG_SpiEnable(0);
                Thread.Sleep(1000);
                PRG_SpiEnable(255);
                PRG_ResetChip(255);
                byte[] a = new byte[] { 0x78, 3, 0, 0x9b, 0, 1 };
                c = PRG_SendPacket(a, 6);
                ret[0] = c[3];
                ret[1] = c[4];
                ret[2] = c[5];
            }
            // This status call runs whether or not the port was open, and passes true in the last
            // argument, unlike the opening call.
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Neprebieha žiadna operácia", "", true);

            return ret;
        }

        // Verifikacia FUSE bitov
        public bool PRG_VerifyFuseBits(byte lowbyte, byte highbyte, byte extended)
        {
            // Reads the fuses again through PRG_ReadFuseBits, so each verify also repeats the SPI
            // toggle and its one-second pause.
            byte[] fuses = PRG_ReadFuseBits();

            if (lowbyte != fuses[0] || highbyte != fuses[1] || extended != fuses[2])
            {
                // Each pair shows the expected value, then the value read, both in decimal.
                MessageBox.Show("                             Chyba verifikacie FUSE bitov!\n\r  LowByte: "
                    + Convert.ToString(lowbyte) + " -> " + Convert.ToString(fuses[0])
                    + " HighByte: " + Convert.ToString(highbyte) + " -> " + Convert.ToString(fuses[1])
                    + " Extended: " + Convert.ToString(extended) + " -> " + Convert.ToString(fuses[2]),
                    "Chyba",MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba verifikácie FUSE bitov", "", true);
                return false; 
            }
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Verifikácia FUSE bitov v poriadku", "", true);
            return true;
        }

   
        // Hlavna funkcia pre ZAPIS HEX suboru do FLASH
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu zapisovat do FLASH naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_ProgramFlash(string filename, int bytes)
        {
            // The hex file is turned into a flat buffer with length d.n and written in pages of
            // bytes bytes; pagenum is both the loop counter and the address sent.
            int pagenum, t;
            Globals.Binardata d = new Globals.Binardata();
            byte[] tempbuff = new byte[bytes];
            bool done = false, errorflag = false;
            int time = 0;
            bool emptypage = true;

            d = Functions.HexToBin(filename);
            PRG_ResetChip(255);
            pagenum = 0;

            while ((bytes * pagenum) < d.n && !errorflag)
            {
                // Kontrola volnej stranky
                emptypage = true;
                // A page whose bytes are all 0xFF is marked empty and later skipped without
                // sending anything.
                for (int a = 0; a < bytes; a++)
                {
                    tempbuff[a] = d.buff[bytes * pagenum + a];
                    if (tempbuff[a] != 255)
                        emptypage = false;
                }

                // Zapis strany do pamate flahs
                done = false;
                // The retry limit is measured by how often the wall-clock second changes between
                // attempts.
                time = System.DateTime.Now.Second;
                t = 0;
                while (!done)
                {
                    // The page index, not a byte address, is passed as addr; the same page is
                    // retried until the load succeeds or the limit is hit.
                    if (!emptypage)
                        done = PRG_LoadFlashPage(pagenum, tempbuff, bytes);
                    else
                        done = true;

                    // Percent uses integer division: bytes 128, page 10 and d.n 4096 give
                    // 1280*100/4096 = 31.
                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * pagenum,
                          d.n, "Zapisujem FLASH " + Convert.ToString((pagenum * bytes * 100) / d.n) + "%", "", false);
                    // t rises by at most one per attempt, and only when the second has changed, so
                    // giving up needs at least five attempts across five second changes, not a
                    // fixed five seconds, even when one failed packet waits 2 s or a dialog stays
                    // open.
                    if (System.DateTime.Now.Second != time)
                    {
                        time = System.DateTime.Now.Second;
                        t++;
                    }
                    if (t >= 5)
                    {
                        errorflag = true;
                        done = true;
                    }
                }
                // After a failure pagenum is not advanced, and the outer loop ends on errorflag.
                if (!errorflag)
                {
                    pagenum++;
                }
            }

            // The status text is reset before the result is known, for success and failure alike.
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Neprebieha žiadna operácia", "", true);

            if (!errorflag)
            {
                return true;
            }
            else
            {
                MessageBox.Show("Chyba programovania FLASH!", "Chyba",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
        // Hlavna funkcia pre ZAPIS HEX suboru do EEPROM
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu zapisovat do EEPROM naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_ProgramEeprom(string filename, int bytes)
        {
            // Same flow as PRG_ProgramFlash, except that no page is skipped: all-0xFF pages are
            // sent too.
            int pagenum, t;
            Globals.Binardata d = new Globals.Binardata();
            byte[] tempbuff = new byte[bytes];
            bool done = false, errorflag = false;
            int time = 0;

            d = Functions.HexToBin(filename);
            PRG_ResetChip(255);
            pagenum = 0;

            while ((bytes * pagenum) < d.n && !errorflag)
            {
                // Kopirovanie stranky
                for (int a = 0; a < bytes; a++)
                {
                    tempbuff[a] = d.buff[bytes * pagenum + a];
                }

                // Zapis strany do pamate EEPROM
                done = false;
                time = System.DateTime.Now.Second;
                t = 0;
                while (!done)
                {   
                    // With bytes above 1, pages are loaded by page index; with bytes equal to 1,
                    // pagenum is the EEPROM byte address and each byte is written on its own.
                    if (bytes > 1) 
                        done = PRG_LoadEepromPage(pagenum, tempbuff, bytes); 
                    else
                        done = PRG_WriteEepromByte(pagenum, tempbuff[0]);

                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * pagenum,
                          d.n, "Zapisujem EEPROM " + Convert.ToString((pagenum * bytes * 100) / d.n) + "%", "", false);
                    if (System.DateTime.Now.Second != time)
                    {
                        time = System.DateTime.Now.Second;
                        t++;

                    }
                    // Same retry limit as the FLASH loop: at least five attempts with a changed
                    // second between them.
                    if (t >= 5)
                    {
                        errorflag = true;
                        done = true;
                    }
                }
                if (!errorflag)
                {
                    pagenum++;
                }
            }

            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Neprebieha žiadna operácia", "", true);

            if (!errorflag)
            {
                return true;
            }
            else
            {
                MessageBox.Show("Chyba programovania EEPROM!", "Chyba",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }



        // Hlavna funkcia pre VERIFIKACIU FLASH
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu verifikovat naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_VerifyFlash(string filename, int bytes)
        {
            // Pages that are all 0xFF in the file are not read back, so chip contents at those
            // addresses go unchecked.
            int pagenum;
            Globals.Binardata d = new Globals.Binardata();
            byte[] tempbuff = new byte[bytes];
            byte[] tempbuff2 = new byte[bytes];
            bool errorflag = false;
            bool emptypage = true;

            d = Functions.HexToBin(filename);
            PRG_ResetChip(255);
            pagenum = 0;

            while ((bytes * pagenum) < d.n && !errorflag)
            {
                emptypage = true;
                // Kontrola volnej stranky
                for (int a = 0; a < bytes; a++)
                {
                    tempbuff[a] = d.buff[bytes * pagenum + a];
                    if (tempbuff[a] != 255)
                        emptypage = false;
                }

                // Only non-empty pages are read from the chip, by page index, just as they were
                // written.
                if (!emptypage)
                {
                    // Citanie flash
                    tempbuff2 = PRG_ReadFlashPage(pagenum, bytes);
                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * pagenum,
                          d.n, "Verifikujem FLASH " + Convert.ToString((pagenum * bytes * 100) / d.n) + "%", "", false);
                    for (int a = 0; a < bytes; a++)
                    {
                        // The first mismatch stops the whole verify; its address is
                        // pagenum*bytes+a, so page 3, bytes 128 and a 5 report 389.
                        if (tempbuff[a] != tempbuff2[a])
                        {
                            errorflag = true;
                            MessageBox.Show("Chyba verifikácie pamäte FLASH!\n\r    Addr: "
                                            + Convert.ToString(pagenum * bytes + a) + "  Value: "
                                            + Convert.ToString(tempbuff[a]) + " -> " + Convert.ToString(tempbuff2[a]),
                                             "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                }
                else
                {
                    errorflag = false;
                }
                if (!errorflag)
                {
                    pagenum++;
                }
            }

            if (!errorflag)
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Verifikácia pamäte FLASH v poriadku", "", true);
                return true;
            }
            else
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba verifikácie pamäte FLASH", "", true);
                return false;
            }
        }

        
        // Hlavna funkcia pre VERIFIKACIU EEPROM
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu verifikovat naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_VerifyEeprom(string filename, int bytes)
        {
            // The caller's page size is replaced by 128, so buffers, page indexes and the
            // addresses shown are all based on 128-byte pages.
            bytes = 128;
            int pagenum;
            Globals.Binardata d = new Globals.Binardata();
            byte[] tempbuff = new byte[bytes];
            byte[] tempbuff2 = new byte[bytes];
            bool errorflag = false;

            d = Functions.HexToBin(filename);
            PRG_ResetChip(255);
            pagenum = 0;

            while ((bytes * pagenum) < d.n && !errorflag)
            {
                for (int a = 0; a < bytes; a++)
                {
                    tempbuff[a] = d.buff[bytes * pagenum + a];
                }

 
                if (bytes > 1) 
                    tempbuff2 = PRG_ReadEepromPage(pagenum, bytes);
                else 
                    tempbuff2[0] = PRG_ReadEepromByte(pagenum);

                m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * pagenum,
                    d.n, "Verifikujem EEPROM " + Convert.ToString((pagenum * bytes * 100) / d.n) + "%", "", false);
                
                // Compares the file bytes with the bytes read back and stops at the first
                // difference, reporting the expected and read values.
                for (int a = 0; a < bytes; a++)
                {
                    if (tempbuff[a] != tempbuff2[a])
                    {
                        errorflag = true;
                        MessageBox.Show("Chyba verifikácie pamäte EEPROM!\n\r    Addr: "
                                        + Convert.ToString(pagenum * bytes + a) + "  Value: "
                                        + Convert.ToString(tempbuff[a]) + " -> " + Convert.ToString(tempbuff2[a]),
                                         "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
                if (!errorflag)
                {
                    pagenum++;
                }
            }

            if (!errorflag)
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Verifikácia pamäte EEPROM v poriadku", "", true);
                return true;
            }
            else
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba verifikácie pamäte EEPROM", "", true);
                return false;
            }
        }


        // Hlavna funkcia pre citanie EEPROM
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu citat naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_ReadEeprom(string filename, int bytes, int Size)
        {
            // The output buffer holds 65536 bytes, so Size can be at most that; page i covers
            // bytes i*bytes to i*bytes+bytes-1.
            Globals.Binardata d = new Globals.Binardata();
            d.buff = new byte[65536];
            byte[] tempbuff = new byte[bytes];

            PRG_ResetChip(255);
            
            // Cyklus na precitanie celej pamete
            for (int i = 0; (bytes * i) < Size; i++)
            {
                if (bytes > 1)
                {
                    tempbuff = PRG_ReadEepromPage(i, bytes);
                    for (int count = 0; count < bytes; count++)
                    {
                        d.buff[bytes * i + count] = tempbuff[count];
                    }

                }
                else
                {
                    d.buff[i] = PRG_ReadEepromByte(i);
                }
                // The flag reflects the last packet sent in this pass; a failure returns before
                // any file is written.
                if (PacketFailed)
                {
                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba vyčítania pamäte EEPROM", "", true);
                    return false;
                }
                // Percent uses integer division: Size 1024, bytes 64 and i 4 give 256*100/1024 =
                // 25.
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * i,
                    Size, "Vyčítavam EEPROM " + Convert.ToString((i * bytes * 100) / Size)
                                                              + "%", "", false);
            }


            d.n = Size;
            Functions.BinToHex(d, filename);
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Vyčítanie pamäte EEPROM v poriadku", "", true);
            return true;

        }

   
        // Hlavna funkcia pre citanie FLASH
        // Vstuip: 
        // -> nazov hex suboru
        // -> pocet baitov, ktore sa budu citat naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_ReadFlash(string filename, int bytes, int Size)
        {
            // Same flow as PRG_ReadEeprom with a 262144-byte buffer, and always reads by page.
            Globals.Binardata d = new Globals.Binardata();
            d.buff = new byte[262144];
            byte[] tempbuff = new byte[bytes];

            PRG_ResetChip(255);

            // Cyklus na precitanie celej pamete
            for (int i = 0; (bytes * i) < Size; i++)
            {
                  tempbuff = PRG_ReadFlashPage(i, bytes);
                  // Checked before the page is copied, so no file is written after a failed read.
                  if (PacketFailed)
                  {
                      m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba vyčítania pamäte FLASH", "", true);
                      return false;
                  }
                    for (int count = 0; count < bytes; count++)
                    {
                        d.buff[bytes * i + count] = tempbuff[count];
                    }
                
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * i,
                    Size, "Vyčítavam FLASH " + Convert.ToString((i * bytes * 100) / Size)
                                                              + "%", "", false);
            }


            // d.n is set to Size, so only Size bytes are passed on to BinToHex even though the
            // buffer is larger.
            d.n = Size;
            Functions.BinToHex(d, filename);
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Vyčítanie pamäte FLASH v poriadku", "", true);
            return true;

        }


        // Hlavna funkcia pre kontrolu vymazania pamate FLASH
        // Vstuip: 
        // -> velkost pamate flash
        // -> pocet baitov, ktore sa budu verifikvat naraz
        // Navrat:
        // -> true pri uspechu
        public bool PRG_CheckErase(int flashsize, int bytes)
        {
            // Checks for an erased FLASH by comparing each page read with an all-0xFF reference
            // buffer.
            int pagenum;
            Globals.Binardata d = new Globals.Binardata();
            d.buff = new byte[262144];
            byte[] tempbuff = new byte[bytes];
            byte[] tempbuff2 = new byte[bytes];
            bool errorflag = false;

            // Vymaz buffer
            for (int i = 0; i < 262144; i++) d.buff[i] = 255;
            // flashsize sets how many bytes are checked and must not exceed the 262144-byte
            // reference buffer.
            d.n = flashsize;
            PRG_ResetChip(255);
            pagenum = 0;

            while ((bytes * pagenum) < d.n && !errorflag)
            {

                for (int a = 0; a < bytes; a++)
                {
                    tempbuff[a] = d.buff[bytes * pagenum + a];
                }

                // Citanie flash
                tempbuff2 = PRG_ReadFlashPage(pagenum, bytes);
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * pagenum,
                      d.n, "Kontrola FLASH " + Convert.ToString((pagenum * bytes * 100) / d.n) + "%", "", false);
                for (int a = 0; a < bytes; a++)
                {
                    // Any byte that is not 255 ends the check and is reported with its address,
                    // pagenum*bytes+a.
                    if (tempbuff[a] != tempbuff2[a])
                    {
                        errorflag = true;
                        MessageBox.Show("Chyba vymazania pamäte FLASH!\n\r    Addr: "
                                        + Convert.ToString(pagenum * bytes + a) + "  Value: "
                                        + Convert.ToString(tempbuff[a]) + " -> " + Convert.ToString(tempbuff2[a]),
                                         "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
                if (!errorflag)
                {
                    pagenum++;
                }
            }

            // The status text tells a passed check apart from an erase error.
            if (!errorflag)
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Kontrola pamäte FLASH v poriadku", "", true);
                return true;
            }
            else
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Chyba vymazania pamäte FLASH", "", true);
                return false;
            }
        }

    }
}
