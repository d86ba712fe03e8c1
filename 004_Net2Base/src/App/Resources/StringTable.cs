/*
 * Gives read access by fixed index to the string array in CachedStrings. Each method takes no
 * argument and returns one element: br reads index 0, CZ index 1, and paired methods follow
 * through eQ at index 150. Every index from 0 to 150 is read by exactly one method. The number in
 * each body is the plain guide to the slot, so the array must be assigned before the first call
 * and hold at least 151 elements.
 */
namespace App.Resources
{
	internal partial class StringTable
	{
		/// <summary>
		/// br reads the first element, index 0, and is the only accessor here that works on an
		/// array of a single element.
		/// </summary>
		public static string br()
		{
			// A null element comes back as null; nothing here replaces it with an empty string.
			return CachedStrings[0];
		}

		public static string CZ()
		{
			return CachedStrings[1];
		}

		/// <summary>
		/// From DU on, names come in pairs that differ only in the case of a letter: DU reads 2 and
		/// Du reads 3. C# names are case-sensitive, so calling the wrong case returns the
		/// neighbouring string without any error.
		/// </summary>
		public static string DU()
		{
			return CachedStrings[2];
		}

		public static string Du()
		{
			return CachedStrings[3];
		}

		public static string DV()
		{
			return CachedStrings[4];
		}

		public static string Dv()
		{
			return CachedStrings[5];
		}

		public static string DW()
		{
			return CachedStrings[6];
		}

		public static string Dw()
		{
			return CachedStrings[7];
		}

		public static string DX()
		{
			return CachedStrings[8];
		}

		public static string Dx()
		{
			return CachedStrings[9];
		}

		public static string DY()
		{
			return CachedStrings[10];
		}

		public static string Dy()
		{
			return CachedStrings[11];
		}

		public static string DZ()
		{
			return CachedStrings[12];
		}

		public static string Dz()
		{
			return CachedStrings[13];
		}

		/// <summary>
		/// The case of the first letter matters too. dA reads index 14 and no DA method exists,
		/// while dU at 54 and DU at 2 are 52 slots apart.
		/// </summary>
		public static string dA()
		{
			return CachedStrings[14];
		}

		public static string da()
		{
			return CachedStrings[15];
		}

		public static string dB()
		{
			return CachedStrings[16];
		}

		public static string db()
		{
			return CachedStrings[17];
		}

		public static string dC()
		{
			return CachedStrings[18];
		}

		public static string dc()
		{
			return CachedStrings[19];
		}

		public static string dD()
		{
			return CachedStrings[20];
		}

		public static string dd()
		{
			return CachedStrings[21];
		}

		public static string dE()
		{
			return CachedStrings[22];
		}

		public static string de()
		{
			return CachedStrings[23];
		}

		public static string dF()
		{
			return CachedStrings[24];
		}

		public static string df()
		{
			return CachedStrings[25];
		}

		public static string dG()
		{
			return CachedStrings[26];
		}

		public static string dg()
		{
			return CachedStrings[27];
		}

		public static string dH()
		{
			return CachedStrings[28];
		}

		public static string dh()
		{
			return CachedStrings[29];
		}

		public static string dI()
		{
			return CachedStrings[30];
		}

		public static string di()
		{
			return CachedStrings[31];
		}

		public static string dJ()
		{
			return CachedStrings[32];
		}

		public static string dj()
		{
			return CachedStrings[33];
		}

		public static string dK()
		{
			return CachedStrings[34];
		}

		public static string dk()
		{
			return CachedStrings[35];
		}

		public static string dL()
		{
			return CachedStrings[36];
		}

		public static string dl()
		{
			return CachedStrings[37];
		}

		public static string dM()
		{
			return CachedStrings[38];
		}

		public static string dm()
		{
			return CachedStrings[39];
		}

		public static string dN()
		{
			return CachedStrings[40];
		}

		public static string dn()
		{
			return CachedStrings[41];
		}

		public static string dO()
		{
			return CachedStrings[42];
		}

		/// <summary>
		/// do is a C# keyword, so this method is declared with the @ prefix and called as
		/// StringTable.@do(). It reads index 43, between dO at 42 and dP at 44.
		/// </summary>
		public static string @do()
		{
			return CachedStrings[43];
		}

		public static string dP()
		{
			return CachedStrings[44];
		}

		public static string dp()
		{
			return CachedStrings[45];
		}

		public static string dQ()
		{
			return CachedStrings[46];
		}

		public static string dq()
		{
			return CachedStrings[47];
		}

		public static string dR()
		{
			return CachedStrings[48];
		}

		public static string dr()
		{
			return CachedStrings[49];
		}

		public static string dS()
		{
			return CachedStrings[50];
		}

		public static string ds()
		{
			return CachedStrings[51];
		}

		public static string dT()
		{
			return CachedStrings[52];
		}

		public static string dt()
		{
			return CachedStrings[53];
		}

		public static string dU()
		{
			return CachedStrings[54];
		}

		public static string du()
		{
			return CachedStrings[55];
		}

		public static string dV()
		{
			return CachedStrings[56];
		}

		public static string dv()
		{
			return CachedStrings[57];
		}

		public static string dW()
		{
			return CachedStrings[58];
		}

		public static string dw()
		{
			return CachedStrings[59];
		}

		public static string dX()
		{
			return CachedStrings[60];
		}

		public static string dx()
		{
			return CachedStrings[61];
		}

		public static string dY()
		{
			return CachedStrings[62];
		}

		public static string dy()
		{
			return CachedStrings[63];
		}

		public static string dZ()
		{
			// dZ at 64 and dz at 65 end the lowercase-d run; the pair DZ and Dz reads 12 and 13.
			return CachedStrings[64];
		}

		public static string dz()
		{
			return CachedStrings[65];
		}

		/// <summary>
		/// The E run starts here, with EA at 66 and Ea at 67. The later eA and ea read 118 and 119,
		/// so four methods share the letters E and A.
		/// </summary>
		public static string EA()
		{
			return CachedStrings[66];
		}

		public static string Ea()
		{
			return CachedStrings[67];
		}

		public static string EB()
		{
			return CachedStrings[68];
		}

		public static string Eb()
		{
			return CachedStrings[69];
		}

		public static string EC()
		{
			return CachedStrings[70];
		}

		public static string Ec()
		{
			return CachedStrings[71];
		}

		public static string ED()
		{
			return CachedStrings[72];
		}

		public static string Ed()
		{
			return CachedStrings[73];
		}

		public static string EE()
		{
			return CachedStrings[74];
		}

		public static string Ee()
		{
			return CachedStrings[75];
		}

		public static string EF()
		{
			return CachedStrings[76];
		}

		public static string Ef()
		{
			return CachedStrings[77];
		}

		public static string EG()
		{
			return CachedStrings[78];
		}

		public static string Eg()
		{
			return CachedStrings[79];
		}

		public static string EH()
		{
			return CachedStrings[80];
		}

		public static string Eh()
		{
			return CachedStrings[81];
		}

		public static string EI()
		{
			return CachedStrings[82];
		}

		public static string Ei()
		{
			return CachedStrings[83];
		}

		public static string EJ()
		{
			return CachedStrings[84];
		}

		public static string Ej()
		{
			return CachedStrings[85];
		}

		public static string EK()
		{
			return CachedStrings[86];
		}

		public static string Ek()
		{
			return CachedStrings[87];
		}

		/// <summary>
		/// Within a run, the index follows from the letters. In the E run starting at EA = 66, EL
		/// reads 66 + 2 × 11 = 88 and El reads 89.
		/// </summary>
		public static string EL()
		{
			return CachedStrings[88];
		}

		public static string El()
		{
			return CachedStrings[89];
		}

		public static string EM()
		{
			return CachedStrings[90];
		}

		public static string Em()
		{
			return CachedStrings[91];
		}

		public static string EN()
		{
			return CachedStrings[92];
		}

		public static string En()
		{
			return CachedStrings[93];
		}

		public static string EO()
		{
			return CachedStrings[94];
		}

		public static string Eo()
		{
			return CachedStrings[95];
		}

		public static string EP()
		{
			return CachedStrings[96];
		}

		public static string Ep()
		{
			return CachedStrings[97];
		}

		public static string EQ()
		{
			return CachedStrings[98];
		}

		public static string Eq()
		{
			return CachedStrings[99];
		}

		/// <summary>
		/// ER is the first accessor at a three-digit index, 100. An array of exactly 100 elements
		/// makes it and every later accessor throw IndexOutOfRangeException.
		/// </summary>
		public static string ER()
		{
			return CachedStrings[100];
		}

		public static string Er()
		{
			return CachedStrings[101];
		}

		public static string ES()
		{
			return CachedStrings[102];
		}

		public static string Es()
		{
			return CachedStrings[103];
		}

		public static string ET()
		{
			return CachedStrings[104];
		}

		public static string Et()
		{
			return CachedStrings[105];
		}

		public static string EU()
		{
			return CachedStrings[106];
		}

		public static string Eu()
		{
			return CachedStrings[107];
		}

		public static string EV()
		{
			return CachedStrings[108];
		}

		public static string Ev()
		{
			return CachedStrings[109];
		}

		public static string EW()
		{
			return CachedStrings[110];
		}

		public static string Ew()
		{
			return CachedStrings[111];
		}

		public static string EX()
		{
			return CachedStrings[112];
		}

		public static string Ex()
		{
			return CachedStrings[113];
		}

		public static string EY()
		{
			return CachedStrings[114];
		}

		public static string Ey()
		{
			return CachedStrings[115];
		}

		public static string EZ()
		{
			return CachedStrings[116];
		}

		public static string Ez()
		{
			return CachedStrings[117];
		}

		/// <summary>
		/// The lowercase-e run starts at 118, right after Ez at 117, and uses the same
		/// two-per-letter step.
		/// </summary>
		public static string eA()
		{
			return CachedStrings[118];
		}

		public static string ea()
		{
			return CachedStrings[119];
		}

		public static string eB()
		{
			return CachedStrings[120];
		}

		public static string eb()
		{
			return CachedStrings[121];
		}

		public static string eC()
		{
			return CachedStrings[122];
		}

		public static string ec()
		{
			return CachedStrings[123];
		}

		public static string eD()
		{
			return CachedStrings[124];
		}

		public static string ed()
		{
			return CachedStrings[125];
		}

		public static string eE()
		{
			return CachedStrings[126];
		}

		public static string ee()
		{
			return CachedStrings[127];
		}

		public static string eF()
		{
			return CachedStrings[128];
		}

		public static string ef()
		{
			return CachedStrings[129];
		}

		public static string eG()
		{
			return CachedStrings[130];
		}

		public static string eg()
		{
			return CachedStrings[131];
		}

		public static string eH()
		{
			return CachedStrings[132];
		}

		public static string eh()
		{
			return CachedStrings[133];
		}

		public static string eI()
		{
			return CachedStrings[134];
		}

		public static string ei()
		{
			return CachedStrings[135];
		}

		public static string eJ()
		{
			return CachedStrings[136];
		}

		public static string ej()
		{
			return CachedStrings[137];
		}

		public static string eK()
		{
			return CachedStrings[138];
		}

		public static string ek()
		{
			return CachedStrings[139];
		}

		public static string eL()
		{
			return CachedStrings[140];
		}

		public static string el()
		{
			return CachedStrings[141];
		}

		public static string eM()
		{
			return CachedStrings[142];
		}

		public static string em()
		{
			return CachedStrings[143];
		}

		public static string eN()
		{
			return CachedStrings[144];
		}

		public static string en()
		{
			return CachedStrings[145];
		}

		public static string eO()
		{
			return CachedStrings[146];
		}

		public static string eo()
		{
			return CachedStrings[147];
		}

		public static string eP()
		{
			return CachedStrings[148];
		}

		public static string ep()
		{
			return CachedStrings[149];
		}

		/// <summary>
		/// eQ reads index 150, the highest here, and has no lowercase partner. An array shorter
		/// than 151 elements makes it throw while the lower accessors still work.
		/// </summary>
		public static string eQ()
		{
			return CachedStrings[150];
		}

		/// <summary>
		/// Static and not readonly, it starts as null, so any call before assignment throws
		/// NullReferenceException. A new array assigned later is seen by every accessor's next
		/// call, since none keeps its own copy.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
