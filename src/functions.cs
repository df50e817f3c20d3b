/*
 * Static helpers used across the program: hex text formatting, packing and unpacking integers and
 * IEEE single floats to and from byte arrays in either byte order, converting between calendar
 * fields and a count of seconds from the start of year 2000, byte-wise CRC steps, and loading
 * images from several file formats into a Globals.Binardata record. Each loader allocates a buffer
 * prefilled with 0xFF, fills it from the file and sets n to the bytes used, or 0 when the file is
 * missing; HexToBin and Hex386ToBin also chain crc16 over the stored bytes from 0xFFFF. BinToHex
 * writes such a record back out as Intel HEX, building its digits with DebugHex and DebugHex2.
 * Datum2Sct produces the seconds count that Sct2Datum turns back into text, and both read the
 * shared mesiac table.
 */
using System;

namespace ChargerStudio
{
    /// <summary>
    /// All members are static; mesiac, crc16l and crc16h are public mutable arrays shared by every
    /// caller, so writing to them changes date conversion and CRC results program-wide.
    /// </summary>
    public static class Functions
    {
        //*****************************************************************
        // DEKODOVANIE STARTOVACIEHO PARAMETRA
        //*****************************************************************
        public static String FindParam(String[] param, String text)
        {
            // Returns the rest of the first argument that contains text anywhere, dropping
            // text.Length + 1 characters from its start so one separator after the key is skipped:
            // with text "port", the argument "port=5" gives "5". An argument equal to text alone
            // makes Substring throw, and no match returns the empty string.
            for (int i = 0; i < param.Length; i++)
            {
                if (param[i].IndexOf(text) != -1)
                    return param[i].Substring(text.Length + 1, param[i].Length - (text.Length + 1));
            }
            return "";
        }

        //*************************************************************************
        // POSKYTNE ODKAZ NA PRVYCH VNRATORA V PRIESTORE MENA, KTORY ZODPOVEDA name
        //*************************************************************************
        public static System.Windows.Forms.Control FindControl(System.Windows.Forms.Control Parent, String name)
        {
            // Only direct children of Parent are searched, in Controls order, with an ordinal
            // case-sensitive name match; controls nested deeper are not found, and null means no
            // match.
            foreach (System.Windows.Forms.Control c in Parent.Controls)
            {
                if (c.Name.Equals(name)) return c;
            }
            return null;
        }

        //**************************************************************
        // KONVERTUJE BYTE NA STRING VO FORMATE HEX
        //**************************************************************
        public static string DebugHex(byte Value)
        {
            // Splits the byte into high and low nibbles and maps 0–9 to '0'–'9' and 10–15 to
            // 'A'–'F' by ASCII offset, so 0x3A gives "3A". The result is always two uppercase
            // characters, which BinToHex relies on when it indexes text[0] and text[1].
            String text = String.Empty;
            int ch = (Value >> 4) & 0x0f;
            int cl = Value & 0x0f;

            if (ch > 9)
                text += Convert.ToChar(ch - 10 + 65);
            else
                text += Convert.ToChar(ch + 48);

            if (cl > 9)
                text += Convert.ToChar(cl - 10 + 65);
            else
                text += Convert.ToChar(cl + 48);

            return text;
        }

        //************************************************************************
        // KONVERTUJE INTEGER NA STRING VO FORMATE HEX
        //************************************************************************
        public static String DebugHex2(int Value)
        {
            // Only the low 16 bits are kept, high byte first: 0x12345 gives "2345", and -1 gives
            // "FFFF" from its low two's-complement bytes.
            String text = "";

            text = DebugHex((byte)((Value >> 8) & 0xff)) + DebugHex((byte)(Value & 0xff));
            return text;
        }


        //*************************************
        // KOD ZO SCT 
        //*************************************
        public static int[] mesiac = new int[13] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

        //************************************************************************
        // KONVERTUJE BUNKY NA FLOAT
        //************************************************************************
        public static float Long2Float(byte[] buff, int offset, int endian)
        {
            // Builds a 32-bit integer from four bytes by repeated multiply-by-256 and returns it
            // as a float number, not as reinterpreted IEEE bits (Byte2Float does that). Nonzero
            // endian takes buff[offset] as most significant, so 00 00 01 02 gives 258.0. Values
            // above 2^24 are rounded to float precision.
            float val = 0.0F;

            if (endian != 0)//MSB first
            {
                // Any exception from the indexing, such as an offset too close to the end of buff,
                // is caught and yields 0.
                try
                {
                    val = (256 * (256 * ((256 * buff[offset]) + buff[offset + 1]) + buff[offset + 2]) + buff[offset + 3]);
                }
                catch
                {
                    val = 0.0F;
                }

                //*********************
            }
            else//LSB first
            {
                try
                {
                    val = (256 * (256 * ((256 * buff[offset + 3]) + buff[offset + 2]) + buff[offset + 1]) + buff[offset]);
                }
                catch
                {
                    val = 0.0F;
                }


            }

            return val;
        }
        




        //************************************************************************
        // KONVERTUJE BUNKY BYTE NA UNSIGNED LONG
        //************************************************************************
        public static UInt32 Byte2Long(Byte[] buff, int offset, int endian)
        {
            // Unlike Long2Float, Byte2Int and Long2Byte, a nonzero endian here takes buff[offset]
            // as the least significant byte, so 01 02 03 04 gives 0x04030201, while zero endian
            // gives 0x01020304. There is no range check: reading past the end of buff throws.
            UInt32 val = 0;

            if (endian != 0)//MSB first
            {
                val = (uint)(256 * (256 * ((256 * buff[offset + 3]) + buff[offset + 2]) + buff[offset + 1]) + buff[offset]);
            }
            else//LSB first
            {
                val = (uint)(256 * (256 * ((256 * buff[offset]) + buff[offset + 1]) + buff[offset + 2]) + buff[offset + 3]);
            }

            return val;
        }
        /// <summary>
        /// Reads two bytes as an unsigned 16-bit value in 0..65535; nonzero endian puts
        /// buff[offset] high, so 12 34 gives 0x1234, and zero endian gives 0x3412.
        /// </summary>
        public static Int32 Byte2Int(Byte[] buff, int offset, int endian)
        {
            int val = 0;

            if (endian != 0)//MSB first
            {
                val = buff[offset];
                val = (val << 8) + buff[offset + 1];
            }
            else//LSB first
            {
                val = buff[offset + 1];
                val = (val << 8) + buff[offset];
            }

            return val;
        }
        public static UInt64 Byte2Long8(Byte[] buff, int offset)
        {
            // Always little-endian: bytes offset..offset+3 form the low 32 bits and
            // offset+4..offset+7 the high 32 bits, so 01 00 00 00 02 00 00 00 gives
            // 0x0000000200000001.
            UInt64 val1 = (uint)(256 * (256 * ((256 * buff[offset + 3]) + buff[offset + 2]) + buff[offset + 1]) + buff[offset]);
            UInt64 val2 = (uint)(256 * (256 * ((256 * buff[offset + 7]) + buff[offset + 6]) + buff[offset + 5]) + buff[offset + 4]);

            UInt64 val = (val2 << 32) | val1;
            return val;
        }

        //*****************************************************************************
        // KONVERTUJE SCT DATUM A CAS NA TEXTOVY RETAZEC V TVARE YYYY-MON-DAY HH:MM:SS
        //*****************************************************************************
        public static String Sct2Datum(UInt32 sct_datetime)
        {
            // Converts a count of seconds from the start of year 2000 into "YYYY-MM-DD  HH:MM:SS",
            // with two spaces before the hour. Whole days and the time of day are split off first;
            // the day count is then cut into 1461-day four-year blocks, each starting with a
            // 366-day year.
            UInt32 result_na_den = 0;
            UInt32 vysledky_zhore = 0;
            UInt32 hodiny = 0;
            UInt32 minuty = 0;
            UInt32 sekundy = 0;

            result_na_den = sct_datetime / 86400;
            sct_datetime = sct_datetime % 86400;

            hodiny = sct_datetime / 3600;
            vysledky_zhore = sct_datetime % 3600;

            minuty = vysledky_zhore / 60;
            sekundy = vysledky_zhore % 60;

            uint year = 0;
            uint mon = 0;
            uint day = 0;
            uint i = 0;
            uint k = 0;

            // Four years per full block; the remainder i is the 0-based day within the block.
            year = ((result_na_den) / 1461) * 4;

            // Days 0–59 of a block are January and the 29-day February of the block's first year,
            // handled directly after making i 1-based: i 40 becomes 41, which is month 2, day 10.
            if ((i = result_na_den % 1461) < 60)
            {
                i = i + 1;
                if (i > 31)
                {
                    mon = 2;
                    day = i - 31;
                }
                else
                {
                    mon = 1;
                    day = i;
                }
            }
            else
            {
                // From day 60 on, i is used unchanged as a 1-based day of a 365-day year. In the
                // first year the skipped leap day cancels the 0-to-1-based shift, so i 60 is month
                // 3, day 1; later years are reached by dividing by 365, which cancels the leap day
                // again: i 366 gives year + 1 and i 1, January 1.
                if (i > 365)
                {
                    year = year + (i / 365);
                    i = i % 365;
                    // A remainder of 0 is the last day of the previous year: i 730 gives year + 1
                    // with i 365, month 12, day 31.
                    if (i == 0)
                    {
                        i = 365;
                        year = year - 1;
                    }
                }

                // mesiac[k] is the day count at the end of month k in a 365-day year; the loop
                // stops at the first month whose end is not before i, then steps k back to the
                // previous end. For i 60: 60 > 31 and 60 > 59, but 60 ≤ 90 at k 4, so k becomes 3,
                // day is 60 - 59 = 1, month 3.
                for (k = 2; k < 14; k++)
                {
                    if (!(i > mesiac[k - 1]))
                    {
                        k = k - 1;
                        day = (uint)(i - mesiac[k - 1]);
                        mon = k;
                        break;
                    }
                }
            }

            String cas = "";

            // The year is printed as 2000 plus the offset, and each field below 10 gets a leading
            // zero.
            cas += Convert.ToString(2000 + year);
            if (mon < 10)
                cas = cas + "-0" + Convert.ToString(mon);
            else
                cas = cas + "-" + Convert.ToString(mon);

            if (day < 10)
                cas = cas + "-0" + Convert.ToString(day);
            else
                cas = cas + "-" + Convert.ToString(day);

            if (hodiny < 10)                  
                cas = cas + "  0" + Convert.ToString(hodiny);
            else 
                cas = cas + "  " + Convert.ToString(hodiny);

            if (minuty < 10)
                cas = cas + ":0" + Convert.ToString(minuty);
            else
                cas = cas + ":" + Convert.ToString(minuty);

            if (sekundy < 10)
                cas = cas + ":0" + Convert.ToString(sekundy);
            else
                cas = cas + ":" + Convert.ToString(sekundy);



            return cas;
        }

        //************************************************************************
        // KONVERTUJE DATUM A CAS NA SCT
        //************************************************************************
        public static UInt64 Datum2Sct(int yrs, int mon, int day, int hrs, int min, int sec)
        {
            // yrs is the year minus 2000, mon is 1–12 and day is 1-based; values of mon outside
            // 1–13 make the mesiac lookup throw. The result is seconds from the start of year
            // 2000, as Sct2Datum reads them.
            UInt64 retVal;

            int mon_pos = mon - 1;
            int day_pos = day;

            // yrs/4 counts the leap days of whole earlier four-year blocks, and the 1-based day
            // adds one more that stands for the leap day it leaves out: yrs 1, January 1 gives 365
            // + 0 + 0 + 1 = 366, and yrs 0, March 1 gives 59 + 1 = 60, both matching Sct2Datum.
            retVal = (UInt64)(yrs * 365 + (yrs / 4) + mesiac[mon_pos] + day_pos);

            // In January and February of a year divisible by 4 that extra leap day has not
            // happened yet: yrs 4, January 1 gives 1460 + 1 + 0 + 1 = 1462, less 1 is 1461, the
            // first day of the second block.
            if (mon < 3)
            {
                if (((yrs % 4) == 0)) retVal = retVal - 1;
            }

            // Hours, minutes and seconds are not range-checked, so 25 hours simply rolls into the
            // next day.
            retVal = retVal * 86400 + (UInt64)(hrs * 3600) + (UInt64)(min * 60) + (UInt64)sec;

            return retVal;
        }
        
        //************************************************************************
        // KONVERTUJE BUNKY NA FLOAT
        //************************************************************************
        public static float Byte2Float(Byte[] buff, int offset,int endian)
        {
            // Decodes an IEEE 754 single from four bytes by hand. The bytes are copied into b so
            // that b[3] holds the sign and high exponent bits and b[0] the lowest mantissa bits,
            // and the bit edits below leave the caller's buffer untouched. Zero endian takes
            // buff[offset] as least significant.
            byte[] b = new byte[4];

            if (endian == 0)//LSB first
            {
                b[0] = buff[offset];
                b[1] = buff[offset + 1];
                b[2] = buff[offset + 2];
                b[3] = buff[offset + 3];

            }
            else//MSB first
            {
                b[3] = buff[offset + 0];
                b[2] = buff[offset + 1];
                b[1] = buff[offset + 2];
                b[0] = buff[offset + 3];
            }

            float sign = 1;
            if ((b[3] & 0x80) > 0) sign = -1;
            byte s = 0x80;

            // Rebuilds the 8-bit exponent from the low seven bits of b[3] shifted left plus the
            // top bit of b[2], which is then cleared from b[2].
            b[3] = (byte)(b[3] & 0x7f);
            b[3] = (byte)(b[3] << 1);

            if ((b[2] & s) > 0)
            {
                b[3]++;
                b[2] = (byte)(b[2] & 0x7f);
            }

            int rawExponent = b[3];
            int exponent = b[3] - 0x7f;

            // val starts at the implicit leading 1 and adds 1/2, 1/4 and so on for each set
            // mantissa bit: b[2] bits 6 to 0, then b[1] and b[0] bits 7 to 0, 23 bits in all; shft
            // is 6 only for b[2].
            float val = 1;
            float bit = 2;
            int shft = 6;

            for (int c = 2; c >= 0; c--)
            {
                for (int d = shft; d >= 0; d--)
                {
                    byte pos = (byte)(1 << d);
                    if ((b[c] & pos) > 0)
                    {
                        val = val + (1 / bit);
                    }
                  
                    bit = bit * 2;
                }
                shft = 7;
            }

            // A zero exponent (zero and denormals) has no implicit 1 and decodes to 0.
            if (rawExponent == 0) return 0;
            // With nonzero endian, 3F 80 00 00 gives exponent 0x7F - 0x7F = 0 and val 1, so 1.0;
            // C0 00 00 00 has the sign bit and exponent 0x80, so -2.0.
            float ret = sign * (float)Math.Pow(2, exponent) * val;
                        
            return ret;
        }


        //************************************************************************
        // KONVERTUJE LONG NA BYTE 
        //************************************************************************
        public static Byte[] Long2Byte(long val,int endian)
        {
            // Only the low 32 bits of val are kept. Nonzero endian puts the most significant byte
            // first, so 0x12345678 gives 12 34 56 78; zero endian gives 78 56 34 12.
            byte[] b = new byte[4];

            if (endian != 0)//MSB first
            {
                b[0] = (byte)((val >> 24) & 0xff);
                    
                b[1] = (byte)((val >> 16) & 0xff);

                b[2] = (byte)((val >> 8) & 0xff);

                b[3] = (byte)((val >> 0) & 0xff);
                
            }
            else//LSB first
            {
                b[3] = (byte)((val >> 24) & 0xff);

                b[2] = (byte)((val >> 16) & 0xff);


                b[1] = (byte)((val >> 8) & 0xff);


                b[0] = (byte)((val >> 0) & 0xff);

            }

            return b;
        }

        //************************************************************************
        // KONVERTUJE INTEGER NA BYTE 
        //************************************************************************
        public static Byte[] Int2Byte(int val,int endian)
        {
            // Low 16 bits only; nonzero endian gives the high byte first, so 0x1234 gives 12 34,
            // and zero endian gives 34 12.
            Byte[] b = new Byte[2];


            if (endian != 0)//MSB first
            {
                //***********************
                b[0] = (byte)((val >> 8) & 0xff);
                b[1] = (byte)((val >> 0) & 0xff);
                
            }
            else//LSB first
            {
                b[1] = (byte)((val >> 8) & 0xff);
                b[0] = (byte)((val >> 0) & 0xff);

            }

            return b;
        }
        
        //************************************************************************
        // KONVERTUJE FLOAT NA BYTE 
        //************************************************************************
        public static Byte[] Float2Byte(float val,int endian)
        {
            // BlockCopy copies the float's bytes in the machine's memory order, which the
            // zero-endian branch returns as is. On a little-endian machine 1.0f becomes 00 00 80
            // 3F, and nonzero endian reverses it to 3F 80 00 00, which Byte2Float with the same
            // endian reads back as 1.0.
            Byte[] b = new Byte[4];
            Byte[] c = new Byte[4];

            float[] g = new float[1];
            g[0] = val;
            System.Buffer.BlockCopy(g, 0, b, 0, 4);


            if (endian == 0)//LSB first
            {
                return b;

            }
            else//MSB first
            {
                c[0] = b[3];
                c[1] = b[2];
                c[2] = b[1];
                c[3] = b[0];
                return c;
            }

        }


        
        //************************************************************************
        // TABULKY PRE VYPOCET CRC16
        //************************************************************************
        public static int[] crc16l = new int[16] { 0x0000, 0xC0C1, 0xC181, 0x0140, 0xC301, 0x03C0, 0x0280, 0xC241,
                                         0xC601, 0x06C0, 0x0780, 0xC741, 0x0500, 0xC5C1, 0xC481, 0x0440 };

        /// <summary>
        /// crc16 indexes crc16l with the low nibble of the combined byte and this table with the
        /// high nibble, so both tables must keep their 16 entries unchanged.
        /// </summary>
        public static int[] crc16h = new int[16] { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401, 
                                                   0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };


        
        public static int crc16(byte input, int crc)
        {
            // One CRC step per byte: input is XORed into crc, the two nibbles of the low byte of
            // that value pick entries from crc16l and crc16h, and the previous crc shifted right
            // by 8 is folded in. Callers pass each result back in for the next byte; HexToBin and
            // Hex386ToBin start from 0xFFFF. A crc within 16 bits stays within 16 bits.
            int i = input;
            i = i ^ crc; //add prev crc to new buffer
                       
            crc = crc16l[i & 0x0f] ^ crc16h[(i >> 4) & 0x0f] ^ (crc >> 8);
            return crc;
        }

        //************************************************************************
        // VYPOCET CRC8
        //************************************************************************
        public static byte crc8(byte input, byte crc)
        {
            // Chained like crc16: the result of one byte is passed in as crc for the next, and the
            // starting value is up to the caller.
            int i = input;
            i = i ^ crc; //add prev crc to new buffer

            // The previous crc is already folded into i; each set bit XORs its constant into a
            // cleared crc, so the result depends only on input XOR previous crc.
            crc = 0;
            if ((i & 0x01) > 0) crc = 0x5E;
            if ((i & 0x02) > 0) crc = (byte)(crc ^ 0xBC);
            if ((i & 0x04) > 0) crc = (byte)(crc ^ 0x61);
            if ((i & 0x08) > 0) crc = (byte)(crc ^ 0xC2);
            if ((i & 0x10) > 0) crc = (byte)(crc ^ 0x9D);
            if ((i & 0x20) > 0) crc = (byte)(crc ^ 0x23);
            if ((i & 0x40) > 0) crc = (byte)(crc ^ 0x46);
            if ((i & 0x80) > 0) crc = (byte)(crc ^ 0x8C);

            return crc;
        }

        public static byte[] IP2Byte(string text)
        {
            string s1 = string.Empty;
            string s2 = string.Empty;
            string s3 = string.Empty;
            string s4 = string.Empty;

            byte[] ip = new byte[4];

            try
            {
                s1 = text.Substring(0, text.IndexOf('.'));
                text = text.Substring(text.IndexOf('.') + 1);

                s2 = text.Substring(0, text.IndexOf('.'));
                text = text.Substring(text.IndexOf('.') + 1);

                s3 = text.Substring(0, text.IndexOf('.'));
                // s4 takes everything after the third dot, so "1.2.3.4.5" leaves "4.5", which
                // fails to convert and gives all zeros.
                s4 = text.Substring(text.IndexOf('.') + 1);

                ip[0] = Convert.ToByte(s1);
                ip[1] = Convert.ToByte(s2);
                ip[2] = Convert.ToByte(s3);
                ip[3] = Convert.ToByte(s4);
            }

            catch
            {
                ip[0] = 0x00;
                ip[1] = 0x00;
                ip[2] = 0x00;
                ip[3] = 0x00;
            }


            return ip;
        }

        /// <summary>
        /// Writes bd.buff[0..bd.n) as Intel HEX text, replacing filename: data records of up to 16
        /// bytes, an extended segment address record each time the address reaches a 64 KiB
        /// boundary, and an end-of-file record.
        /// </summary>
        public static void BinToHex(Globals.Binardata bd, string filename)
        {
            // One record line is ':' plus 2 length, 4 address, 2 type, up to 32 data and 2
            // checksum digits, at most 43 of the 50 characters.
            char[] buffget = new char[50];

            String text = String.Empty;
            int i = 0;
            int j = 0;

            int checksum = 0;
            // j is the absolute address of the current record and offset2 the base of the current
            // 64 KiB segment, so j - offset2 is the 16-bit address written in each record.
            int offset2 = 0;

            //*************************************************************
            // ****       OPEN AND CREATE/OPEN A FILE                ****

            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fs);

            //****           GET INFORMATION LENGTH                 ****
            int length = bd.n;
            //****        WRITE INFORMATION TO THE FILE             ***
            for (int fileindex = 0; fileindex < length; )
            {
                checksum = 0;
                buffget[0] = ':';
                // The record checksum is the sum of the length, both address bytes
                // and every data byte.
                if ((length - fileindex) >= 16)
                {
                    text = DebugHex((byte)16);
                    checksum = checksum + 16;
                }
                else
                {
                    text = DebugHex((byte)(length - fileindex));
                    checksum = checksum + (length - fileindex);
                }
                buffget[1] = text[0];
                buffget[2] = text[1];

                // The address bytes enter the checksum high then low, matching the four digits
                // written next.
                checksum = checksum + (((j - offset2) >> 8) & 0xff);
                checksum = checksum + ((j - offset2) & 0xff);

                text = DebugHex2(j - offset2);
                buffget[3] = text[0];
                buffget[4] = text[1];
                buffget[5] = text[2];
                buffget[6] = text[3];

                buffget[7] = '0';
                buffget[8] = '0';

                // Data digits start at column 9. After 16 bytes the loop exits with i 41; when the
                // data runs out early, i is moved past the last pair before the break, so with 3
                // bytes left i ends at 15 and the line is 17 characters.
                for (i = 9; i < 41; i = i + 2)
                {
                    text = DebugHex(bd.buff[fileindex]);

                    checksum = checksum + bd.buff[fileindex];

                    buffget[i] = text[0];
                    buffget[i + 1] = text[1];


                    fileindex++;
                    if (fileindex >= length)
                    {
                        i = i + 2;
                        break;
                    }
                }

                // Two's complement of the low byte of the sum, so all record bytes plus the
                // checksum add to 0 modulo 256.
                checksum = 0x100 - (checksum & 0xff);
                checksum = checksum & 0xff;

                text = DebugHex((byte)checksum);
                buffget[i + 0] = text[0];
                buffget[i + 1] = text[1];


                streamWriter.Write(buffget, 0, i + 2);
                streamWriter.Write("\r\n");

                // j advances by 16 per record; only the last record can be shorter, so addresses
                // stay contiguous.
                j = j + 16;
                if ((j - offset2) >= 0x10000)
                {
                    // A type 02 record sets the new base as offset2 / 16: after 65536 bytes
                    // offset2 is 0x10000 and the line is :020000021000EC, since 02 + 02 + 0x10 +
                    // 0x00 = 0x14 and 0x100 - 0x14 = 0xEC.
                    offset2 = offset2 + 0x10000;
                    //****           WRITE SEG CODE             **

                    checksum = 0;
                    buffget[0] = ':';
                    buffget[1] = '0';
                    buffget[2] = '2';
                    checksum = checksum + 2;
                    buffget[3] = '0';
                    buffget[4] = '0';
                    buffget[5] = '0';
                    buffget[6] = '0';
                    buffget[7] = '0';
                    buffget[8] = '2';
                    checksum = checksum + 2;

                    ///*******************************************

                    checksum = checksum + ((offset2 >> 12) & 0xff);
                    checksum = checksum + ((offset2 >> 4) & 0xff);

                    text = DebugHex2((offset2 >> 4) & 0xffff);
                    buffget[9] = text[0];
                    buffget[10] = text[1];
                    buffget[11] = text[2];
                    buffget[12] = text[3];

                    checksum = 0x100 - (checksum & 0xff);
                    checksum = checksum & 0xff;

                    text = DebugHex((byte)checksum);
                    buffget[13] = text[0];
                    buffget[14] = text[1];

                    streamWriter.Write(buffget, 0, 15);
                    streamWriter.Write("\r\n");

                }
            }

            // End-of-file record :00000001FF, written without a trailing line break; with bd.n 0
            // it is the only line.
            buffget[0] = ':';
            buffget[1] = '0';
            buffget[2] = '0';
            buffget[3] = '0';
            buffget[4] = '0';
            buffget[5] = '0';
            buffget[6] = '0';
            buffget[7] = '0';
            buffget[8] = '1';
            buffget[9] = 'F';
            buffget[10] = 'F';

            //****            WRITE EOF CODE            ***
            streamWriter.Write(buffget, 0, 11);

            // Closing the writer flushes its buffered text into the file before the stream is
            // closed.
            streamWriter.Close();
            fs.Close();

        }
        /// <summary>
        /// Loads an Intel HEX file into an 800 KiB buffer, placing each data byte at segment base
        /// plus record address, and chains crc16 over the data bytes in file order from 0xFFFF. A
        /// missing file returns n 0 and crc 0.
        /// </summary>
        public static Globals.Binardata HexToBin(string filename)
        {

            String text = String.Empty;
            int offset1 = 0;
            int offset2 = 0;
            int size = 0;
            int type = 0;
            int checksum = 0;
            int bufpos = 0;
            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[800 * 1024];

            // Addresses not covered by any data record read as 0xFF.
            for (int i = 0; i < 800*1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(fs);

                bufpos = 0;
                bd.crc = 0xffff;

                // Records are read until a type 01 record; a file that ends without one makes
                // ReadLine return null, and text[0] then throws. Lines not starting with ':' are
                // passed over.
                while (type != 1)
                {

                    //*****************************
                    text = streamReader.ReadLine();

                    if (text[0] == ':')
                    {
                        size = Convert.ToInt32(text.Substring(1, 2), 16);
                        offset1 = Convert.ToInt32(text.Substring(3, 4), 16);
                        type = Convert.ToInt32(text.Substring(7, 2), 16);

                        // The checksum covers the length byte, both address bytes, the type and
                        // the data, 4 + size pairs from column 1; the stored checksum follows
                        // them.
                        checksum = 0;

                        //******CHECK SUM*************

                        for (int i = 0; i < (4 + size); i++)
                        {
                            checksum = checksum + Convert.ToInt32(text.Substring(1 + i * 2, 2), 16);
                        }
                        checksum = (0x100 - (checksum & 0xff));
                        checksum = checksum & 0xff;

                        int chs = Convert.ToInt32(text.Substring(1 + 2 * (4 + size), 2), 16);
                        // A mismatch only shows a message with the computed and stored values; the
                        // record is still processed.
                        if (chs != checksum)
                        {
                            System.Windows.Forms.MessageBox.Show("Chyba dekodovania vstupneho suboru! " + Convert.ToString(checksum) + " " + Convert.ToString(chs),
                                "Chyba!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                        }

                        //*****************************
                        switch (type)
                        {
                            case 0://data
                                for (int i = 0; i < size; i++)
                                {
                                    bd.buff[offset2 + offset1 + i] = Convert.ToByte(text.Substring(9 + i * 2, 2), 16);
                                    bd.crc = crc16(bd.buff[offset2 + offset1 + i], bd.crc);
                                }
                                // bd.n ends as segment base plus address plus size of the last
                                // data record in the file, not the highest address written.
                                bufpos = offset2 + offset1 + size;

                                break;
                            case 2://segment
                                // The segment value is multiplied by 16, so 1000 becomes base
                                // 0x10000.
                                offset2 = Convert.ToInt32(text.Substring(9, 4), 16);
                                offset2 = offset2 << 4;
                                break;
                            case 4://offset
                                // Type 04 only stores its hex digits in bank and sets offset to
                                // "0000"; it does not change where data bytes are placed.
                                bd.offset = "0000";
                                bd.bank = text.Substring(9, 2 * size);
                                break;
                        }

                    }

                }

                bd.n = bufpos;

                streamReader.Close();
                fs.Close();

                //**************************************
                System.IO.FileStream fs1 = new System.IO.FileStream(System.Windows.Forms.Application.StartupPath + "/binarka.bin", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Also writes the loaded bytes as continuous two-digit hex text, without
                // separators or line breaks, to binarka.bin in the application's startup folder,
                // replacing any earlier copy.
                System.IO.StreamWriter streamWriter2 = new System.IO.StreamWriter(fs1);

                for (int i = 0; i < bd.n; i++)
                {
                    streamWriter2.Write(DebugHex(bd.buff[i]));
                }

                streamWriter2.Close();
                fs1.Close();

            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }

        /// <summary>
        /// Reads a HEX-style text file whose first line supplies the bank digits, then appends the
        /// data of later records contiguously from buffer index 0 in file order, ignoring their
        /// addresses, types and checksums; crc16 is chained over the bytes from 0xFFFF.
        /// </summary>
        public static Globals.Binardata Hex386ToBin(string filename)
        {

            String text = String.Empty;
            String text1 = String.Empty;
            String text2 = String.Empty;

            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[800 * 1024];

            for (int i = 0; i < 800 * 1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(fs);

                text = streamReader.ReadLine();

                text1 = text.Substring(1, 2);

                // The first record's length is read by Convert.ToInt16 as decimal digits, so a
                // length of "02" takes four characters from column 9 as bank.
                bd.bank = text.Substring(9, 2 * Convert.ToInt16(text1));

                int bufpos = 0;
                bd.crc = 0xffff;

                // The loop ends after a record whose length field is 00, such as the end-of-file
                // record, which adds no data.
                while (Convert.ToInt32(text1, 16) != 0)
                {

                    //*****************************
                    text = streamReader.ReadLine();

                    // Any line containing ":02", which includes every record with length field 02,
                    // is replaced by the next line; a second such line in a row is not passed
                    // over.
                    if (text.IndexOf(":02") != -1) text = streamReader.ReadLine();

                    text1 = text.Substring(1, 2);
                    // offset is the address field of the first data record, taken while nothing
                    // has been stored yet.
                    if (bufpos == 0) bd.offset = text.Substring(3, 4);
                    text2 = text.Substring(9, 2 * Convert.ToInt32(text1, 16));

                    for (int i = 0; i < Convert.ToInt32(text1, 16); i++)
                    {
                        bd.buff[bufpos] = Convert.ToByte(text2.Substring(2 * i, 2), 16);
                        bd.crc = crc16(bd.buff[bufpos], bd.crc);
                        bufpos++;
                    }
                }

                bd.n = bufpos;

                streamReader.Close();
                fs.Close();

            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }

        /// <summary>
        /// Each line holds one 16-bit word as four hex digits at columns 7–10; the low byte, digits
        /// 9–10, is stored first, so 1234 stores 34 then 12. n is twice the line count, and a line
        /// shorter than 11 characters throws.
        /// </summary>
        public static Globals.Binardata RomToBin(string filename)
        {
            String text = String.Empty;
            String text1 = String.Empty;

            int bufpos = 0;
            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[800 * 1024];

            for (int i = 0; i < 800 * 1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(fs);

                bufpos = 0;

                while (!streamReader.EndOfStream)
                {

                    //*****************************
                    text = streamReader.ReadLine();
                    text1 = text.Substring(7, 4);
                    bd.buff[bufpos] = Convert.ToByte(text1.Substring(2, 2), 16);
                    bufpos++;
                    bd.buff[bufpos] = Convert.ToByte(text1.Substring(0, 2), 16);
                    bufpos++;
                }

                bd.n = bufpos;

                streamReader.Close();
                fs.Close();

            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }

        /// <summary>
        /// Copies a text file line by line into a 64 KiB buffer, one byte per character, ending
        /// each line with CR LF. A single line "a=1" uses 5 bytes and returns n 8192; a character
        /// above 255 makes Convert.ToByte throw.
        /// </summary>
        public static Globals.Binardata IniToBin(string filename)
        {
            String text = String.Empty;
            int bufpos = 0;

            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[64 * 1024];
            for (int i = 0; i < 64 * 1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(fs);

                bufpos = 0;

                while (!streamReader.EndOfStream)
                {
                    text = streamReader.ReadLine();

                    for(int i=0;i<text.Length;i++)
                    {
                        bd.buff[bufpos] = Convert.ToByte(text[i]);
                        bufpos++;
                    }

                    bd.buff[bufpos] = 0x0d;
                    bufpos++;
                    bd.buff[bufpos] = 0x0a;
                    bufpos++;
 
                }
                // Advances n to at least 8192; the bytes past the text are already 0xFF. For text
                // longer than 8192 bytes the loop does nothing and n is the text length.
                for (; bufpos < 8192; bufpos++)
                {
                    bd.buff[bufpos] = 0xff;
                }

                bd.n = bufpos;

                streamReader.Close();
                fs.Close();
            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }

        /// <summary>
        /// Reads the whole file, then copies the payload of up to 10 consecutive blocks back to
        /// back into bd.buff from index 0.
        /// </summary>
        public static Globals.Binardata TbinToBin(string filename)
        {
            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[800 * 1024];
            byte[] bufpoint = new byte[800*1024];

            int bufpos = 0;

            for (int i = 0; i < 800 * 1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader streamReader = new System.IO.BinaryReader(fs);

                long dlzka = fs.Length;
                bufpoint = streamReader.ReadBytes((int)dlzka);

                streamReader.Close();
                fs.Close();

                //*****************************
                //tu ziskame grafiku

                int l=0;
                int size=0;
                bufpos = 0;
                int offs = 0;

                for(int i=0;i<10;i++)//max 10 ikon
                {
                    // Each block holds a 16-bit size, low byte at 3 and high byte at 4 from its
                    // start; bytes 5 through 5 + size inclusive, size + 1 bytes, are copied, and
                    // the next block starts size + 8 bytes later. Size 100 at offset 0 copies
                    // bytes 5..105 and moves on to 108.
                    size = bufpoint[offs + 4];
                    size = (size << 8) + bufpoint[offs + 3];
                    l = offs + 5;
                    for (; l <= offs + 5 + size; l++)
                    {
                        bd.buff[bufpos] = bufpoint[l];
                        bufpos++;
                    }

                    offs = offs + size + 8;
                    // Stops at the end of the file or after the tenth block; a size that points
                    // past the end throws in the copy.
                    if (offs >= dlzka) break;
                }
  
                bd.n = bufpos;

                bd.offset = "0";
            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }

        /// <summary>
        /// Copies the whole file into an 800 KiB buffer with n equal to the file length; a longer
        /// file throws in the copy loop. crc, offset and bank keep their default values.
        /// </summary>
        public static Globals.Binardata BinToBin(string filename)
        {
            Globals.Binardata bd;
            bd = default(Globals.Binardata);
            bd.buff = new byte[800 * 1024];
            byte[] bufpoint = new byte[800 * 1024];

            for (int i = 0; i < 800 * 1024; i++) bd.buff[i] = 0xff;

            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader streamReader = new System.IO.BinaryReader(fs);

                long dlzka = fs.Length;
                bufpoint = streamReader.ReadBytes((int)dlzka);

                streamReader.Close();
                fs.Close();

                //*****************************

                int bufpos=0;
                
                
                bufpos = 0;
                for (; bufpos < dlzka; bufpos++)
                {
                    bd.buff[bufpos] = bufpoint[bufpos];
                }

                bd.n = bufpos;
                
            }
            else
            {
                bd.n = 0;
            }

            return bd;
        }
        
        /// <summary>
        /// Local time as "YYYY-MM-DD HH:MM:SS.mmm" with one space between date and time; each field
        /// reads DateTime.Now separately.
        /// </summary>
        public static String GetDateTime()
        {
            String text = String.Empty;

            text += Convert.ToString(System.DateTime.Now.Year);

            if (System.DateTime.Now.Month < 10)
                text = text + "-0" + Convert.ToString(System.DateTime.Now.Month);
            else
                text = text + "-" + Convert.ToString(System.DateTime.Now.Month);

            if (System.DateTime.Now.Day < 10)
                text = text + "-0" + Convert.ToString(System.DateTime.Now.Day);
            else
                text = text + "-" + Convert.ToString(System.DateTime.Now.Day);

            if (System.DateTime.Now.Hour < 10)
                text = text + " 0" + Convert.ToString(System.DateTime.Now.Hour);
            else
                text = text + " " + Convert.ToString(System.DateTime.Now.Hour);

            if (System.DateTime.Now.Minute < 10)
                text = text + ":0" + Convert.ToString(System.DateTime.Now.Minute);
            else
                text = text + ":" + Convert.ToString(System.DateTime.Now.Minute);

            if (System.DateTime.Now.Second < 10)
                text = text + ":0" + Convert.ToString(System.DateTime.Now.Second);
            else
                text = text + ":" + Convert.ToString(System.DateTime.Now.Second);


            // Pads milliseconds to three digits with three exclusive ranges of one reading.
            int Millisecond = System.DateTime.Now.Millisecond;
            if (Millisecond < 10)
                text = text + ".00" + Convert.ToString(Millisecond);
            if((Millisecond >  9)&&(Millisecond < 100))
                text = text + ".0" + Convert.ToString(Millisecond);
            if(Millisecond > 99)
                text = text + "." + Convert.ToString(Millisecond);

            return text;

        }
        
        /// <summary>
        /// Returns "YYYY-MM-DD HH": the date followed by the two-digit hour, with no minutes or
        /// seconds.
        /// </summary>
        public static String GetDate()
        {
            String text = String.Empty;

            text += Convert.ToString(System.DateTime.Now.Year);

            if (System.DateTime.Now.Month < 10)
                text = text + "-0" + Convert.ToString(System.DateTime.Now.Month);
            else
                text = text + "-" + Convert.ToString(System.DateTime.Now.Month);

            if (System.DateTime.Now.Day < 10)
                text = text + "-0" + Convert.ToString(System.DateTime.Now.Day);
            else
                text = text + "-" + Convert.ToString(System.DateTime.Now.Day);

            if (System.DateTime.Now.Hour < 10)
                text = text + " 0" + Convert.ToString(System.DateTime.Now.Hour);
            else
                text = text + " " + Convert.ToString(System.DateTime.Now.Hour);


            return text;
        }

        /// <summary>
        /// Returns " HH:MM:SS", with a leading space before the hour.
        /// </summary>
        public static String GetTime()
        {
            String text = String.Empty;


            if (System.DateTime.Now.Hour < 10)
                text = text + " 0" + Convert.ToString(System.DateTime.Now.Hour);
            else
                text = text + " " + Convert.ToString(System.DateTime.Now.Hour);

            if (System.DateTime.Now.Minute < 10)
                text = text + ":0" + Convert.ToString(System.DateTime.Now.Minute);
            else
                text = text + ":" + Convert.ToString(System.DateTime.Now.Minute);

            if (System.DateTime.Now.Second < 10)
                text = text + ":0" + Convert.ToString(System.DateTime.Now.Second);
            else
                text = text + ":" + Convert.ToString(System.DateTime.Now.Second);

            return text;
        }

        /// <summary>
        /// Drops the folder up to the last backslash and the extension from the last dot:
        /// "dir\fw.hex" gives "fw". Without a backslash the name starts at 0; without a dot, or
        /// with the last dot before the last backslash, the length is negative and Substring
        /// throws.
        /// </summary>
        public static String GetFileName(String name)
        {
            name = name.Substring(name.LastIndexOf("\\") + 1, name.LastIndexOf(".") - name.LastIndexOf("\\") - 1);

            return name;
        }


        
    }
}
