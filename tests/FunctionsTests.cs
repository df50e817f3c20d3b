/*
 * Checks the Functions conversion helpers and IniFile directly, without clicking through the
 * window: date seconds, CRCs, byte packing, text helpers, and the readers and writers that turn
 * HEX, ROM, INI, TBIN and binary files into a Globals.Binardata buffer with its count n. Where a
 * helper reports an error in a message box, the call runs on a task so that App.Answer can close
 * the box.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ChargerStudio.Tests
{
	/// <summary>J19 the Functions helpers, and the IniFile rules the jobs read their data with.</summary>
	public class FunctionsTests
	{
		[Fact]
		public void SctDateConvertsBothWays()
		{
			// 86400 seconds is one day, so second zero is 2000-01-01 00:00:00; Datum2Sct takes a
			// two-digit year, and the 2024 cases cover the leap day and the day after it.
			Assert.Equal("2000-01-02  00:00:00", Functions.Sct2Datum(86400));
			Assert.Equal("2026-12-13  20:05:09", Functions.Sct2Datum((uint)Functions.Datum2Sct(26, 12, 13, 20, 5, 9)));
			Assert.Equal("2024-02-29  23:59:59", Functions.Sct2Datum((uint)Functions.Datum2Sct(24, 2, 29, 23, 59, 59)));
			Assert.Equal("2024-03-01  00:00:00", Functions.Sct2Datum((uint)Functions.Datum2Sct(24, 3, 1, 0, 0, 0)));
		}

		[Fact]
		public void BytesNumbersAndCrc()
		{
			int crc = 0xFFFF;
			// The nine-digit check string from 0xFFFF gives 0x4B37, the CRC-16/MODBUS check value;
			// crc8 from 0 gives 0xA1, that of CRC-8/MAXIM.
			foreach (char c in "123456789") crc = Functions.crc16((byte)c, crc);
			Assert.Equal(0x4B37, crc);
			byte crc8 = 0;
			foreach (char c in "123456789") crc8 = Functions.crc8((byte)c, crc8);
			Assert.Equal(0xA1, crc8);
			Assert.Equal(-12.375f, Functions.Byte2Float(Functions.Float2Byte(-12.375f, 0), 0, 0));
			Assert.Equal(0.1f, Functions.Byte2Float(Functions.Float2Byte(0.1f, 1), 0, 1));
			Assert.Equal(0f, Functions.Byte2Float(new byte[4], 0, 0));
			// With flag 1, Byte2Long reads the bytes low byte first, giving 0x04030201. Yet
			// Long2Float with flag 1 reads the same bytes as 0x01020304 = 16909060.
			Assert.Equal(0x04030201u, Functions.Byte2Long(new byte[] { 1, 2, 3, 4 }, 0, 1));
			Assert.Equal(0x01020304u, Functions.Byte2Long(Functions.Long2Byte(0x01020304, 1), 0, 0));
			Assert.Equal(0x1234, Functions.Byte2Int(Functions.Int2Byte(0x1234, 0), 0, 0));
			Assert.Equal(0x0000000200000001UL, Functions.Byte2Long8(new byte[] { 1, 0, 0, 0, 2, 0, 0, 0 }, 0));
			Assert.Equal(16909060f, Functions.Long2Float(new byte[] { 1, 2, 3, 4 }, 0, 1));
		}

		[Fact]
		public void TextHelpers()
		{
			Assert.Equal("COM3", Functions.FindParam(new[] { "-x", "port=COM3" }, "port"));
			Assert.Equal("", Functions.FindParam(new[] { "-x" }, "port"));
			Assert.Equal("0A", Functions.DebugHex(10));
			Assert.Equal("ABCD", Functions.DebugHex2(0xABCD));
			Assert.Equal(new byte[] { 192, 168, 0, 7 }, Functions.IP2Byte("192.168.0.7"));
			// An octet above 255 makes IP2Byte return four zeros rather than a partial address.
			Assert.Equal(new byte[] { 0, 0, 0, 0 }, Functions.IP2Byte("192.168.300.7"));
			Assert.Equal("firmware", Functions.GetFileName("C:\\dir\\firmware.hex"));
			Assert.Matches(@"^ \d\d:\d\d:\d\d$", Functions.GetTime());
			Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$", Functions.GetDateTime());
		}

		[Fact]
		public void HexImageRoundTripWithSegmentRecords()
		{
			string hex = Devices.TempFile("round.hex");
			var data = new Globals.Binardata { buff = Enumerable.Range(0, 70000).Select(i => (byte)(i * 13)).ToArray(), n = 70000 };
			Functions.BinToHex(data, hex);
			// 70000 bytes pass 64 KiB, so an extended segment address record is needed. Segment
			// 0x1000 times 16 gives base 0x10000, and EC is the two's complement of
			// 02+00+00+02+10+00 = 0x14.
			Assert.Contains(":020000021000EC", File.ReadAllText(hex));
			var back = Functions.HexToBin(hex);
			Assert.Equal(70000, back.n);
			Assert.Equal(data.buff, back.buff.Take(70000));
			Assert.Equal(0xFF, back.buff[70000]);
		}

		[Fact]
		public void HexWithBadChecksumIsReportedAndStillLoaded()
		{
			string hex = Devices.TempFile("bad.hex");
			// The data record's correct checksum is 0x100 - (03+00+10+00+01+02+03 = 0x19) = 0xE7 =
			// 231, while the file holds 00; the message shows both numbers.
			File.WriteAllText(hex, ":020000021000EC\r\n:0300100001020300\r\n:00000001FF\r\n");
			var load = Task.Run(() => Functions.HexToBin(hex));
			Assert.Equal("Chyba dekodovania vstupneho suboru! 231 0", App.Answer("Chyba!"));
			// The bytes still load at 0x10000 + 0x10 = 0x10010, and n is one past the highest byte
			// written, 0x10013.
			Assert.Equal(new byte[] { 1, 2, 3 }, load.Result.buff.Skip(0x10010).Take(3));
			Assert.Equal(0x10013, load.Result.n);
		}

		[Fact]
		public void OtherImageFormats()
		{
			string rom = Devices.TempFile("image.rom"), ini = Devices.TempFile("image.ini"), tbin = Devices.TempFile("image.tbin");
			File.WriteAllText(rom, "0000 : 1234\n0001 : ABCD\n");
			// Each ROM line gives one 16-bit word, stored low byte first.
			Assert.Equal(new byte[] { 0x34, 0x12, 0xCD, 0xAB }, Functions.RomToBin(rom).buff.Take(4));
			File.WriteAllText(ini, "[a]\nb=1\n");
			var text = Functions.IniToBin(ini);
			// IniToBin always yields 8192 bytes: the text with its line ends written as CR LF,
			// then 0xFF.
			Assert.Equal(8192, text.n);
			Assert.Equal(new byte[] { (byte)'[', (byte)'a', (byte)']', 13, 10, (byte)'b', (byte)'=', (byte)'1', 13, 10, 0xFF }, text.buff.Take(11));
			File.WriteAllBytes(tbin, new byte[] { 0, 0, 0, 2, 0, 7, 8, 9, 0, 0, 0, 0, 0, 1, 0, 5, 6, 0, 0 });
			var icons = Functions.TbinToBin(tbin);
			Assert.Equal(new byte[] { 7, 8, 9, 5, 6 }, icons.buff.Take(icons.n));
			Assert.Equal(File.ReadAllBytes(tbin), Functions.BinToBin(tbin).buff.Take(Functions.BinToBin(tbin).n));
			// BinToBin copies a file as it stands and gives n = 0 for a missing file.
			Assert.Equal(0, Functions.BinToBin(Devices.TempFile("missing.bin")).n);
		}

		[Fact]
		public void IniFileReadsAndWritesLikeWindows()
		{
			string path = Devices.TempFile("settings.ini");
			File.Delete(path);
			var ini = new IniFile(path);
			// An absent key, an absent section, a missing file and an empty path all read as an
			// empty string; section and key names match without regard to case.
			Assert.Equal("", ini.IniReadValue("kalib", "vbat"));
			ini.IniWriteValue("kalib", "vbat", "24,576");
			ini.IniWriteValue("kalib", "vcell1", "4,096");
			ini.IniWriteValue("other", "x", "1");
			Assert.Equal("24,576", ini.IniReadValue("KALIB", "VBat"));
			Assert.Equal("", ini.IniReadValue("kalib", "vcell2"));
			Assert.Equal("", ini.IniReadValue("missing", "vbat"));
			Assert.Equal("", new IniFile(Devices.TempFile("missing.ini")).IniReadValue("kalib", "vbat"));
			Assert.Equal("", new IniFile("").IniReadValue("kalib", "vbat"));
			ini.IniWriteValue("kalib", "vbat", "25");
			Assert.Equal("25", ini.IniReadValue("kalib", "vbat"));
			// A null value removes just that key, and a null key removes the whole section,
			// leaving other sections alone.
			ini.IniWriteValue("kalib", "vbat", null);
			Assert.Equal("", ini.IniReadValue("kalib", "vbat"));
			Assert.Equal("4,096", ini.IniReadValue("kalib", "vcell1"));
			ini.IniWriteValue("kalib", null, null);
			Assert.Equal("", ini.IniReadValue("kalib", "vcell1"));
			Assert.Equal("1", ini.IniReadValue("other", "x"));
			ini.IniWriteValue("long", "v", new string('x', 300));
			// A 300-character value reads back cut to 254 characters.
			Assert.Equal(254, ini.IniReadValue("long", "v").Length);
		}
	}
}
