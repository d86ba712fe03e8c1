/*
 * Gives named read access to the string array in CachedStrings. Each TextN method returns the
 * element at index N, looked up again on every call, so nothing is cached per method. Nothing in
 * this class assigns the array, so every accessor throws NullReferenceException until code in the
 * assembly does. The accessors cover two runs, indexes 7 to 212 and 348 to 368. The highest index
 * read is 368, so the array needs at least 369 elements for all of them to work.
 */
namespace Resources
{
	/// <summary>
	/// Static and internal: there are no instances, and only code in the same assembly can call the
	/// accessors or set the array they read.
	/// </summary>
	internal static class ResourceStrings
	{
		/// <summary>
		/// Text7 reads the lowest index here. Lookup is by position, so slots 0 to 6 must still
		/// exist for Text7 to land on element 7.
		/// </summary>
		public static string Text7()
		{
			// The element is returned as it is, so a null element comes back as null rather than
			// as an empty string.
			return CachedStrings[7];
		}

		/// <summary>
		/// The number in each method name equals the index it reads, so Text8 gives element 8, the
		/// ninth in the array.
		/// </summary>
		public static string Text8()
		{
			return CachedStrings[8];
		}

		public static string Text9()
		{
			return CachedStrings[9];
		}

		/// <summary>
		/// With an array of 11 elements (indexes 0 to 10), Text10 returns the last one and every
		/// accessor from Text11 upward throws IndexOutOfRangeException. Only the calls past the end
		/// fail, not the lower ones.
		/// </summary>
		public static string Text10()
		{
			return CachedStrings[10];
		}

		public static string Text11()
		{
			return CachedStrings[11];
		}

		public static string Text12()
		{
			return CachedStrings[12];
		}

		public static string Text13()
		{
			return CachedStrings[13];
		}

		public static string Text14()
		{
			return CachedStrings[14];
		}

		public static string Text15()
		{
			return CachedStrings[15];
		}

		public static string Text16()
		{
			return CachedStrings[16];
		}

		public static string Text17()
		{
			return CachedStrings[17];
		}

		public static string Text18()
		{
			return CachedStrings[18];
		}

		public static string Text19()
		{
			return CachedStrings[19];
		}

		/// <summary>
		/// Each index from 7 to 212 is read by exactly one method, so no two accessors in this run
		/// return the same slot.
		/// </summary>
		public static string Text20()
		{
			return CachedStrings[20];
		}

		public static string Text21()
		{
			return CachedStrings[21];
		}

		public static string Text22()
		{
			return CachedStrings[22];
		}

		public static string Text23()
		{
			return CachedStrings[23];
		}

		public static string Text24()
		{
			return CachedStrings[24];
		}

		public static string Text25()
		{
			return CachedStrings[25];
		}

		public static string Text26()
		{
			return CachedStrings[26];
		}

		public static string Text27()
		{
			return CachedStrings[27];
		}

		public static string Text28()
		{
			return CachedStrings[28];
		}

		public static string Text29()
		{
			return CachedStrings[29];
		}

		/// <summary>
		/// Assigning a new array to CachedStrings changes what every accessor returns from its next
		/// call. A value read earlier stays with the caller.
		/// </summary>
		public static string Text30()
		{
			return CachedStrings[30];
		}

		public static string Text31()
		{
			return CachedStrings[31];
		}

		public static string Text32()
		{
			return CachedStrings[32];
		}

		public static string Text33()
		{
			return CachedStrings[33];
		}

		public static string Text34()
		{
			return CachedStrings[34];
		}

		public static string Text35()
		{
			return CachedStrings[35];
		}

		public static string Text36()
		{
			return CachedStrings[36];
		}

		public static string Text37()
		{
			return CachedStrings[37];
		}

		public static string Text38()
		{
			return CachedStrings[38];
		}

		public static string Text39()
		{
			return CachedStrings[39];
		}

		/// <summary>
		/// Strings are immutable, so a caller can't alter the stored text through the returned
		/// reference. Only writing a new element changes it, and every later call then sees the new
		/// element.
		/// </summary>
		public static string Text40()
		{
			return CachedStrings[40];
		}

		public static string Text41()
		{
			return CachedStrings[41];
		}

		public static string Text42()
		{
			return CachedStrings[42];
		}

		public static string Text43()
		{
			return CachedStrings[43];
		}

		public static string Text44()
		{
			return CachedStrings[44];
		}

		public static string Text45()
		{
			return CachedStrings[45];
		}

		public static string Text46()
		{
			return CachedStrings[46];
		}

		public static string Text47()
		{
			return CachedStrings[47];
		}

		public static string Text48()
		{
			return CachedStrings[48];
		}

		public static string Text49()
		{
			return CachedStrings[49];
		}

		public static string Text50()
		{
			return CachedStrings[50];
		}

		public static string Text51()
		{
			return CachedStrings[51];
		}

		public static string Text52()
		{
			return CachedStrings[52];
		}

		public static string Text53()
		{
			return CachedStrings[53];
		}

		public static string Text54()
		{
			return CachedStrings[54];
		}

		public static string Text55()
		{
			return CachedStrings[55];
		}

		public static string Text56()
		{
			return CachedStrings[56];
		}

		public static string Text57()
		{
			return CachedStrings[57];
		}

		public static string Text58()
		{
			return CachedStrings[58];
		}

		public static string Text59()
		{
			return CachedStrings[59];
		}

		/// <summary>
		/// Index 60 is the 61st element. This call needs at least 61 elements and no more, because
		/// each read is bounds-checked only against its own index.
		/// </summary>
		public static string Text60()
		{
			return CachedStrings[60];
		}

		public static string Text61()
		{
			return CachedStrings[61];
		}

		public static string Text62()
		{
			return CachedStrings[62];
		}

		public static string Text63()
		{
			return CachedStrings[63];
		}

		public static string Text64()
		{
			return CachedStrings[64];
		}

		public static string Text65()
		{
			return CachedStrings[65];
		}

		public static string Text66()
		{
			return CachedStrings[66];
		}

		public static string Text67()
		{
			return CachedStrings[67];
		}

		public static string Text68()
		{
			return CachedStrings[68];
		}

		public static string Text69()
		{
			return CachedStrings[69];
		}

		public static string Text70()
		{
			return CachedStrings[70];
		}

		public static string Text71()
		{
			return CachedStrings[71];
		}

		public static string Text72()
		{
			return CachedStrings[72];
		}

		public static string Text73()
		{
			return CachedStrings[73];
		}

		public static string Text74()
		{
			return CachedStrings[74];
		}

		public static string Text75()
		{
			return CachedStrings[75];
		}

		public static string Text76()
		{
			return CachedStrings[76];
		}

		public static string Text77()
		{
			return CachedStrings[77];
		}

		public static string Text78()
		{
			return CachedStrings[78];
		}

		public static string Text79()
		{
			return CachedStrings[79];
		}

		/// <summary>
		/// Index 80 lies inside the first run; every index from 7 to 212 has its own accessor, with
		/// no gaps in the run.
		/// </summary>
		public static string Text80()
		{
			return CachedStrings[80];
		}

		public static string Text81()
		{
			return CachedStrings[81];
		}

		public static string Text82()
		{
			return CachedStrings[82];
		}

		public static string Text83()
		{
			return CachedStrings[83];
		}

		public static string Text84()
		{
			return CachedStrings[84];
		}

		public static string Text85()
		{
			return CachedStrings[85];
		}

		public static string Text86()
		{
			return CachedStrings[86];
		}

		public static string Text87()
		{
			return CachedStrings[87];
		}

		public static string Text88()
		{
			return CachedStrings[88];
		}

		public static string Text89()
		{
			return CachedStrings[89];
		}

		public static string Text90()
		{
			return CachedStrings[90];
		}

		public static string Text91()
		{
			return CachedStrings[91];
		}

		public static string Text92()
		{
			return CachedStrings[92];
		}

		public static string Text93()
		{
			return CachedStrings[93];
		}

		public static string Text94()
		{
			return CachedStrings[94];
		}

		public static string Text95()
		{
			return CachedStrings[95];
		}

		public static string Text96()
		{
			return CachedStrings[96];
		}

		public static string Text97()
		{
			return CachedStrings[97];
		}

		public static string Text98()
		{
			return CachedStrings[98];
		}

		public static string Text99()
		{
			return CachedStrings[99];
		}

		/// <summary>
		/// Text100 reads the 101st element, so an array of exactly 100 elements makes this the
		/// first accessor to throw.
		/// </summary>
		public static string Text100()
		{
			return CachedStrings[100];
		}

		public static string Text101()
		{
			return CachedStrings[101];
		}

		public static string Text102()
		{
			return CachedStrings[102];
		}

		public static string Text103()
		{
			return CachedStrings[103];
		}

		public static string Text104()
		{
			return CachedStrings[104];
		}

		public static string Text105()
		{
			return CachedStrings[105];
		}

		public static string Text106()
		{
			return CachedStrings[106];
		}

		public static string Text107()
		{
			return CachedStrings[107];
		}

		public static string Text108()
		{
			return CachedStrings[108];
		}

		public static string Text109()
		{
			return CachedStrings[109];
		}

		public static string Text110()
		{
			return CachedStrings[110];
		}

		public static string Text111()
		{
			return CachedStrings[111];
		}

		public static string Text112()
		{
			return CachedStrings[112];
		}

		public static string Text113()
		{
			return CachedStrings[113];
		}

		public static string Text114()
		{
			return CachedStrings[114];
		}

		public static string Text115()
		{
			return CachedStrings[115];
		}

		public static string Text116()
		{
			return CachedStrings[116];
		}

		public static string Text117()
		{
			return CachedStrings[117];
		}

		public static string Text118()
		{
			return CachedStrings[118];
		}

		public static string Text119()
		{
			return CachedStrings[119];
		}

		public static string Text120()
		{
			return CachedStrings[120];
		}

		public static string Text121()
		{
			return CachedStrings[121];
		}

		public static string Text122()
		{
			return CachedStrings[122];
		}

		public static string Text123()
		{
			return CachedStrings[123];
		}

		public static string Text124()
		{
			return CachedStrings[124];
		}

		public static string Text125()
		{
			return CachedStrings[125];
		}

		public static string Text126()
		{
			return CachedStrings[126];
		}

		public static string Text127()
		{
			return CachedStrings[127];
		}

		public static string Text128()
		{
			return CachedStrings[128];
		}

		public static string Text129()
		{
			return CachedStrings[129];
		}

		public static string Text130()
		{
			return CachedStrings[130];
		}

		public static string Text131()
		{
			return CachedStrings[131];
		}

		public static string Text132()
		{
			return CachedStrings[132];
		}

		public static string Text133()
		{
			return CachedStrings[133];
		}

		public static string Text134()
		{
			return CachedStrings[134];
		}

		public static string Text135()
		{
			return CachedStrings[135];
		}

		public static string Text136()
		{
			return CachedStrings[136];
		}

		public static string Text137()
		{
			return CachedStrings[137];
		}

		public static string Text138()
		{
			return CachedStrings[138];
		}

		public static string Text139()
		{
			return CachedStrings[139];
		}

		/// <summary>
		/// No accessor takes an argument, so the index can't be chosen at run time; code that needs
		/// slot N calls the TextN method by name.
		/// </summary>
		public static string Text140()
		{
			return CachedStrings[140];
		}

		public static string Text141()
		{
			return CachedStrings[141];
		}

		public static string Text142()
		{
			return CachedStrings[142];
		}

		public static string Text143()
		{
			return CachedStrings[143];
		}

		public static string Text144()
		{
			return CachedStrings[144];
		}

		public static string Text145()
		{
			return CachedStrings[145];
		}

		public static string Text146()
		{
			return CachedStrings[146];
		}

		public static string Text147()
		{
			return CachedStrings[147];
		}

		public static string Text148()
		{
			return CachedStrings[148];
		}

		public static string Text149()
		{
			return CachedStrings[149];
		}

		public static string Text150()
		{
			return CachedStrings[150];
		}

		public static string Text151()
		{
			return CachedStrings[151];
		}

		public static string Text152()
		{
			return CachedStrings[152];
		}

		public static string Text153()
		{
			return CachedStrings[153];
		}

		public static string Text154()
		{
			return CachedStrings[154];
		}

		public static string Text155()
		{
			return CachedStrings[155];
		}

		public static string Text156()
		{
			return CachedStrings[156];
		}

		public static string Text157()
		{
			return CachedStrings[157];
		}

		public static string Text158()
		{
			return CachedStrings[158];
		}

		public static string Text159()
		{
			return CachedStrings[159];
		}

		/// <summary>
		/// Calls change neither the array nor any other state. Accessors can run in any order and
		/// any number of times with the same result until the array changes.
		/// </summary>
		public static string Text160()
		{
			return CachedStrings[160];
		}

		public static string Text161()
		{
			return CachedStrings[161];
		}

		public static string Text162()
		{
			return CachedStrings[162];
		}

		public static string Text163()
		{
			return CachedStrings[163];
		}

		public static string Text164()
		{
			return CachedStrings[164];
		}

		public static string Text165()
		{
			return CachedStrings[165];
		}

		public static string Text166()
		{
			return CachedStrings[166];
		}

		public static string Text167()
		{
			return CachedStrings[167];
		}

		public static string Text168()
		{
			return CachedStrings[168];
		}

		public static string Text169()
		{
			return CachedStrings[169];
		}

		public static string Text170()
		{
			return CachedStrings[170];
		}

		public static string Text171()
		{
			return CachedStrings[171];
		}

		public static string Text172()
		{
			return CachedStrings[172];
		}

		public static string Text173()
		{
			return CachedStrings[173];
		}

		public static string Text174()
		{
			return CachedStrings[174];
		}

		public static string Text175()
		{
			return CachedStrings[175];
		}

		public static string Text176()
		{
			return CachedStrings[176];
		}

		public static string Text177()
		{
			return CachedStrings[177];
		}

		public static string Text178()
		{
			return CachedStrings[178];
		}

		public static string Text179()
		{
			return CachedStrings[179];
		}

		public static string Text180()
		{
			return CachedStrings[180];
		}

		public static string Text181()
		{
			return CachedStrings[181];
		}

		public static string Text182()
		{
			return CachedStrings[182];
		}

		/// <summary>
		/// Each accessor is a single array read with no checks or fallback text of its own. Any
		/// fault comes out as the runtime's exception from that read.
		/// </summary>
		public static string Text183()
		{
			return CachedStrings[183];
		}

		public static string Text184()
		{
			return CachedStrings[184];
		}

		public static string Text185()
		{
			return CachedStrings[185];
		}

		public static string Text186()
		{
			return CachedStrings[186];
		}

		public static string Text187()
		{
			return CachedStrings[187];
		}

		public static string Text188()
		{
			return CachedStrings[188];
		}

		public static string Text189()
		{
			return CachedStrings[189];
		}

		public static string Text190()
		{
			return CachedStrings[190];
		}

		public static string Text191()
		{
			return CachedStrings[191];
		}

		public static string Text192()
		{
			return CachedStrings[192];
		}

		public static string Text193()
		{
			return CachedStrings[193];
		}

		public static string Text194()
		{
			return CachedStrings[194];
		}

		public static string Text195()
		{
			return CachedStrings[195];
		}

		public static string Text196()
		{
			return CachedStrings[196];
		}

		public static string Text197()
		{
			return CachedStrings[197];
		}

		public static string Text198()
		{
			return CachedStrings[198];
		}

		public static string Text199()
		{
			return CachedStrings[199];
		}

		public static string Text200()
		{
			return CachedStrings[200];
		}

		public static string Text201()
		{
			return CachedStrings[201];
		}

		public static string Text202()
		{
			return CachedStrings[202];
		}

		public static string Text203()
		{
			return CachedStrings[203];
		}

		public static string Text204()
		{
			return CachedStrings[204];
		}

		public static string Text205()
		{
			return CachedStrings[205];
		}

		public static string Text206()
		{
			return CachedStrings[206];
		}

		public static string Text207()
		{
			return CachedStrings[207];
		}

		public static string Text208()
		{
			return CachedStrings[208];
		}

		public static string Text209()
		{
			return CachedStrings[209];
		}

		public static string Text210()
		{
			return CachedStrings[210];
		}

		public static string Text211()
		{
			return CachedStrings[211];
		}

		/// <summary>
		/// Text212 ends the first run, which has 206 accessors. No method here reads indexes 213 to
		/// 347, but those slots must still exist because Text348 reads element 348 by position.
		/// </summary>
		public static string Text212()
		{
			return CachedStrings[212];
		}

		/// <summary>
		/// Text348 starts the second run, which covers indexes 348 to 368, 21 accessors in all.
		/// </summary>
		public static string Text348()
		{
			return CachedStrings[348];
		}

		public static string Text349()
		{
			return CachedStrings[349];
		}

		public static string Text350()
		{
			return CachedStrings[350];
		}

		public static string Text351()
		{
			return CachedStrings[351];
		}

		public static string Text352()
		{
			return CachedStrings[352];
		}

		public static string Text353()
		{
			return CachedStrings[353];
		}

		public static string Text354()
		{
			return CachedStrings[354];
		}

		public static string Text355()
		{
			return CachedStrings[355];
		}

		public static string Text356()
		{
			return CachedStrings[356];
		}

		public static string Text357()
		{
			return CachedStrings[357];
		}

		/// <summary>
		/// An array of 350 elements serves Text348 and Text349, but throws IndexOutOfRangeException
		/// from Text350 on. The whole first run still works.
		/// </summary>
		public static string Text358()
		{
			return CachedStrings[358];
		}

		public static string Text359()
		{
			return CachedStrings[359];
		}

		public static string Text360()
		{
			return CachedStrings[360];
		}

		public static string Text361()
		{
			return CachedStrings[361];
		}

		public static string Text362()
		{
			return CachedStrings[362];
		}

		public static string Text363()
		{
			return CachedStrings[363];
		}

		public static string Text364()
		{
			return CachedStrings[364];
		}

		public static string Text365()
		{
			return CachedStrings[365];
		}

		public static string Text366()
		{
			return CachedStrings[366];
		}

		public static string Text367()
		{
			return CachedStrings[367];
		}

		/// <summary>
		/// Text368 reads the highest index in the class, which is why the array must hold at least
		/// 369 elements for every accessor to return.
		/// </summary>
		public static string Text368()
		{
			return CachedStrings[368];
		}

		/// <summary>
		/// Not readonly, so it can be assigned more than once. Being a static reference, it starts
		/// as null. An element changed in place shows up in the matching accessor at its next call.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
