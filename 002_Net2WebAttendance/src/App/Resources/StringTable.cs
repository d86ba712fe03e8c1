/*
 * Serves a fixed set of strings stored together in one UTF-8 byte array, turning each into a .NET
 * string only when it is first asked for. Each ResourceN accessor owns one byte slice of
 * EncodedData, given as an offset and a length, and slot N in CachedStrings. An accessor returns
 * the slot when it is filled; otherwise it calls Decode, which converts the slice, stores the
 * result in that slot and returns it. The two static arrays are the only shared state, and both
 * must be assigned before any accessor runs. CachedStrings needs at least 374 slots, since the
 * indices go up to 373, and EncodedData needs at least 15461 bytes, where the last slice ends.
 */
using System.Text;
using System.Runtime.InteropServices;
using log4net;

namespace App.Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class StringTable
	{ 
		/// <summary>
		/// Converts one slice of the shared byte array and caches it. index picks the CachedStrings
		/// slot to fill, while offset and length are byte positions in EncodedData, not character
		/// counts; for example, Decode(1, 124, 19) reads bytes 124 through 142. Callers pass their
		/// own number as the index, which keeps the slice and the cache slot paired. Passing
		/// another index would put this slice's text into a different accessor's slot, and that
		/// accessor would then return it without decoding its own bytes.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// Encoding.UTF8 replaces byte sequences that are not valid UTF-8 with U+FFFD instead
			// of throwing, so a slice boundary that splits a multi-byte character produces
			// replacement characters rather than an error. The result can be shorter than length:
			// 19 bytes give 19 characters only when every byte is ASCII, and fewer when characters
			// take two to four bytes. GetString throws ArgumentNullException when EncodedData is
			// null and ArgumentOutOfRangeException when offset plus length runs past the array's
			// end.
			string value = Encoding.UTF8.GetString(EncodedData, offset, length);
			// The store comes after GetString, so a decode that throws leaves the slot null and
			// the next call to that accessor tries again. The accessor has already read this same
			// slot, so the index is known to be in range here. There is no lock: two threads
			// making the first call at once can each decode and each write, and the slot ends up
			// holding one of two strings with equal content.
			CachedStrings[index] = value;
			// The returned reference is the one just cached, so later calls to the same accessor
			// get this object back, unless a concurrent first call has overwritten the slot with
			// its own equal copy.
			return value;
		}

		/// <summary>
		/// The first slice starts at byte 0 and covers 124 bytes, so the next accessor begins at
		/// 124. Offsets run on this way, with each offset equal to the previous offset plus the
		/// previous length.
		/// </summary>
		public static string Resource0()
		{
			// The ?? operator reads slot 0 first, and Decode runs only when that slot is null; any
			// non-null value already there is returned as it is. A null CachedStrings throws
			// NullReferenceException on this read, and an empty array throws
			// IndexOutOfRangeException.
			return CachedStrings[0] ?? Decode(0, 0, 124);
		}

		public static string Resource1()
		{
			// Worked offsets: 0 + 124 = 124 is where this slice begins, and 124 + 19 = 143 is
			// where Resource2 begins.
			return CachedStrings[1] ?? Decode(1, 124, 19);
		}

		public static string Resource2()
		{
			// Four bytes decode to between one and four characters, depending on how many bytes
			// each UTF-8 character uses.
			return CachedStrings[2] ?? Decode(2, 143, 4);
		}

		public static string Resource3()
		{
			return CachedStrings[3] ?? Decode(3, 147, 13);
		}

		public static string Resource4()
		{
			return CachedStrings[4] ?? Decode(4, 160, 8);
		}

		public static string Resource5()
		{
			// Trace of the cache: on the first call slot 5 is null, so bytes 168 through 170 are
			// decoded and stored; on the second call slot 5 is non-null and Decode is skipped.
			// Calling this accessor does not fill slot 4 or slot 6.
			return CachedStrings[5] ?? Decode(5, 168, 3);
		}

		public static string Resource6()
		{
			return CachedStrings[6] ?? Decode(6, 171, 18);
		}

		public static string Resource7()
		{
			return CachedStrings[7] ?? Decode(7, 189, 20);
		}

		public static string Resource8()
		{
			// A one-byte slice can hold only a single ASCII character; a lone byte of 0x80 or
			// above is not valid UTF-8 and decodes to U+FFFD.
			return CachedStrings[8] ?? Decode(8, 209, 1);
		}

		public static string Resource9()
		{
			return CachedStrings[9] ?? Decode(9, 210, 14);
		}

		/// <summary>
		/// Length 0 makes GetString return a string with no characters. That string is non-null, so
		/// it is cached and later calls skip Decode.
		/// </summary>
		public static string Resource10()
		{
			return CachedStrings[10] ?? Decode(10, 224, 0);
		}

		public static string Resource11()
		{
			// Starts at 224, the same offset as the slice before it, because that slice has zero
			// length and consumes no bytes. The two ranges therefore do not overlap.
			return CachedStrings[11] ?? Decode(11, 224, 11);
		}

		public static string Resource12()
		{
			return CachedStrings[12] ?? Decode(12, 235, 60);
		}

		public static string Resource13()
		{
			return CachedStrings[13] ?? Decode(13, 295, 10);
		}

		public static string Resource14()
		{
			return CachedStrings[14] ?? Decode(14, 305, 8);
		}

		public static string Resource15()
		{
			return CachedStrings[15] ?? Decode(15, 313, 10);
		}

		public static string Resource16()
		{
			// At 412 bytes this is the longest slice in the table, covering bytes 323 through 734;
			// the next accessor starts at 323 + 412 = 735. The decoded string has at most 412
			// characters.
			return CachedStrings[16] ?? Decode(16, 323, 412);
		}

		public static string Resource17()
		{
			return CachedStrings[17] ?? Decode(17, 735, 13);
		}

		public static string Resource18()
		{
			return CachedStrings[18] ?? Decode(18, 748, 19);
		}

		public static string Resource19()
		{
			return CachedStrings[19] ?? Decode(19, 767, 99);
		}

		public static string Resource20()
		{
			return CachedStrings[20] ?? Decode(20, 866, 114);
		}

		public static string Resource21()
		{
			return CachedStrings[21] ?? Decode(21, 980, 20);
		}

		public static string Resource22()
		{
			return CachedStrings[22] ?? Decode(22, 1000, 27);
		}

		public static string Resource23()
		{
			return CachedStrings[23] ?? Decode(23, 1027, 22);
		}

		public static string Resource24()
		{
			// Slot 24 holds the four bytes 1049 through 1052. If a maintainer changes this length
			// without shifting every later offset by the same amount, neighbouring slices would
			// overlap or leave unread gaps.
			return CachedStrings[24] ?? Decode(24, 1049, 4);
		}

		public static string Resource25()
		{
			return CachedStrings[25] ?? Decode(25, 1053, 11);
		}

		public static string Resource26()
		{
			return CachedStrings[26] ?? Decode(26, 1064, 15);
		}

		public static string Resource27()
		{
			return CachedStrings[27] ?? Decode(27, 1079, 15);
		}

		public static string Resource28()
		{
			return CachedStrings[28] ?? Decode(28, 1094, 89);
		}

		public static string Resource29()
		{
			return CachedStrings[29] ?? Decode(29, 1183, 12);
		}

		public static string Resource30()
		{
			return CachedStrings[30] ?? Decode(30, 1195, 18);
		}

		public static string Resource31()
		{
			return CachedStrings[31] ?? Decode(31, 1213, 15);
		}

		public static string Resource32()
		{
			return CachedStrings[32] ?? Decode(32, 1228, 67);
		}

		public static string Resource33()
		{
			return CachedStrings[33] ?? Decode(33, 1295, 34);
		}

		public static string Resource34()
		{
			return CachedStrings[34] ?? Decode(34, 1329, 80);
		}

		public static string Resource35()
		{
			return CachedStrings[35] ?? Decode(35, 1409, 6);
		}

		public static string Resource36()
		{
			return CachedStrings[36] ?? Decode(36, 1415, 12);
		}

		public static string Resource37()
		{
			// Reads the single byte at 1427 and caches it in slot 37, which needs CachedStrings to
			// have at least 38 elements.
			return CachedStrings[37] ?? Decode(37, 1427, 1);
		}

		public static string Resource38()
		{
			return CachedStrings[38] ?? Decode(38, 1428, 26);
		}

		public static string Resource39()
		{
			return CachedStrings[39] ?? Decode(39, 1454, 7);
		}

		public static string Resource40()
		{
			return CachedStrings[40] ?? Decode(40, 1461, 1);
		}

		public static string Resource41()
		{
			// Two bytes from 1462 give either two ASCII characters or a single two-byte character;
			// in the second case the cached string has length 1.
			return CachedStrings[41] ?? Decode(41, 1462, 2);
		}

		public static string Resource42()
		{
			return CachedStrings[42] ?? Decode(42, 1464, 19);
		}

		public static string Resource43()
		{
			return CachedStrings[43] ?? Decode(43, 1483, 238);
		}

		public static string Resource44()
		{
			return CachedStrings[44] ?? Decode(44, 1721, 7);
		}

		public static string Resource45()
		{
			return CachedStrings[45] ?? Decode(45, 1728, 68);
		}

		public static string Resource46()
		{
			return CachedStrings[46] ?? Decode(46, 1796, 37);
		}

		public static string Resource47()
		{
			return CachedStrings[47] ?? Decode(47, 1833, 239);
		}

		public static string Resource48()
		{
			return CachedStrings[48] ?? Decode(48, 2072, 2);
		}

		public static string Resource49()
		{
			return CachedStrings[49] ?? Decode(49, 2074, 51);
		}

		public static string Resource50()
		{
			return CachedStrings[50] ?? Decode(50, 2125, 33);
		}

		public static string Resource51()
		{
			// A 302-byte slice, 2158 through 2459, the second longest here; 2158 + 302 = 2460 is
			// where Resource52 starts.
			return CachedStrings[51] ?? Decode(51, 2158, 302);
		}

		public static string Resource52()
		{
			return CachedStrings[52] ?? Decode(52, 2460, 52);
		}

		public static string Resource53()
		{
			return CachedStrings[53] ?? Decode(53, 2512, 34);
		}

		public static string Resource54()
		{
			return CachedStrings[54] ?? Decode(54, 2546, 103);
		}

		public static string Resource55()
		{
			return CachedStrings[55] ?? Decode(55, 2649, 31);
		}

		public static string Resource56()
		{
			return CachedStrings[56] ?? Decode(56, 2680, 11);
		}

		public static string Resource57()
		{
			return CachedStrings[57] ?? Decode(57, 2691, 29);
		}

		public static string Resource58()
		{
			return CachedStrings[58] ?? Decode(58, 2720, 58);
		}

		public static string Resource59()
		{
			return CachedStrings[59] ?? Decode(59, 2778, 50);
		}

		public static string Resource60()
		{
			return CachedStrings[60] ?? Decode(60, 2828, 75);
		}

		public static string Resource61()
		{
			return CachedStrings[61] ?? Decode(61, 2903, 39);
		}

		public static string Resource62()
		{
			// One byte at 2942; the next accessor starts at 2943.
			return CachedStrings[62] ?? Decode(62, 2942, 1);
		}

		public static string Resource63()
		{
			return CachedStrings[63] ?? Decode(63, 2943, 46);
		}

		public static string Resource64()
		{
			return CachedStrings[64] ?? Decode(64, 2989, 72);
		}

		public static string Resource65()
		{
			return CachedStrings[65] ?? Decode(65, 3061, 25);
		}

		public static string Resource66()
		{
			return CachedStrings[66] ?? Decode(66, 3086, 144);
		}

		public static string Resource67()
		{
			return CachedStrings[67] ?? Decode(67, 3230, 27);
		}

		public static string Resource68()
		{
			return CachedStrings[68] ?? Decode(68, 3257, 35);
		}

		public static string Resource69()
		{
			return CachedStrings[69] ?? Decode(69, 3292, 46);
		}

		public static string Resource70()
		{
			return CachedStrings[70] ?? Decode(70, 3338, 25);
		}

		public static string Resource71()
		{
			return CachedStrings[71] ?? Decode(71, 3363, 74);
		}

		public static string Resource72()
		{
			return CachedStrings[72] ?? Decode(72, 3437, 4);
		}

		public static string Resource73()
		{
			return CachedStrings[73] ?? Decode(73, 3441, 29);
		}

		public static string Resource74()
		{
			return CachedStrings[74] ?? Decode(74, 3470, 31);
		}

		public static string Resource75()
		{
			return CachedStrings[75] ?? Decode(75, 3501, 32);
		}

		public static string Resource76()
		{
			return CachedStrings[76] ?? Decode(76, 3533, 62);
		}

		public static string Resource77()
		{
			return CachedStrings[77] ?? Decode(77, 3595, 7);
		}

		public static string Resource78()
		{
			return CachedStrings[78] ?? Decode(78, 3602, 53);
		}

		public static string Resource79()
		{
			return CachedStrings[79] ?? Decode(79, 3655, 53);
		}

		public static string Resource80()
		{
			return CachedStrings[80] ?? Decode(80, 3708, 24);
		}

		public static string Resource81()
		{
			return CachedStrings[81] ?? Decode(81, 3732, 56);
		}

		public static string Resource82()
		{
			return CachedStrings[82] ?? Decode(82, 3788, 56);
		}

		public static string Resource83()
		{
			return CachedStrings[83] ?? Decode(83, 3844, 6);
		}

		public static string Resource84()
		{
			return CachedStrings[84] ?? Decode(84, 3850, 64);
		}

		public static string Resource85()
		{
			return CachedStrings[85] ?? Decode(85, 3914, 6);
		}

		public static string Resource86()
		{
			// Slot 86 covers only byte 3920. A failing decode here, for example because
			// EncodedData is shorter than 3921 bytes, leaves slot 86 null and raises the same
			// exception on every call.
			return CachedStrings[86] ?? Decode(86, 3920, 1);
		}

		public static string Resource87()
		{
			return CachedStrings[87] ?? Decode(87, 3921, 18);
		}

		public static string Resource88()
		{
			return CachedStrings[88] ?? Decode(88, 3939, 20);
		}

		public static string Resource89()
		{
			return CachedStrings[89] ?? Decode(89, 3959, 3);
		}

		public static string Resource90()
		{
			return CachedStrings[90] ?? Decode(90, 3962, 20);
		}

		public static string Resource91()
		{
			return CachedStrings[91] ?? Decode(91, 3982, 2);
		}

		public static string Resource92()
		{
			return CachedStrings[92] ?? Decode(92, 3984, 73);
		}

		public static string Resource93()
		{
			return CachedStrings[93] ?? Decode(93, 4057, 3);
		}

		public static string Resource94()
		{
			return CachedStrings[94] ?? Decode(94, 4060, 15);
		}

		public static string Resource95()
		{
			return CachedStrings[95] ?? Decode(95, 4075, 30);
		}

		public static string Resource96()
		{
			return CachedStrings[96] ?? Decode(96, 4105, 29);
		}

		public static string Resource97()
		{
			return CachedStrings[97] ?? Decode(97, 4134, 22);
		}

		public static string Resource98()
		{
			return CachedStrings[98] ?? Decode(98, 4156, 39);
		}

		public static string Resource99()
		{
			return CachedStrings[99] ?? Decode(99, 4195, 14);
		}

		public static string Resource100()
		{
			// Index 100 requires CachedStrings to have at least 101 elements; with fewer, this
			// read throws IndexOutOfRangeException before Decode is considered.
			return CachedStrings[100] ?? Decode(100, 4209, 74);
		}

		public static string Resource101()
		{
			return CachedStrings[101] ?? Decode(101, 4283, 19);
		}

		public static string Resource102()
		{
			return CachedStrings[102] ?? Decode(102, 4302, 85);
		}

		public static string Resource103()
		{
			return CachedStrings[103] ?? Decode(103, 4387, 61);
		}

		public static string Resource104()
		{
			return CachedStrings[104] ?? Decode(104, 4448, 82);
		}

		public static string Resource105()
		{
			return CachedStrings[105] ?? Decode(105, 4530, 95);
		}

		public static string Resource106()
		{
			return CachedStrings[106] ?? Decode(106, 4625, 20);
		}

		public static string Resource107()
		{
			return CachedStrings[107] ?? Decode(107, 4645, 96);
		}

		public static string Resource108()
		{
			return CachedStrings[108] ?? Decode(108, 4741, 53);
		}

		public static string Resource109()
		{
			return CachedStrings[109] ?? Decode(109, 4794, 102);
		}

		public static string Resource110()
		{
			return CachedStrings[110] ?? Decode(110, 4896, 64);
		}

		public static string Resource111()
		{
			return CachedStrings[111] ?? Decode(111, 4960, 101);
		}

		public static string Resource112()
		{
			return CachedStrings[112] ?? Decode(112, 5061, 70);
		}

		public static string Resource113()
		{
			return CachedStrings[113] ?? Decode(113, 5131, 3);
		}

		public static string Resource114()
		{
			// Bytes 5134 and 5135, following a three-byte slice that ended at 5133.
			return CachedStrings[114] ?? Decode(114, 5134, 2);
		}

		public static string Resource115()
		{
			return CachedStrings[115] ?? Decode(115, 5136, 69);
		}

		public static string Resource116()
		{
			return CachedStrings[116] ?? Decode(116, 5205, 69);
		}

		public static string Resource117()
		{
			return CachedStrings[117] ?? Decode(117, 5274, 79);
		}

		public static string Resource118()
		{
			return CachedStrings[118] ?? Decode(118, 5353, 113);
		}

		public static string Resource119()
		{
			return CachedStrings[119] ?? Decode(119, 5466, 110);
		}

		public static string Resource120()
		{
			return CachedStrings[120] ?? Decode(120, 5576, 103);
		}

		public static string Resource121()
		{
			return CachedStrings[121] ?? Decode(121, 5679, 70);
		}

		public static string Resource122()
		{
			return CachedStrings[122] ?? Decode(122, 5749, 91);
		}

		public static string Resource123()
		{
			return CachedStrings[123] ?? Decode(123, 5840, 50);
		}

		public static string Resource124()
		{
			return CachedStrings[124] ?? Decode(124, 5890, 58);
		}

		public static string Resource125()
		{
			return CachedStrings[125] ?? Decode(125, 5948, 59);
		}

		public static string Resource126()
		{
			return CachedStrings[126] ?? Decode(126, 6007, 35);
		}

		public static string Resource127()
		{
			return CachedStrings[127] ?? Decode(127, 6042, 37);
		}

		public static string Resource128()
		{
			return CachedStrings[128] ?? Decode(128, 6079, 39);
		}

		public static string Resource129()
		{
			return CachedStrings[129] ?? Decode(129, 6118, 59);
		}

		public static string Resource130()
		{
			return CachedStrings[130] ?? Decode(130, 6177, 6);
		}

		public static string Resource131()
		{
			return CachedStrings[131] ?? Decode(131, 6183, 31);
		}

		public static string Resource132()
		{
			return CachedStrings[132] ?? Decode(132, 6214, 38);
		}

		public static string Resource133()
		{
			return CachedStrings[133] ?? Decode(133, 6252, 35);
		}

		public static string Resource134()
		{
			return CachedStrings[134] ?? Decode(134, 6287, 45);
		}

		public static string Resource135()
		{
			return CachedStrings[135] ?? Decode(135, 6332, 5);
		}

		public static string Resource136()
		{
			// Three bytes from 6337 produce one to three characters. For example, one three-byte
			// UTF-8 character yields a string of length 1.
			return CachedStrings[136] ?? Decode(136, 6337, 3);
		}

		public static string Resource137()
		{
			return CachedStrings[137] ?? Decode(137, 6340, 58);
		}

		public static string Resource138()
		{
			return CachedStrings[138] ?? Decode(138, 6398, 27);
		}

		public static string Resource139()
		{
			return CachedStrings[139] ?? Decode(139, 6425, 36);
		}

		public static string Resource140()
		{
			return CachedStrings[140] ?? Decode(140, 6461, 34);
		}

		public static string Resource141()
		{
			return CachedStrings[141] ?? Decode(141, 6495, 46);
		}

		public static string Resource142()
		{
			return CachedStrings[142] ?? Decode(142, 6541, 13);
		}

		public static string Resource143()
		{
			return CachedStrings[143] ?? Decode(143, 6554, 5);
		}

		public static string Resource144()
		{
			return CachedStrings[144] ?? Decode(144, 6559, 34);
		}

		public static string Resource145()
		{
			return CachedStrings[145] ?? Decode(145, 6593, 68);
		}

		public static string Resource146()
		{
			return CachedStrings[146] ?? Decode(146, 6661, 34);
		}

		public static string Resource147()
		{
			return CachedStrings[147] ?? Decode(147, 6695, 31);
		}

		public static string Resource148()
		{
			return CachedStrings[148] ?? Decode(148, 6726, 109);
		}

		public static string Resource149()
		{
			return CachedStrings[149] ?? Decode(149, 6835, 23);
		}

		public static string Resource150()
		{
			return CachedStrings[150] ?? Decode(150, 6858, 17);
		}

		public static string Resource151()
		{
			return CachedStrings[151] ?? Decode(151, 6875, 6);
		}

		public static string Resource152()
		{
			return CachedStrings[152] ?? Decode(152, 6881, 47);
		}

		public static string Resource153()
		{
			return CachedStrings[153] ?? Decode(153, 6928, 43);
		}

		public static string Resource154()
		{
			return CachedStrings[154] ?? Decode(154, 6971, 23);
		}

		public static string Resource155()
		{
			return CachedStrings[155] ?? Decode(155, 6994, 12);
		}

		public static string Resource156()
		{
			return CachedStrings[156] ?? Decode(156, 7006, 29);
		}

		public static string Resource157()
		{
			return CachedStrings[157] ?? Decode(157, 7035, 62);
		}

		public static string Resource158()
		{
			return CachedStrings[158] ?? Decode(158, 7097, 18);
		}

		public static string Resource159()
		{
			// A 163-byte slice from 7115 to 7277; the next offset, 7278, equals 7115 + 163.
			return CachedStrings[159] ?? Decode(159, 7115, 163);
		}

		public static string Resource160()
		{
			return CachedStrings[160] ?? Decode(160, 7278, 34);
		}

		public static string Resource161()
		{
			return CachedStrings[161] ?? Decode(161, 7312, 63);
		}

		public static string Resource162()
		{
			return CachedStrings[162] ?? Decode(162, 7375, 78);
		}

		public static string Resource163()
		{
			return CachedStrings[163] ?? Decode(163, 7453, 34);
		}

		public static string Resource164()
		{
			return CachedStrings[164] ?? Decode(164, 7487, 60);
		}

		public static string Resource165()
		{
			return CachedStrings[165] ?? Decode(165, 7547, 16);
		}

		public static string Resource166()
		{
			return CachedStrings[166] ?? Decode(166, 7563, 24);
		}

		public static string Resource167()
		{
			return CachedStrings[167] ?? Decode(167, 7587, 48);
		}

		public static string Resource168()
		{
			return CachedStrings[168] ?? Decode(168, 7635, 34);
		}

		public static string Resource169()
		{
			return CachedStrings[169] ?? Decode(169, 7669, 23);
		}

		public static string Resource170()
		{
			return CachedStrings[170] ?? Decode(170, 7692, 24);
		}

		public static string Resource171()
		{
			return CachedStrings[171] ?? Decode(171, 7716, 22);
		}

		public static string Resource172()
		{
			return CachedStrings[172] ?? Decode(172, 7738, 49);
		}

		public static string Resource173()
		{
			return CachedStrings[173] ?? Decode(173, 7787, 34);
		}

		public static string Resource174()
		{
			return CachedStrings[174] ?? Decode(174, 7821, 47);
		}

		public static string Resource175()
		{
			return CachedStrings[175] ?? Decode(175, 7868, 58);
		}

		public static string Resource176()
		{
			return CachedStrings[176] ?? Decode(176, 7926, 23);
		}

		public static string Resource177()
		{
			return CachedStrings[177] ?? Decode(177, 7949, 81);
		}

		public static string Resource178()
		{
			return CachedStrings[178] ?? Decode(178, 8030, 41);
		}

		public static string Resource179()
		{
			return CachedStrings[179] ?? Decode(179, 8071, 80);
		}

		public static string Resource180()
		{
			return CachedStrings[180] ?? Decode(180, 8151, 49);
		}

		public static string Resource181()
		{
			// Covers 124 bytes from 8200, the same length as the first slice, ending at 8323.
			return CachedStrings[181] ?? Decode(181, 8200, 124);
		}

		public static string Resource182()
		{
			return CachedStrings[182] ?? Decode(182, 8324, 59);
		}

		public static string Resource183()
		{
			return CachedStrings[183] ?? Decode(183, 8383, 45);
		}

		public static string Resource184()
		{
			return CachedStrings[184] ?? Decode(184, 8428, 20);
		}

		public static string Resource185()
		{
			return CachedStrings[185] ?? Decode(185, 8448, 9);
		}

		public static string Resource186()
		{
			return CachedStrings[186] ?? Decode(186, 8457, 56);
		}

		public static string Resource187()
		{
			return CachedStrings[187] ?? Decode(187, 8513, 58);
		}

		public static string Resource188()
		{
			return CachedStrings[188] ?? Decode(188, 8571, 20);
		}

		public static string Resource189()
		{
			return CachedStrings[189] ?? Decode(189, 8591, 17);
		}

		public static string Resource190()
		{
			return CachedStrings[190] ?? Decode(190, 8608, 20);
		}

		public static string Resource191()
		{
			return CachedStrings[191] ?? Decode(191, 8628, 8);
		}

		public static string Resource192()
		{
			return CachedStrings[192] ?? Decode(192, 8636, 39);
		}

		public static string Resource193()
		{
			return CachedStrings[193] ?? Decode(193, 8675, 80);
		}

		public static string Resource194()
		{
			return CachedStrings[194] ?? Decode(194, 8755, 28);
		}

		public static string Resource195()
		{
			return CachedStrings[195] ?? Decode(195, 8783, 40);
		}

		public static string Resource196()
		{
			return CachedStrings[196] ?? Decode(196, 8823, 33);
		}

		public static string Resource197()
		{
			return CachedStrings[197] ?? Decode(197, 8856, 38);
		}

		public static string Resource198()
		{
			return CachedStrings[198] ?? Decode(198, 8894, 31);
		}

		public static string Resource199()
		{
			return CachedStrings[199] ?? Decode(199, 8925, 37);
		}

		public static string Resource200()
		{
			// Slot 200 decodes bytes 8962 and 8963. EncodedData must be at least 8964 bytes long
			// for this call to succeed.
			return CachedStrings[200] ?? Decode(200, 8962, 2);
		}

		public static string Resource201()
		{
			return CachedStrings[201] ?? Decode(201, 8964, 4);
		}

		public static string Resource202()
		{
			return CachedStrings[202] ?? Decode(202, 8968, 17);
		}

		public static string Resource203()
		{
			// A one-byte slice at 8985, between a 17-byte slice ending at 8984 and a 30-byte slice
			// starting at 8986.
			return CachedStrings[203] ?? Decode(203, 8985, 1);
		}

		public static string Resource204()
		{
			return CachedStrings[204] ?? Decode(204, 8986, 30);
		}

		public static string Resource205()
		{
			return CachedStrings[205] ?? Decode(205, 9016, 45);
		}

		public static string Resource206()
		{
			// Two bytes at 9061 and 9062, directly followed by a three-byte slice at 9063.
			return CachedStrings[206] ?? Decode(206, 9061, 2);
		}

		public static string Resource207()
		{
			return CachedStrings[207] ?? Decode(207, 9063, 3);
		}

		public static string Resource208()
		{
			return CachedStrings[208] ?? Decode(208, 9066, 45);
		}

		public static string Resource209()
		{
			return CachedStrings[209] ?? Decode(209, 9111, 9);
		}

		public static string Resource210()
		{
			return CachedStrings[210] ?? Decode(210, 9120, 44);
		}

		public static string Resource211()
		{
			return CachedStrings[211] ?? Decode(211, 9164, 28);
		}

		public static string Resource212()
		{
			return CachedStrings[212] ?? Decode(212, 9192, 42);
		}

		public static string Resource213()
		{
			return CachedStrings[213] ?? Decode(213, 9234, 30);
		}

		public static string Resource214()
		{
			return CachedStrings[214] ?? Decode(214, 9264, 27);
		}

		public static string Resource215()
		{
			return CachedStrings[215] ?? Decode(215, 9291, 50);
		}

		public static string Resource216()
		{
			return CachedStrings[216] ?? Decode(216, 9341, 56);
		}

		public static string Resource217()
		{
			return CachedStrings[217] ?? Decode(217, 9397, 9);
		}

		public static string Resource218()
		{
			return CachedStrings[218] ?? Decode(218, 9406, 34);
		}

		public static string Resource219()
		{
			return CachedStrings[219] ?? Decode(219, 9440, 80);
		}

		public static string Resource220()
		{
			return CachedStrings[220] ?? Decode(220, 9520, 27);
		}

		public static string Resource221()
		{
			return CachedStrings[221] ?? Decode(221, 9547, 35);
		}

		public static string Resource222()
		{
			return CachedStrings[222] ?? Decode(222, 9582, 39);
		}

		public static string Resource223()
		{
			return CachedStrings[223] ?? Decode(223, 9621, 21);
		}

		public static string Resource224()
		{
			return CachedStrings[224] ?? Decode(224, 9642, 27);
		}

		public static string Resource225()
		{
			return CachedStrings[225] ?? Decode(225, 9669, 21);
		}

		public static string Resource226()
		{
			return CachedStrings[226] ?? Decode(226, 9690, 75);
		}

		public static string Resource227()
		{
			return CachedStrings[227] ?? Decode(227, 9765, 73);
		}

		public static string Resource228()
		{
			return CachedStrings[228] ?? Decode(228, 9838, 30);
		}

		public static string Resource229()
		{
			return CachedStrings[229] ?? Decode(229, 9868, 22);
		}

		public static string Resource230()
		{
			return CachedStrings[230] ?? Decode(230, 9890, 49);
		}

		public static string Resource231()
		{
			return CachedStrings[231] ?? Decode(231, 9939, 18);
		}

		public static string Resource232()
		{
			return CachedStrings[232] ?? Decode(232, 9957, 52);
		}

		public static string Resource233()
		{
			return CachedStrings[233] ?? Decode(233, 10009, 61);
		}

		public static string Resource234()
		{
			return CachedStrings[234] ?? Decode(234, 10070, 12);
		}

		public static string Resource235()
		{
			return CachedStrings[235] ?? Decode(235, 10082, 21);
		}

		public static string Resource236()
		{
			return CachedStrings[236] ?? Decode(236, 10103, 80);
		}

		public static string Resource237()
		{
			return CachedStrings[237] ?? Decode(237, 10183, 11);
		}

		public static string Resource238()
		{
			return CachedStrings[238] ?? Decode(238, 10194, 50);
		}

		public static string Resource239()
		{
			return CachedStrings[239] ?? Decode(239, 10244, 50);
		}

		public static string Resource240()
		{
			return CachedStrings[240] ?? Decode(240, 10294, 22);
		}

		public static string Resource241()
		{
			return CachedStrings[241] ?? Decode(241, 10316, 42);
		}

		public static string Resource242()
		{
			return CachedStrings[242] ?? Decode(242, 10358, 29);
		}

		public static string Resource243()
		{
			return CachedStrings[243] ?? Decode(243, 10387, 48);
		}

		public static string Resource244()
		{
			return CachedStrings[244] ?? Decode(244, 10435, 23);
		}

		public static string Resource245()
		{
			return CachedStrings[245] ?? Decode(245, 10458, 24);
		}

		public static string Resource246()
		{
			return CachedStrings[246] ?? Decode(246, 10482, 83);
		}

		public static string Resource247()
		{
			return CachedStrings[247] ?? Decode(247, 10565, 20);
		}

		public static string Resource248()
		{
			return CachedStrings[248] ?? Decode(248, 10585, 21);
		}

		public static string Resource249()
		{
			return CachedStrings[249] ?? Decode(249, 10606, 23);
		}

		public static string Resource250()
		{
			return CachedStrings[250] ?? Decode(250, 10629, 25);
		}

		public static string Resource251()
		{
			return CachedStrings[251] ?? Decode(251, 10654, 17);
		}

		public static string Resource252()
		{
			return CachedStrings[252] ?? Decode(252, 10671, 39);
		}

		public static string Resource253()
		{
			return CachedStrings[253] ?? Decode(253, 10710, 21);
		}

		public static string Resource254()
		{
			return CachedStrings[254] ?? Decode(254, 10731, 22);
		}

		public static string Resource255()
		{
			// Index 255 and the indices after it are plain int array positions, so nothing in this
			// lookup limits the table to 256 entries.
			return CachedStrings[255] ?? Decode(255, 10753, 15);
		}

		public static string Resource256()
		{
			return CachedStrings[256] ?? Decode(256, 10768, 8);
		}

		public static string Resource257()
		{
			return CachedStrings[257] ?? Decode(257, 10776, 45);
		}

		public static string Resource258()
		{
			return CachedStrings[258] ?? Decode(258, 10821, 24);
		}

		public static string Resource259()
		{
			return CachedStrings[259] ?? Decode(259, 10845, 21);
		}

		public static string Resource260()
		{
			return CachedStrings[260] ?? Decode(260, 10866, 15);
		}

		public static string Resource261()
		{
			return CachedStrings[261] ?? Decode(261, 10881, 15);
		}

		public static string Resource262()
		{
			return CachedStrings[262] ?? Decode(262, 10896, 13);
		}

		public static string Resource263()
		{
			return CachedStrings[263] ?? Decode(263, 10909, 36);
		}

		public static string Resource264()
		{
			return CachedStrings[264] ?? Decode(264, 10945, 63);
		}

		public static string Resource265()
		{
			return CachedStrings[265] ?? Decode(265, 11008, 16);
		}

		public static string Resource266()
		{
			return CachedStrings[266] ?? Decode(266, 11024, 32);
		}

		public static string Resource267()
		{
			return CachedStrings[267] ?? Decode(267, 11056, 75);
		}

		public static string Resource268()
		{
			return CachedStrings[268] ?? Decode(268, 11131, 72);
		}

		public static string Resource269()
		{
			return CachedStrings[269] ?? Decode(269, 11203, 58);
		}

		public static string Resource270()
		{
			return CachedStrings[270] ?? Decode(270, 11261, 12);
		}

		public static string Resource271()
		{
			return CachedStrings[271] ?? Decode(271, 11273, 61);
		}

		public static string Resource272()
		{
			return CachedStrings[272] ?? Decode(272, 11334, 70);
		}

		public static string Resource273()
		{
			return CachedStrings[273] ?? Decode(273, 11404, 69);
		}

		public static string Resource274()
		{
			return CachedStrings[274] ?? Decode(274, 11473, 77);
		}

		public static string Resource275()
		{
			return CachedStrings[275] ?? Decode(275, 11550, 79);
		}

		public static string Resource276()
		{
			return CachedStrings[276] ?? Decode(276, 11629, 90);
		}

		public static string Resource277()
		{
			return CachedStrings[277] ?? Decode(277, 11719, 13);
		}

		public static string Resource278()
		{
			return CachedStrings[278] ?? Decode(278, 11732, 91);
		}

		public static string Resource279()
		{
			return CachedStrings[279] ?? Decode(279, 11823, 59);
		}

		public static string Resource280()
		{
			return CachedStrings[280] ?? Decode(280, 11882, 62);
		}

		public static string Resource281()
		{
			return CachedStrings[281] ?? Decode(281, 11944, 61);
		}

		public static string Resource282()
		{
			return CachedStrings[282] ?? Decode(282, 12005, 58);
		}

		public static string Resource283()
		{
			return CachedStrings[283] ?? Decode(283, 12063, 60);
		}

		public static string Resource284()
		{
			return CachedStrings[284] ?? Decode(284, 12123, 53);
		}

		public static string Resource285()
		{
			return CachedStrings[285] ?? Decode(285, 12176, 54);
		}

		public static string Resource286()
		{
			return CachedStrings[286] ?? Decode(286, 12230, 57);
		}

		public static string Resource287()
		{
			// Two consecutive two-byte slices sit here: this one covers 12287 and 12288, and the
			// next covers 12289 and 12290.
			return CachedStrings[287] ?? Decode(287, 12287, 2);
		}

		public static string Resource288()
		{
			// Completes the pair that began at 12287; 12289 + 2 = 12291 is where Resource289
			// starts.
			return CachedStrings[288] ?? Decode(288, 12289, 2);
		}

		public static string Resource289()
		{
			return CachedStrings[289] ?? Decode(289, 12291, 89);
		}

		public static string Resource290()
		{
			return CachedStrings[290] ?? Decode(290, 12380, 44);
		}

		public static string Resource291()
		{
			return CachedStrings[291] ?? Decode(291, 12424, 79);
		}

		public static string Resource292()
		{
			return CachedStrings[292] ?? Decode(292, 12503, 13);
		}

		public static string Resource293()
		{
			return CachedStrings[293] ?? Decode(293, 12516, 9);
		}

		public static string Resource294()
		{
			return CachedStrings[294] ?? Decode(294, 12525, 9);
		}

		public static string Resource295()
		{
			return CachedStrings[295] ?? Decode(295, 12534, 61);
		}

		public static string Resource296()
		{
			return CachedStrings[296] ?? Decode(296, 12595, 99);
		}

		public static string Resource297()
		{
			return CachedStrings[297] ?? Decode(297, 12694, 45);
		}

		public static string Resource298()
		{
			return CachedStrings[298] ?? Decode(298, 12739, 64);
		}

		public static string Resource299()
		{
			return CachedStrings[299] ?? Decode(299, 12803, 13);
		}

		public static string Resource300()
		{
			return CachedStrings[300] ?? Decode(300, 12816, 12);
		}

		public static string Resource301()
		{
			return CachedStrings[301] ?? Decode(301, 12828, 30);
		}

		public static string Resource302()
		{
			return CachedStrings[302] ?? Decode(302, 12858, 50);
		}

		public static string Resource303()
		{
			return CachedStrings[303] ?? Decode(303, 12908, 62);
		}

		public static string Resource304()
		{
			return CachedStrings[304] ?? Decode(304, 12970, 66);
		}

		public static string Resource305()
		{
			return CachedStrings[305] ?? Decode(305, 13036, 46);
		}

		public static string Resource306()
		{
			// A 100-byte slice from 13082 through 13181; the decoded string has at most 100
			// characters.
			return CachedStrings[306] ?? Decode(306, 13082, 100);
		}

		public static string Resource307()
		{
			return CachedStrings[307] ?? Decode(307, 13182, 11);
		}

		public static string Resource308()
		{
			return CachedStrings[308] ?? Decode(308, 13193, 11);
		}

		public static string Resource309()
		{
			return CachedStrings[309] ?? Decode(309, 13204, 57);
		}

		public static string Resource310()
		{
			return CachedStrings[310] ?? Decode(310, 13261, 23);
		}

		public static string Resource311()
		{
			return CachedStrings[311] ?? Decode(311, 13284, 63);
		}

		public static string Resource312()
		{
			return CachedStrings[312] ?? Decode(312, 13347, 73);
		}

		public static string Resource313()
		{
			return CachedStrings[313] ?? Decode(313, 13420, 59);
		}

		public static string Resource314()
		{
			return CachedStrings[314] ?? Decode(314, 13479, 108);
		}

		public static string Resource315()
		{
			return CachedStrings[315] ?? Decode(315, 13587, 6);
		}

		public static string Resource316()
		{
			return CachedStrings[316] ?? Decode(316, 13593, 7);
		}

		public static string Resource317()
		{
			return CachedStrings[317] ?? Decode(317, 13600, 93);
		}

		public static string Resource318()
		{
			return CachedStrings[318] ?? Decode(318, 13693, 13);
		}

		public static string Resource319()
		{
			return CachedStrings[319] ?? Decode(319, 13706, 94);
		}

		public static string Resource320()
		{
			return CachedStrings[320] ?? Decode(320, 13800, 61);
		}

		public static string Resource321()
		{
			return CachedStrings[321] ?? Decode(321, 13861, 69);
		}

		public static string Resource322()
		{
			return CachedStrings[322] ?? Decode(322, 13930, 74);
		}

		public static string Resource323()
		{
			return CachedStrings[323] ?? Decode(323, 14004, 28);
		}

		public static string Resource324()
		{
			return CachedStrings[324] ?? Decode(324, 14032, 63);
		}

		public static string Resource325()
		{
			return CachedStrings[325] ?? Decode(325, 14095, 102);
		}

		public static string Resource326()
		{
			return CachedStrings[326] ?? Decode(326, 14197, 71);
		}

		public static string Resource327()
		{
			return CachedStrings[327] ?? Decode(327, 14268, 6);
		}

		public static string Resource328()
		{
			return CachedStrings[328] ?? Decode(328, 14274, 67);
		}

		public static string Resource329()
		{
			return CachedStrings[329] ?? Decode(329, 14341, 24);
		}

		public static string Resource330()
		{
			return CachedStrings[330] ?? Decode(330, 14365, 25);
		}

		public static string Resource331()
		{
			return CachedStrings[331] ?? Decode(331, 14390, 11);
		}

		public static string Resource332()
		{
			return CachedStrings[332] ?? Decode(332, 14401, 5);
		}

		public static string Resource333()
		{
			return CachedStrings[333] ?? Decode(333, 14406, 10);
		}

		public static string Resource334()
		{
			return CachedStrings[334] ?? Decode(334, 14416, 54);
		}

		public static string Resource335()
		{
			return CachedStrings[335] ?? Decode(335, 14470, 23);
		}

		public static string Resource336()
		{
			// Four bytes at 14493 through 14496 begin a run of short slices that continues to
			// Resource340.
			return CachedStrings[336] ?? Decode(336, 14493, 4);
		}

		public static string Resource337()
		{
			// Single byte at 14497; the next accessor reads the single byte at 14498.
			return CachedStrings[337] ?? Decode(337, 14497, 1);
		}

		public static string Resource338()
		{
			// Byte 14498 alone, giving one character, which is U+FFFD when the byte is not ASCII.
			return CachedStrings[338] ?? Decode(338, 14498, 1);
		}

		public static string Resource339()
		{
			// Bytes 14499 and 14500; 14499 + 2 = 14501 starts the five-byte slice that follows.
			return CachedStrings[339] ?? Decode(339, 14499, 2);
		}

		public static string Resource340()
		{
			return CachedStrings[340] ?? Decode(340, 14501, 5);
		}

		public static string Resource341()
		{
			return CachedStrings[341] ?? Decode(341, 14506, 40);
		}

		public static string Resource342()
		{
			return CachedStrings[342] ?? Decode(342, 14546, 47);
		}

		public static string Resource343()
		{
			return CachedStrings[343] ?? Decode(343, 14593, 63);
		}

		public static string Resource344()
		{
			return CachedStrings[344] ?? Decode(344, 14656, 45);
		}

		public static string Resource345()
		{
			return CachedStrings[345] ?? Decode(345, 14701, 41);
		}

		public static string Resource346()
		{
			return CachedStrings[346] ?? Decode(346, 14742, 57);
		}

		public static string Resource347()
		{
			return CachedStrings[347] ?? Decode(347, 14799, 30);
		}

		public static string Resource348()
		{
			return CachedStrings[348] ?? Decode(348, 14829, 8);
		}

		public static string Resource349()
		{
			return CachedStrings[349] ?? Decode(349, 14837, 18);
		}

		public static string Resource350()
		{
			return CachedStrings[350] ?? Decode(350, 14855, 17);
		}

		public static string Resource351()
		{
			return CachedStrings[351] ?? Decode(351, 14872, 17);
		}

		public static string Resource352()
		{
			return CachedStrings[352] ?? Decode(352, 14889, 68);
		}

		public static string Resource353()
		{
			return CachedStrings[353] ?? Decode(353, 14957, 55);
		}

		public static string Resource354()
		{
			return CachedStrings[354] ?? Decode(354, 15012, 50);
		}

		public static string Resource355()
		{
			return CachedStrings[355] ?? Decode(355, 15062, 22);
		}

		public static string Resource356()
		{
			return CachedStrings[356] ?? Decode(356, 15084, 47);
		}

		public static string Resource357()
		{
			return CachedStrings[357] ?? Decode(357, 15131, 63);
		}

		public static string Resource358()
		{
			return CachedStrings[358] ?? Decode(358, 15194, 24);
		}

		public static string Resource359()
		{
			return CachedStrings[359] ?? Decode(359, 15218, 94);
		}

		public static string Resource360()
		{
			return CachedStrings[360] ?? Decode(360, 15312, 12);
		}

		public static string Resource361()
		{
			return CachedStrings[361] ?? Decode(361, 15324, 6);
		}

		public static string Resource362()
		{
			return CachedStrings[362] ?? Decode(362, 15330, 43);
		}

		public static string Resource363()
		{
			return CachedStrings[363] ?? Decode(363, 15373, 11);
		}

		public static string Resource364()
		{
			return CachedStrings[364] ?? Decode(364, 15384, 31);
		}

		public static string Resource365()
		{
			// Four bytes from 15415; the run of short slices from here to the end of the table
			// totals 15461 - 15415 = 46 bytes.
			return CachedStrings[365] ?? Decode(365, 15415, 4);
		}

		public static string Resource366()
		{
			return CachedStrings[366] ?? Decode(366, 15419, 11);
		}

		public static string Resource367()
		{
			return CachedStrings[367] ?? Decode(367, 15430, 5);
		}

		public static string Resource368()
		{
			return CachedStrings[368] ?? Decode(368, 15435, 3);
		}

		public static string Resource369()
		{
			// Two bytes at 15438 and 15439, between a three-byte slice ending at 15437 and a
			// five-byte slice starting at 15440.
			return CachedStrings[369] ?? Decode(369, 15438, 2);
		}

		public static string Resource370()
		{
			return CachedStrings[370] ?? Decode(370, 15440, 5);
		}

		public static string Resource371()
		{
			return CachedStrings[371] ?? Decode(371, 15445, 3);
		}

		public static string Resource372()
		{
			// Seven bytes from 15448 through 15454, the second-to-last slice.
			return CachedStrings[372] ?? Decode(372, 15448, 7);
		}

		public static string Resource373()
		{
			// The last slice, covering bytes 15455 through 15460. Its end, 15455 + 6 = 15461, is
			// the minimum length of EncodedData, and index 373 is why CachedStrings needs 374
			// slots.
			return CachedStrings[373] ?? Decode(373, 15455, 6);
		}

		/// <summary>
		/// Holds every slice back to back and is only read here, never written. Its bytes must not
		/// change once strings have been cached, or cached and freshly decoded values would differ.
		/// No accessor reads past byte 15460.
		/// </summary>
		internal static byte[] EncodedData;

		/// <summary>
		/// One slot per accessor, indexed by the accessor's number, where null means not yet
		/// decoded. Setting a slot back to null makes the next call decode again, while a non-null
		/// value stored in a slot is returned instead of the decoded slice.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
