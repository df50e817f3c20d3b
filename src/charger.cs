using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;


namespace ChargerStudio
{
    public class Charger
    {
        public MainForm m_MainForm; //parent main form object
        public SerialPort ChargerPort = new SerialPort(); //serial port object
        public bool Detecting = false; //bussy detecting charger

        //Constructor
        public Charger(MainForm mm)
        {
            m_MainForm = mm;
        }

        public void CHG_Close()
        {
            if (ChargerPort.IsOpen) ChargerPort.Close();
            // The pause gives the port time to be released before it is reopened.
            Thread.Sleep(100);
        }
        
        //short initialization of serial port, used for detecting charger. Is scanning all available ports
        //and if command delivers a valid answer, the port is taken and the function returns
        public int CHG_SerialInit()
        {
            int i;
            string[] serialports;
            serialports = SerialPort.GetPortNames();

            // While Detecting is set, CHG_ReadValues and CHG_ReadStatus do nothing, so polling
            // cannot interleave with the probe traffic. The flag stays set when no charger is
            // found.
            Detecting = true; //we are in detecting mode
            for (i = 0; i < serialports.Length; i++)
            {
                // Close is retried until the port reports closed. The delay that follows gives the
                // driver time to release the port before it is renamed and reopened.
                while (ChargerPort.IsOpen)
                {
                    try
                    {
                        ChargerPort.Close();
                    }
                    catch { }
                }
                Thread.Sleep(100);
                ChargerPort.PortName = serialports[i];//Port name
                ChargerPort.BaudRate = 9600;          //Baud ate

                //Update main form status bar
                try
                {
                    // Status-bar updates run through Invoke on the form's thread. Errors, such as
                    // the form already being closed, are ignored so that detection keeps going.
                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, i, (serialports.Length - 1), "Detecting Charger...", "", true);
                }
                catch{}

                try
                {
                    //Open serial Port
                    ChargerPort.Open();
                }
                catch (Exception)
                {
                }

                if (ChargerPort.IsOpen) //open succesfull
                {
                    byte[] command = { 0x78, 0x03, 0x00, 0x02, 0x00, 0x01 }; //Readversion Command
                    byte[] buff;
                    buff = CHG_SendPacket(command, 6); //send and wait for answer
                    // Every failure path of CHG_SendPacket sets byte 0 to zero, so a nonzero first
                    // byte means a frame with a matching CRC arrived. Callers depend on this.
                    if (buff[0] != 0x00) //We have valid answer
                    {
                        string tstring = String.Empty; //varsion string, to be extracted from answer
                        for (int y = 0; y < 8; y++)
                        {
                            // The version text is taken as 8 characters from payload byte 3
                            // onward.
                            tstring += Convert.ToChar(buff[y + 3]);
                        }

                        //Set port informations in main form
                        m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 0, "", "Charger: " + tstring + " 9600bit/s", true);
                        //go to main form
                        m_MainForm.Detected = true;
                        Detecting = false;
                        return 1;
                    }
                    else
                    {
                        //this port does not contain chager, clode it and open the next one
                        try
                        {
                            ChargerPort.Close();
                        }
                        catch (Exception)
                        {
                            //compact flash ovladac hazy sem nejake chyby, je jedno jake
                            //kompaktni flash je pouzita -> nutno ignorovat padnute vyjimky
                        }
                    }
                }
            }

            //We have been scanning all ports beginning from 0 and there was no device found -> program ends
            try
            {
                m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 0, "", "No Charger Detected!", true);
            }
            catch { }

            return 0;
        }

        //########### Basic ADUC modbus command ###############
        public byte[] CHG_SendPacket(byte[] Data, int DataLen)
        {
            //MODBUS CRC-16
            int lTmpCRC = 0xffff; //start CRC
            byte[] lSerOutBuf = new byte[4096];
            byte[] lSerInBuf = new byte[4096];
            byte[] lAnswerData = new byte[4096];
            bool lTimeout;
            int i;

            lTimeout = false;
            //Prepare packet
            for (i = 0; i < DataLen; i++)
            {
                lTmpCRC = Functions.crc16(Data[i], lTmpCRC); //compute crc
                lSerOutBuf[i] = Data[i];
            }
            // The CRC is appended low byte first, right after the data. The outgoing frame is
            // DataLen+2 bytes.
            for (i = 0; i < 2; i++) lSerOutBuf[DataLen + i] = (byte)(lTmpCRC >> (i * 8));

            try
            {
                ChargerPort.ReadTimeout = 500;
                // Stale bytes from an earlier exchange would shift the frame positions that the
                // reply parsing relies on.
                ChargerPort.DiscardInBuffer();  //clear port buffers
                ChargerPort.DiscardOutBuffer();
                ChargerPort.Write(lSerOutBuf, 0, (DataLen + 2));  //start sending
            }
            catch (Exception) //Chyba pri vysielani
            {
                // A failed write returns a fresh array, whose byte 0 is zero, so callers see it as
                // a failed exchange.
                return lAnswerData;
            }

            int n=0, nn=0, size=0;
            lTmpCRC = 0xffff;
            int dcrc=0;
            while (true)
            {
                try
                {
                    // Each Read may return only part of the frame. n counts bytes across calls, so
                    // the length, CRC and check positions are tracked over the whole stream.
                    nn = ChargerPort.Read(lSerInBuf, 0, 512);
                }
                catch (TimeoutException)
                {
                    lTimeout = true;
                }

                if (!lTimeout)
                {
                    for (i = 0; i < nn; i++)
                    {
                        //Copy bytes
                        try
                        {
                            lAnswerData[n] = lSerInBuf[i];
                        }
                        catch
                        {
                            // The index runs past the 4096-byte answer buffer only on an overlong
                            // stream. This is reported as a failure the same way a CRC error is.
                            lAnswerData[0] = 0; //reply 0 => error
                            return lAnswerData;
                        }
                        //Check packet length
                        if (n == 2)
                        {
                            // Byte 2 is the payload length. A value of 255 is treated as 256, so
                            // one length byte can describe a full 256-byte payload. The header (3
                            // bytes), payload and 2 CRC bytes end at index size+4.
                            if (lSerInBuf[i] == 255) size = lSerInBuf[i] + 1;
                            else size = lSerInBuf[i];
                        }
                        //Compute CRC
                        if (n == (size + 2))
                        {
                            // The CRC covers the address, function and length bytes plus the
                            // payload, which is size+3 bytes. It is computed once, when the last
                            // payload byte has arrived at index size+2.
                            for (int y = 0; y < (size + 3); y++)
                            {
                                lTmpCRC = Functions.crc16(lAnswerData[y], lTmpCRC);
                            }
                        }
                        //Check CRC
                        if (n == (size + 4))
                        {
                            // The CRC travels low byte first: byte size+3 is the low byte and
                            // size+4 the high byte, matching the order written at send time.
                            // Example: CRC 0x1234 arrives as 0x34 then 0x12.
                            dcrc = (lAnswerData[size + 4] << 8) + lAnswerData[size + 3];
                            // On a CRC mismatch, reading continues until the timeout, so a bad
                            // frame always ends with byte 0 cleared.
                            if (lTmpCRC == dcrc) return lAnswerData; //Paket je OK
                            else lAnswerData[0] = 0;
                        }
                        n++;
                    }
                }
                if (lTimeout) break;
            }
            lAnswerData[0] = 0;
            return lAnswerData; //Packet is corrupted
        }

        public void CHG_ReadValues()
        {
            if (!Detecting)
            {
                int i;
                byte[] command = { 0x78, 0x03, 0x00, 0x20, 0x00, 0x01 }; //Read 
                byte[] buff;

                buff = CHG_SendPacket(command, 6); //send and wait for answer
                if (buff[0] != 0x00) //We have valid answer
                {
                    //extract word values
                    for (i = 0; i < 11; i++)
                    {
                        // Each of the 11 records takes 6 bytes: a 16-bit word stored low byte
                        // first, then a 4-byte float. Record i starts at 3+6*i; for example,
                        // record 2 occupies bytes 15..20.
                        m_MainForm.AdValues[i] = ((buff[4 + (6 * i)] << 8) | (buff[3 + (6 * i)]));
                        //extract float values
                        m_MainForm.Values[i] = Functions.Byte2Float(buff, 5 + (6 * i), 0);
                    }
                }
            }
        }

        public string CHG_ReadVerinfo()
        {
            string ret = string.Empty;
            byte[] command = { 0x78, 0x03, 0x00, 0x04, 0x00, 0x01 }; //Read 
            byte[] buff;

            buff = CHG_SendPacket(command, 6); //send and wait for answer
            if (buff[0] != 0x00) //We have valid answer
            {
                //extract word values
                for (int n = 0; n < 4; n++)
                {
                    ret = ret + Convert.ToChar(buff[n+3]);
                }
            }
            return ret;
        }

        public void CHG_ReadStatus()
        {
            if (!Detecting)
            {
                byte[] command = { 0x78, 0x03, 0x00, 0x21, 0x00, 0x01 }; //Read 
                byte[] buff;

                buff = CHG_SendPacket(command, 6); //send and wait for answer
                if (buff[0] != 0x00) //We have valid answer
                {
                    //get dat
                    m_MainForm.Running = buff[3]; //running state flag
                    m_MainForm.Capacity = Functions.Byte2Float(buff, 4, 0);
                    m_MainForm.Ri = Functions.Byte2Float(buff, 8, 0);
                    //extract job
                    m_MainForm.Job = String.Empty;
                    for (int i = 0; i < 3; i++)
                    {
                        m_MainForm.Job += Convert.ToChar(buff[12 + i]);
                    }
                    //Extract batt type
                    m_MainForm.BattType = String.Empty;
                    for (int i = 0; i < 4; i++)
                    {
                        m_MainForm.BattType += Convert.ToChar(buff[16 + i]);
                    }
                }
            }

        }

        public void CHG_SendCalib(byte ch, float k, float q)
        {
            byte[] command = new byte[15];
            byte[] farr = new byte[4];

            command[0] = 0x78;
            command[1] = 0x10;
            command[2] = 0x00;
            // Channel ch is written to register 0x30+ch, with 8 payload bytes: the float k
            // followed by the float q.
            command[3] = (byte)(0x30 + ch);
            command[4] = 0x00;
            command[5] = 0x01;
            command[6] = 0x08;
            farr = Functions.Float2Byte(k, 0);
            for (int i = 0; i < 4; i++) command[7 + i] = farr[i];
            farr = Functions.Float2Byte(q, 0);
            for (int i = 0; i < 4; i++) command[11 + i] = farr[i];
            
            byte[] ret = CHG_SendPacket(command, 15); //send and wait for answer
            if (ret[0] != 0x00) //We have valid answer
            {
                //OK
            }
            else
            {
                MessageBox.Show("Chyba zápisu", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public void CHG_SwitchMode(byte mode)
        {
            byte[] command = new byte[15];

            command[0] = 0x78;
            command[1] = 0x10;
            command[2] = 0x00;
            command[3] = 0x03;
            command[4] = 0x00;
            command[5] = 0x01;
            command[6] = 0x01;
            command[7] = mode;

            CHG_SendPacket(command, 8); //send and wait for answer
            
        }



        public void CHG_ChargePwm(int pwm)
        {
            byte[] command = new byte[15];

            command[0] = 0x78;
            command[1] = 0x10;
            command[2] = 0x00;
            command[3] = 34;
            command[4] = 0x00;
            command[5] = 0x01;
            command[6] = 0x02;
            command[7] = (byte)((pwm >> 8) & 0xFF);
            command[8] = (byte)(pwm & 0xFF);

            CHG_SendPacket(command, 9); //send and wait for answer

        }

        public void CHG_DischargePwm(int pwm)
        {
            byte[] command = new byte[15];

            command[0] = 0x78;
            command[1] = 0x10;
            command[2] = 0x00;
            command[3] = 35;
            command[4] = 0x00;
            command[5] = 0x01;
            command[6] = 0x02;
            command[7] = (byte)((pwm >> 8) & 0xFF);
            command[8] = (byte)(pwm & 0xFF);

            CHG_SendPacket(command, 9); //send and wait for answer

        }

      
        
        //Read config from charger
        public int CHG_ReadCfg(int cfg)
        {
            byte[] command = { 0x78, 0x03, 0x00, 0x00, 0x00, 0x01 }; //Read 
            // Config number cfg is read from register 64+cfg.
            command[3] = (byte)(64 + cfg); //add cfg offset to this command
            int i, items;
            byte[] buff;

            buff = CHG_SendPacket(command, 6); //send and wait for answer
            if (buff[0] != 0x00) //We have valid answer
            {
                // The length byte divided by 4 gives the number of config items. For example, a
                // length of 32 gives 8 items, read from offsets 3, 7, ... 31.
                items = buff[2] / 4; //four bytes consists one config item
                //extract values int array, values are 4 bytes long
                for (i = 0; i < items; i++)
                {
                    m_MainForm.Config[i] = Functions.Byte2Long(buff, 3 + (4 * i), 1);
                }
                return items;
            }
            return 0;
        }

        //Read mode
        public byte CHG_ReadMode()
        {
            byte[] command = { 0x78, 0x03, 0x00, 0x03, 0x00, 0x01 }; //Read 
            byte[] buff;
            buff = CHG_SendPacket(command, 6); //send and wait for answer
            if (buff[0] != 0x00) //We have valid answer
            {
                return buff[3];
            }
            return 0xff;
        }   

        //Load FLASH page
        //Flash is programmed by pages, one page is 128byte = 64 words
        public bool CHG_LoadFlashPage(int addr, byte[] buffer, int bytes)
        {
            byte[] command;
            byte[] buff;

            // addr here is the page index passed by CHG_ProgramFlash, not a byte address. Every
            // page from index 512 onward is preceded by the extra 0xA3 command, and the page write
            // is abandoned if that command fails.
            if (addr >= 512) //after the second page, the FLASH is in block mode, so flash must be set
            {
                command = new byte[] { 0x78, 0x10, 0x00, 0xA3, 0x00, 0x01, 0x01, 0x01 };
                buff = CHG_SendPacket(command, 8); //send and wait for answer
                if (buff[0] == 0x00) return false;
            }

            
            // The packet buffer is 512 bytes, so bytes can be at most 502 here, leaving room for
            // the 10 header bytes.
            byte[] command2 = new byte[512];
            command2[0] = 0x78;
            command2[1] = 0x10;
            command2[2] = 0x00;
            command2[3] = 0x93;
            command2[4] = 0x00;
            command2[5] = 0x01;
            // The length byte counts the word count and the two address bytes along with the data,
            // which is bytes+3. Larger pages are capped at 0xff.
            if (bytes > 0xff) command2[6] = 0xff;
            else command2[6] = (byte)(bytes + 3);
            // One word is 2 bytes, so a 128-byte page is sent as 64 words.
            command2[7] = (byte)(bytes/2); //pocet slov
            command2[8] = (byte)((addr >> 8)& 0xFF);
            command2[9] = (byte)(addr & 0xFF);
            for (int i = 0; i < bytes; i++) command2[10 + i] = buffer[i]; //copy data


            buff = CHG_SendPacket(command2, (10 + bytes)); //send and wait for answer
            if (buff[0] != 0x00) return true;
            else return false;

        }

        public bool CHG_ProgramFlash(string filename, int bytes)
        {
            
            Globals.Binardata bin;
            byte[] data_buffer = new byte[bytes];
            bool error_flag=false;
            bool done_flag;
            int retrycnt=0;
            int times=0;
            bool erased = true;

            //Convert hex to bin
            bin = Functions.HexToBin(filename);
            

            int page = 0;
            // The image is sent in pages of the given byte size until the converted image length
            // bin.n is covered.
            while (bytes * page < bin.n && (!error_flag))
            {
                erased = true;
                //copy data
                for (int i = 0; i < bytes; i++)
                {
                    data_buffer[i] = bin.buff[bytes * page + i];
                    // A page that is entirely 0xff is skipped rather than sent. It still advances
                    // the page counter and the progress display.
                    if (data_buffer[i] != 0xff) erased = false;
                }
                done_flag = false;
                times = DateTime.Now.Second;
                retrycnt = 0;
                //Send data
                while (!done_flag)
                {
                    if (!erased) done_flag = CHG_LoadFlashPage(page, data_buffer, bytes);
                    else done_flag = true;
                    // Progress is page*bytes*100/bin.n, using integer math. For example, page 3
                    // with 128-byte pages and an image of 1024 bytes gives 37%.
                    m_MainForm.Invoke(m_MainForm.m_DelegateUI, bytes * page, bin.n, "Zapisujem FLASH " + Convert.ToString((page * bytes * 100) / bin.n) + "%", "", false);

                    //if retrying for 5s -> error
                    if (DateTime.Now.Second != times)
                    {
                        times = DateTime.Now.Second;
                        retrycnt++;
                    }
                    if (retrycnt >= 5)
                    {
                        error_flag = true;
                        done_flag = true;
                    }
                }
                if (!error_flag)
                {
                    page++;
                }
            }
            //Hide progress indicator
            m_MainForm.Invoke(m_MainForm.m_DelegateUI, 0, 1, "Neprebieha žiadna operácia", "", true);
            if (!error_flag)
            {
                return true;
            }
            else
            {
                MessageBox.Show("Chyba programovania FLASH!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


    }
}
