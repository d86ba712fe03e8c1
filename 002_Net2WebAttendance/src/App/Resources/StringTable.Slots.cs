/*
 * Exposes fixed slots of the class's CachedStrings table as parameterless static methods, so
 * callers ask for a string by method instead of by raw index. Each method only indexes
 * CachedStrings with a constant and returns what it finds there; none takes an argument, a lock or
 * a check of the slot. The numbered methods use the number in their name as the index. The methods
 * from Delimiter to ThumbnailFormat read the consecutive slots 594 to 600. Reordering or
 * renumbering CachedStrings changes what these methods return without any compile error.
 */
namespace App.Resources
{
	internal partial class StringTable
	{
		/// <summary>
		/// The name carries the slot: Resource374 returns CachedStrings[374], and the same pairing
		/// holds for every numbered method below, so a caller needing slot 420 calls Resource420.
		/// </summary>
		public static string Resource374()
		{
			return CachedStrings[374];
		}

		public static string Resource375()
		{
			return CachedStrings[375];
		}

		public static string Resource376()
		{
			return CachedStrings[376];
		}

		public static string Resource377()
		{
			return CachedStrings[377];
		}

		public static string Resource378()
		{
			return CachedStrings[378];
		}

		public static string Resource379()
		{
			return CachedStrings[379];
		}

		public static string Resource380()
		{
			return CachedStrings[380];
		}

		public static string Resource381()
		{
			return CachedStrings[381];
		}

		public static string Resource382()
		{
			return CachedStrings[382];
		}

		public static string Resource383()
		{
			return CachedStrings[383];
		}

		public static string Resource384()
		{
			return CachedStrings[384];
		}

		public static string Resource385()
		{
			return CachedStrings[385];
		}

		public static string Resource386()
		{
			return CachedStrings[386];
		}

		public static string Resource387()
		{
			return CachedStrings[387];
		}

		public static string Resource388()
		{
			return CachedStrings[388];
		}

		public static string Resource389()
		{
			return CachedStrings[389];
		}

		public static string Resource390()
		{
			return CachedStrings[390];
		}

		public static string Resource391()
		{
			return CachedStrings[391];
		}

		public static string Resource392()
		{
			return CachedStrings[392];
		}

		public static string Resource393()
		{
			return CachedStrings[393];
		}

		public static string Resource394()
		{
			return CachedStrings[394];
		}

		public static string Resource395()
		{
			return CachedStrings[395];
		}

		public static string Resource396()
		{
			return CachedStrings[396];
		}

		public static string Resource397()
		{
			return CachedStrings[397];
		}

		public static string Resource398()
		{
			return CachedStrings[398];
		}

		public static string Resource399()
		{
			return CachedStrings[399];
		}

		/// <summary>
		/// The index in each body must stay equal to the number in the method's name; a copied
		/// method whose index was not updated would silently return another slot's text.
		/// </summary>
		public static string Resource400()
		{
			return CachedStrings[400];
		}

		public static string Resource401()
		{
			return CachedStrings[401];
		}

		public static string Resource402()
		{
			return CachedStrings[402];
		}

		public static string Resource403()
		{
			return CachedStrings[403];
		}

		public static string Resource404()
		{
			return CachedStrings[404];
		}

		public static string Resource405()
		{
			return CachedStrings[405];
		}

		public static string Resource406()
		{
			return CachedStrings[406];
		}

		public static string Resource407()
		{
			return CachedStrings[407];
		}

		public static string Resource408()
		{
			return CachedStrings[408];
		}

		public static string Resource409()
		{
			return CachedStrings[409];
		}

		public static string Resource410()
		{
			return CachedStrings[410];
		}

		public static string Resource411()
		{
			return CachedStrings[411];
		}

		public static string Resource412()
		{
			return CachedStrings[412];
		}

		public static string Resource413()
		{
			return CachedStrings[413];
		}

		public static string Resource414()
		{
			return CachedStrings[414];
		}

		public static string Resource415()
		{
			return CachedStrings[415];
		}

		public static string Resource416()
		{
			return CachedStrings[416];
		}

		public static string Resource417()
		{
			return CachedStrings[417];
		}

		public static string Resource418()
		{
			return CachedStrings[418];
		}

		public static string Resource419()
		{
			return CachedStrings[419];
		}

		public static string Resource420()
		{
			return CachedStrings[420];
		}

		public static string Resource421()
		{
			return CachedStrings[421];
		}

		public static string Resource422()
		{
			return CachedStrings[422];
		}

		public static string Resource423()
		{
			return CachedStrings[423];
		}

		public static string Resource424()
		{
			return CachedStrings[424];
		}

		public static string Resource425()
		{
			return CachedStrings[425];
		}

		public static string Resource426()
		{
			return CachedStrings[426];
		}

		public static string Resource427()
		{
			return CachedStrings[427];
		}

		public static string Resource428()
		{
			return CachedStrings[428];
		}

		public static string Resource429()
		{
			return CachedStrings[429];
		}

		public static string Resource430()
		{
			return CachedStrings[430];
		}

		public static string Resource431()
		{
			return CachedStrings[431];
		}

		public static string Resource432()
		{
			return CachedStrings[432];
		}

		public static string Resource433()
		{
			return CachedStrings[433];
		}

		public static string Resource434()
		{
			return CachedStrings[434];
		}

		public static string Resource435()
		{
			return CachedStrings[435];
		}

		public static string Resource436()
		{
			return CachedStrings[436];
		}

		public static string Resource437()
		{
			return CachedStrings[437];
		}

		public static string Resource438()
		{
			return CachedStrings[438];
		}

		public static string Resource439()
		{
			return CachedStrings[439];
		}

		public static string Resource440()
		{
			return CachedStrings[440];
		}

		public static string Resource441()
		{
			return CachedStrings[441];
		}

		public static string Resource442()
		{
			return CachedStrings[442];
		}

		public static string Resource443()
		{
			return CachedStrings[443];
		}

		public static string Resource444()
		{
			return CachedStrings[444];
		}

		public static string Resource445()
		{
			return CachedStrings[445];
		}

		public static string Resource446()
		{
			return CachedStrings[446];
		}

		public static string Resource447()
		{
			return CachedStrings[447];
		}

		public static string Resource448()
		{
			return CachedStrings[448];
		}

		public static string Resource449()
		{
			return CachedStrings[449];
		}

		public static string Resource450()
		{
			return CachedStrings[450];
		}

		public static string Resource451()
		{
			return CachedStrings[451];
		}

		public static string Resource452()
		{
			return CachedStrings[452];
		}

		public static string Resource453()
		{
			return CachedStrings[453];
		}

		public static string Resource454()
		{
			return CachedStrings[454];
		}

		public static string Resource455()
		{
			return CachedStrings[455];
		}

		public static string Resource456()
		{
			return CachedStrings[456];
		}

		public static string Resource457()
		{
			return CachedStrings[457];
		}

		public static string Resource458()
		{
			return CachedStrings[458];
		}

		public static string Resource459()
		{
			return CachedStrings[459];
		}

		public static string Resource460()
		{
			return CachedStrings[460];
		}

		public static string Resource461()
		{
			return CachedStrings[461];
		}

		public static string Resource462()
		{
			return CachedStrings[462];
		}

		public static string Resource463()
		{
			return CachedStrings[463];
		}

		public static string Resource464()
		{
			return CachedStrings[464];
		}

		public static string Resource465()
		{
			return CachedStrings[465];
		}

		public static string Resource466()
		{
			return CachedStrings[466];
		}

		public static string Resource467()
		{
			return CachedStrings[467];
		}

		public static string Resource468()
		{
			return CachedStrings[468];
		}

		public static string Resource469()
		{
			return CachedStrings[469];
		}

		public static string Resource470()
		{
			return CachedStrings[470];
		}

		public static string Resource471()
		{
			return CachedStrings[471];
		}

		public static string Resource472()
		{
			return CachedStrings[472];
		}

		public static string Resource473()
		{
			return CachedStrings[473];
		}

		public static string Resource474()
		{
			return CachedStrings[474];
		}

		public static string Resource475()
		{
			return CachedStrings[475];
		}

		public static string Resource476()
		{
			return CachedStrings[476];
		}

		public static string Resource477()
		{
			return CachedStrings[477];
		}

		public static string Resource478()
		{
			return CachedStrings[478];
		}

		public static string Resource479()
		{
			return CachedStrings[479];
		}

		public static string Resource480()
		{
			return CachedStrings[480];
		}

		public static string Resource481()
		{
			return CachedStrings[481];
		}

		public static string Resource482()
		{
			return CachedStrings[482];
		}

		public static string Resource483()
		{
			return CachedStrings[483];
		}

		/// <summary>
		/// From here the numbered methods run from Resource491 to Resource593, and each again reads
		/// the slot its name gives.
		/// </summary>
		public static string Resource491()
		{
			return CachedStrings[491];
		}

		public static string Resource492()
		{
			return CachedStrings[492];
		}

		public static string Resource493()
		{
			return CachedStrings[493];
		}

		public static string Resource494()
		{
			return CachedStrings[494];
		}

		public static string Resource495()
		{
			return CachedStrings[495];
		}

		public static string Resource496()
		{
			return CachedStrings[496];
		}

		public static string Resource497()
		{
			return CachedStrings[497];
		}

		public static string Resource498()
		{
			return CachedStrings[498];
		}

		public static string Resource499()
		{
			return CachedStrings[499];
		}

		public static string Resource500()
		{
			return CachedStrings[500];
		}

		public static string Resource501()
		{
			return CachedStrings[501];
		}

		public static string Resource502()
		{
			return CachedStrings[502];
		}

		public static string Resource503()
		{
			return CachedStrings[503];
		}

		public static string Resource504()
		{
			return CachedStrings[504];
		}

		public static string Resource505()
		{
			return CachedStrings[505];
		}

		public static string Resource506()
		{
			return CachedStrings[506];
		}

		public static string Resource507()
		{
			return CachedStrings[507];
		}

		public static string Resource508()
		{
			return CachedStrings[508];
		}

		public static string Resource509()
		{
			return CachedStrings[509];
		}

		public static string Resource510()
		{
			return CachedStrings[510];
		}

		public static string Resource511()
		{
			return CachedStrings[511];
		}

		public static string Resource512()
		{
			return CachedStrings[512];
		}

		public static string Resource513()
		{
			return CachedStrings[513];
		}

		public static string Resource514()
		{
			return CachedStrings[514];
		}

		public static string Resource515()
		{
			return CachedStrings[515];
		}

		public static string Resource516()
		{
			return CachedStrings[516];
		}

		public static string Resource517()
		{
			return CachedStrings[517];
		}

		public static string Resource518()
		{
			return CachedStrings[518];
		}

		public static string Resource519()
		{
			return CachedStrings[519];
		}

		public static string Resource520()
		{
			return CachedStrings[520];
		}

		public static string Resource521()
		{
			return CachedStrings[521];
		}

		public static string Resource522()
		{
			return CachedStrings[522];
		}

		public static string Resource523()
		{
			return CachedStrings[523];
		}

		public static string Resource524()
		{
			return CachedStrings[524];
		}

		public static string Resource525()
		{
			return CachedStrings[525];
		}

		public static string Resource526()
		{
			return CachedStrings[526];
		}

		public static string Resource527()
		{
			return CachedStrings[527];
		}

		public static string Resource528()
		{
			return CachedStrings[528];
		}

		public static string Resource529()
		{
			return CachedStrings[529];
		}

		public static string Resource530()
		{
			return CachedStrings[530];
		}

		public static string Resource531()
		{
			return CachedStrings[531];
		}

		public static string Resource532()
		{
			return CachedStrings[532];
		}

		public static string Resource533()
		{
			return CachedStrings[533];
		}

		public static string Resource534()
		{
			return CachedStrings[534];
		}

		public static string Resource535()
		{
			return CachedStrings[535];
		}

		public static string Resource536()
		{
			return CachedStrings[536];
		}

		public static string Resource537()
		{
			return CachedStrings[537];
		}

		public static string Resource538()
		{
			return CachedStrings[538];
		}

		public static string Resource539()
		{
			return CachedStrings[539];
		}

		public static string Resource540()
		{
			return CachedStrings[540];
		}

		public static string Resource541()
		{
			return CachedStrings[541];
		}

		public static string Resource542()
		{
			return CachedStrings[542];
		}

		public static string Resource543()
		{
			return CachedStrings[543];
		}

		public static string Resource544()
		{
			return CachedStrings[544];
		}

		public static string Resource545()
		{
			return CachedStrings[545];
		}

		public static string Resource546()
		{
			return CachedStrings[546];
		}

		public static string Resource547()
		{
			return CachedStrings[547];
		}

		public static string Resource548()
		{
			return CachedStrings[548];
		}

		public static string Resource549()
		{
			return CachedStrings[549];
		}

		public static string Resource550()
		{
			return CachedStrings[550];
		}

		public static string Resource551()
		{
			return CachedStrings[551];
		}

		public static string Resource552()
		{
			return CachedStrings[552];
		}

		public static string Resource553()
		{
			return CachedStrings[553];
		}

		public static string Resource554()
		{
			return CachedStrings[554];
		}

		public static string Resource555()
		{
			return CachedStrings[555];
		}

		public static string Resource556()
		{
			return CachedStrings[556];
		}

		public static string Resource557()
		{
			return CachedStrings[557];
		}

		public static string Resource558()
		{
			return CachedStrings[558];
		}

		public static string Resource559()
		{
			return CachedStrings[559];
		}

		public static string Resource560()
		{
			return CachedStrings[560];
		}

		public static string Resource561()
		{
			return CachedStrings[561];
		}

		public static string Resource562()
		{
			return CachedStrings[562];
		}

		public static string Resource563()
		{
			return CachedStrings[563];
		}

		public static string Resource564()
		{
			return CachedStrings[564];
		}

		public static string Resource565()
		{
			return CachedStrings[565];
		}

		public static string Resource566()
		{
			return CachedStrings[566];
		}

		public static string Resource567()
		{
			return CachedStrings[567];
		}

		public static string Resource568()
		{
			return CachedStrings[568];
		}

		public static string Resource569()
		{
			return CachedStrings[569];
		}

		public static string Resource570()
		{
			return CachedStrings[570];
		}

		public static string Resource571()
		{
			return CachedStrings[571];
		}

		public static string Resource572()
		{
			return CachedStrings[572];
		}

		public static string Resource573()
		{
			return CachedStrings[573];
		}

		public static string Resource574()
		{
			return CachedStrings[574];
		}

		public static string Resource575()
		{
			return CachedStrings[575];
		}

		public static string Resource576()
		{
			return CachedStrings[576];
		}

		public static string Resource577()
		{
			return CachedStrings[577];
		}

		public static string Resource578()
		{
			return CachedStrings[578];
		}

		public static string Resource579()
		{
			return CachedStrings[579];
		}

		public static string Resource580()
		{
			return CachedStrings[580];
		}

		public static string Resource581()
		{
			return CachedStrings[581];
		}

		public static string Resource582()
		{
			return CachedStrings[582];
		}

		public static string Resource583()
		{
			return CachedStrings[583];
		}

		public static string Resource584()
		{
			return CachedStrings[584];
		}

		public static string Resource585()
		{
			return CachedStrings[585];
		}

		public static string Resource586()
		{
			return CachedStrings[586];
		}

		public static string Resource587()
		{
			return CachedStrings[587];
		}

		public static string Resource588()
		{
			return CachedStrings[588];
		}

		public static string Resource589()
		{
			return CachedStrings[589];
		}

		public static string Resource590()
		{
			return CachedStrings[590];
		}

		public static string Resource591()
		{
			return CachedStrings[591];
		}

		public static string Resource592()
		{
			return CachedStrings[592];
		}

		/// <summary>
		/// This is the last numbered slot; slot 594, the next one in the table, is read by
		/// Delimiter.
		/// </summary>
		public static string Resource593()
		{
			return CachedStrings[593];
		}

		/// <summary>
		/// Delimiter reads slot 594, the first of seven named accessors that continue the numbering
		/// one slot each up to ThumbnailFormat at 600.
		/// </summary>
		public static string Delimiter()
		{
			return CachedStrings[594];
		}

		/// <summary>
		/// PairFormat reads slot 595, right after Delimiter; the text comes back exactly as stored,
		/// and filling in any placeholders is left to the caller.
		/// </summary>
		public static string PairFormat()
		{
			return CachedStrings[595];
		}

		/// <summary>
		/// PointFormatError reads slot 596.
		/// </summary>
		public static string PointFormatError()
		{
			return CachedStrings[596];
		}

		/// <summary>
		/// EntryFormat reads slot 597.
		/// </summary>
		public static string EntryFormat()
		{
			return CachedStrings[597];
		}

		/// <summary>
		/// TrueText and FalseText sit in the adjacent slots 598 and 599, so swapping their indices
		/// would swap the two texts for every caller.
		/// </summary>
		public static string TrueText()
		{
			return CachedStrings[598];
		}

		public static string FalseText()
		{
			return CachedStrings[599];
		}

		/// <summary>
		/// Slot 600 is the highest index read here, so CachedStrings must reach index 600 for this
		/// call to have a slot to read.
		/// </summary>
		public static string ThumbnailFormat()
		{
			return CachedStrings[600];
		}
	}
}
