/*
 * Serves a fixed set of numbered text entries from one shared UTF-8 byte array, decoding each
 * entry only the first time it is requested. Every accessor reads its own slot in the shared
 * string array. When that slot is still null, the accessor calls DecodeText with the slot number
 * and the entry's byte offset and byte length. DecodeText decodes that byte range, stores the text
 * in the slot and returns it. Both arrays are static and must be assigned before any accessor
 * runs. Once an entry has been decoded, its bytes are never read again.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Text{
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
internal partial class StringTable{
/// <summary>
/// Every entry is cut from this array. Entries sit back to back, each starting where the previous
/// one ended. The final entry (offset 4072, length 11) therefore needs at least 4083 bytes here. If
/// the array is null, Encoding.GetString throws ArgumentNullException on the first uncached
/// request. If it is too short for a requested range, GetString throws ArgumentOutOfRangeException.
/// </summary>
internal static byte[] Utf8Bytes;
/// <summary>
/// Holds one slot per entry, indexed by entry number 0 to 376, so it needs at least 377 elements. A
/// null slot means the entry is not decoded yet. Any non-null string, including an empty one,
/// counts as cached. If the array itself is null, the first slot read throws NullReferenceException
/// before any decoding happens.
/// </summary>
internal static string[] Cache;
/// <summary>
/// Decodes length bytes starting at offset as UTF-8, writes the text into Cache[index] and returns
/// that same instance. The first result and every later cached result are therefore one object.
/// Lengths count bytes, not characters, so a 44-byte entry yields fewer than 44 chars if it holds
/// multi-byte sequences. Encoding.UTF8 replaces malformed bytes with U+FFFD instead of throwing.
/// Nothing ties index to offset, so each caller must pass its own slot number. If two threads miss
/// the same slot at once, each decodes and stores an equal string, and the later write wins.
/// </summary>
static string DecodeText(int index,int offset,int length){string text=Encoding.UTF8.GetString(Utf8Bytes,offset,length);Cache[index]=text;return text;}
/// <summary>
/// Entry 0 spans bytes 0 to 9. The ?? operator reads Cache[0] once. A non-null value is returned at
/// once; null falls through to DecodeText, which fills the slot so the next call takes the first
/// branch. The leading zeros in 000 and 0000 are ordinary decimal literals, because C# has no octal
/// form.
/// </summary>
public static string CachedText0(){return Cache[000]??DecodeText(000,0000,10);}
/// <summary>
/// Offsets chain from entry to entry. Entry 0 ended at 0 + 10 = 10, so entry 1 starts there and
/// covers bytes 10 to 17, leaving 18 for the next entry.
/// </summary>
public static string CachedText1(){return Cache[001]??DecodeText(001,0010,8);}
/// <summary>
/// Starts at 10 + 8 = 18 and takes 17 bytes, so the following entry begins at 35.
/// </summary>
public static string CachedText2(){return Cache[002]??DecodeText(002,0018,17);}
/// <summary>
/// First of fifteen consecutive 44-byte entries (3 through 17). Within this run each offset is 35 +
/// 44 × (n − 3), which gives bytes 35 to 78 here.
/// </summary>
public static string CachedText3(){return Cache[003]??DecodeText(003,0035,44);}
public static string CachedText4(){return Cache[004]??DecodeText(004,0079,44);}
public static string CachedText5(){return Cache[005]??DecodeText(005,0123,44);}
public static string CachedText6(){return Cache[006]??DecodeText(006,0167,44);}
public static string CachedText7(){return Cache[007]??DecodeText(007,0211,44);}
public static string CachedText8(){return Cache[008]??DecodeText(008,0255,44);}
/// <summary>
/// The run formula holds here: 35 + 44 × (9 − 3) = 35 + 264 = 299, the offset passed in.
/// </summary>
public static string CachedText9(){return Cache[009]??DecodeText(009,0299,44);}
public static string CachedText10(){return Cache[010]??DecodeText(010,0343,44);}
public static string CachedText11(){return Cache[011]??DecodeText(011,0387,44);}
public static string CachedText12(){return Cache[012]??DecodeText(012,0431,44);}
public static string CachedText13(){return Cache[013]??DecodeText(013,0475,44);}
public static string CachedText14(){return Cache[014]??DecodeText(014,0519,44);}
public static string CachedText15(){return Cache[015]??DecodeText(015,0563,44);}
public static string CachedText16(){return Cache[016]??DecodeText(016,0607,44);}
/// <summary>
/// Last entry of the first 44-byte run: 35 + 44 × 14 = 651, ending at byte 694. Entry 18 must
/// therefore start at 695.
/// </summary>
public static string CachedText17(){return Cache[017]??DecodeText(017,0651,44);}
/// <summary>
/// Lengths turn short again here. This entry covers 695 to 706, so 695 + 12 = 707 is where entry 19
/// starts.
/// </summary>
public static string CachedText18(){return Cache[018]??DecodeText(018,0695,12);}
public static string CachedText19(){return Cache[019]??DecodeText(019,0707,13);}
public static string CachedText20(){return Cache[020]??DecodeText(020,0720,12);}
/// <summary>
/// Offset 732 follows from entry 20 (720 + 12). This entry is five bytes long and leaves 737 for
/// entry 22.
/// </summary>
public static string CachedText21(){return Cache[021]??DecodeText(021,0732,05);}
public static string CachedText22(){return Cache[022]??DecodeText(022,0737,11);}
public static string CachedText23(){return Cache[023]??DecodeText(023,0748,05);}
public static string CachedText24(){return Cache[024]??DecodeText(024,0753,10);}
public static string CachedText25(){return Cache[025]??DecodeText(025,0763,10);}
public static string CachedText26(){return Cache[026]??DecodeText(026,0773,12);}
/// <summary>
/// Opens a second run of 44-byte entries, 27 through 53, starting at 773 + 12 = 785. Offsets in
/// this run follow 785 + 44 × (n − 27).
/// </summary>
public static string CachedText27(){return Cache[027]??DecodeText(027,0785,44);}
public static string CachedText28(){return Cache[028]??DecodeText(028,0829,44);}
public static string CachedText29(){return Cache[029]??DecodeText(029,0873,44);}
public static string CachedText30(){return Cache[030]??DecodeText(030,0917,44);}
public static string CachedText31(){return Cache[031]??DecodeText(031,0961,44);}
public static string CachedText32(){return Cache[032]??DecodeText(032,1005,44);}
/// <summary>
/// Checks the second run formula: 785 + 44 × 6 = 1049, which matches the offset here and ends the
/// entry at 1092.
/// </summary>
public static string CachedText33(){return Cache[033]??DecodeText(033,1049,44);}
public static string CachedText34(){return Cache[034]??DecodeText(034,1093,44);}
public static string CachedText35(){return Cache[035]??DecodeText(035,1137,44);}
public static string CachedText36(){return Cache[036]??DecodeText(036,1181,44);}
public static string CachedText37(){return Cache[037]??DecodeText(037,1225,44);}
public static string CachedText38(){return Cache[038]??DecodeText(038,1269,44);}
public static string CachedText39(){return Cache[039]??DecodeText(039,1313,44);}
/// <summary>
/// Entry 40 sits at 785 + 44 × 13 = 785 + 572 = 1357, midway through the second 44-byte run.
/// </summary>
public static string CachedText40(){return Cache[040]??DecodeText(040,1357,44);}
public static string CachedText41(){return Cache[041]??DecodeText(041,1401,44);}
public static string CachedText42(){return Cache[042]??DecodeText(042,1445,44);}
public static string CachedText43(){return Cache[043]??DecodeText(043,1489,44);}
public static string CachedText44(){return Cache[044]??DecodeText(044,1533,44);}
public static string CachedText45(){return Cache[045]??DecodeText(045,1577,44);}
public static string CachedText46(){return Cache[046]??DecodeText(046,1621,44);}
public static string CachedText47(){return Cache[047]??DecodeText(047,1665,44);}
public static string CachedText48(){return Cache[048]??DecodeText(048,1709,44);}
public static string CachedText49(){return Cache[049]??DecodeText(049,1753,44);}
public static string CachedText50(){return Cache[050]??DecodeText(050,1797,44);}
public static string CachedText51(){return Cache[051]??DecodeText(051,1841,44);}
public static string CachedText52(){return Cache[052]??DecodeText(052,1885,44);}
/// <summary>
/// Last of the second 44-byte run: 785 + 44 × 26 = 1929, so this entry ends at byte 1972.
/// </summary>
public static string CachedText53(){return Cache[053]??DecodeText(053,1929,44);}
/// <summary>
/// Short entries resume at 1929 + 44 = 1973. From here to the end of the table, each offset is the
/// previous offset plus the previous length.
/// </summary>
public static string CachedText54(){return Cache[054]??DecodeText(054,1973,10);}
public static string CachedText55(){return Cache[055]??DecodeText(055,1983,09);}
public static string CachedText56(){return Cache[056]??DecodeText(056,1992,13);}
public static string CachedText57(){return Cache[057]??DecodeText(057,2005,13);}
/// <summary>
/// Four bytes starting at 2005 + 13 = 2018. Changing any earlier length without shifting every
/// later offset would make this and all following entries decode the wrong byte range.
/// </summary>
public static string CachedText58(){return Cache[058]??DecodeText(058,2018,04);}
public static string CachedText59(){return Cache[059]??DecodeText(059,2022,07);}
public static string CachedText60(){return Cache[060]??DecodeText(060,2029,05);}
public static string CachedText61(){return Cache[061]??DecodeText(061,2034,08);}
public static string CachedText62(){return Cache[062]??DecodeText(062,2042,09);}
public static string CachedText63(){return Cache[063]??DecodeText(063,2051,06);}
public static string CachedText64(){return Cache[064]??DecodeText(064,2057,06);}
public static string CachedText65(){return Cache[065]??DecodeText(065,2063,05);}
/// <summary>
/// Six bytes at 2068 to 2073. Like every accessor, this one fills only its own slot, so requesting
/// entry 66 leaves the neighboring slots 65 and 67 untouched.
/// </summary>
public static string CachedText66(){return Cache[066]??DecodeText(066,2068,06);}
public static string CachedText67(){return Cache[067]??DecodeText(067,2074,06);}
public static string CachedText68(){return Cache[068]??DecodeText(068,2080,07);}
public static string CachedText69(){return Cache[069]??DecodeText(069,2087,07);}
public static string CachedText70(){return Cache[070]??DecodeText(070,2094,05);}
public static string CachedText71(){return Cache[071]??DecodeText(071,2099,06);}
public static string CachedText72(){return Cache[072]??DecodeText(072,2105,04);}
public static string CachedText73(){return Cache[073]??DecodeText(073,2109,04);}
/// <summary>
/// Once this slot holds text, later assignments to Utf8Bytes no longer affect what this accessor
/// returns, because the cached string is returned without reading the bytes.
/// </summary>
public static string CachedText74(){return Cache[074]??DecodeText(074,2113,08);}
public static string CachedText75(){return Cache[075]??DecodeText(075,2121,07);}
public static string CachedText76(){return Cache[076]??DecodeText(076,2128,09);}
public static string CachedText77(){return Cache[077]??DecodeText(077,2137,05);}
public static string CachedText78(){return Cache[078]??DecodeText(078,2142,07);}
public static string CachedText79(){return Cache[079]??DecodeText(079,2149,07);}
/// <summary>
/// Eleven bytes from 2156, so entry 81 starts at 2167.
/// </summary>
public static string CachedText80(){return Cache[080]??DecodeText(080,2156,11);}
public static string CachedText81(){return Cache[081]??DecodeText(081,2167,08);}
public static string CachedText82(){return Cache[082]??DecodeText(082,2175,05);}
public static string CachedText83(){return Cache[083]??DecodeText(083,2180,05);}
public static string CachedText84(){return Cache[084]??DecodeText(084,2185,05);}
public static string CachedText85(){return Cache[085]??DecodeText(085,2190,04);}
public static string CachedText86(){return Cache[086]??DecodeText(086,2194,04);}
/// <summary>
/// A string stored in Cache[87] before the first call is returned as is, and DecodeText is never
/// invoked for this entry.
/// </summary>
public static string CachedText87(){return Cache[087]??DecodeText(087,2198,08);}
public static string CachedText88(){return Cache[088]??DecodeText(088,2206,07);}
public static string CachedText89(){return Cache[089]??DecodeText(089,2213,06);}
public static string CachedText90(){return Cache[090]??DecodeText(090,2219,05);}
public static string CachedText91(){return Cache[091]??DecodeText(091,2224,06);}
public static string CachedText92(){return Cache[092]??DecodeText(092,2230,05);}
public static string CachedText93(){return Cache[093]??DecodeText(093,2235,08);}
public static string CachedText94(){return Cache[094]??DecodeText(094,2243,08);}
public static string CachedText95(){return Cache[095]??DecodeText(095,2251,06);}
public static string CachedText96(){return Cache[096]??DecodeText(096,2257,06);}
public static string CachedText97(){return Cache[097]??DecodeText(097,2263,07);}
/// <summary>
/// Three bytes, 2270 to 2272. Even an entry this short goes through the same decode-and-store path,
/// and the next entry starts at 2273.
/// </summary>
public static string CachedText98(){return Cache[098]??DecodeText(098,2270,03);}
public static string CachedText99(){return Cache[099]??DecodeText(099,2273,06);}
/// <summary>
/// First three-digit slot. As everywhere, the first argument to DecodeText must equal the slot read
/// on the left of ??; otherwise this call would return one entry's text while caching it under
/// another slot.
/// </summary>
public static string CachedText100(){return Cache[100]??DecodeText(100,2279,07);}
public static string CachedText101(){return Cache[101]??DecodeText(101,2286,04);}
public static string CachedText102(){return Cache[102]??DecodeText(102,2290,06);}
public static string CachedText103(){return Cache[103]??DecodeText(103,2296,09);}
public static string CachedText104(){return Cache[104]??DecodeText(104,2305,05);}
public static string CachedText105(){return Cache[105]??DecodeText(105,2310,08);}
public static string CachedText106(){return Cache[106]??DecodeText(106,2318,08);}
public static string CachedText107(){return Cache[107]??DecodeText(107,2326,04);}
public static string CachedText108(){return Cache[108]??DecodeText(108,2330,07);}
public static string CachedText109(){return Cache[109]??DecodeText(109,2337,08);}
public static string CachedText110(){return Cache[110]??DecodeText(110,2345,06);}
public static string CachedText111(){return Cache[111]??DecodeText(111,2351,09);}
/// <summary>
/// Three bytes at 2360, leaving 2363 for entry 113.
/// </summary>
public static string CachedText112(){return Cache[112]??DecodeText(112,2360,03);}
public static string CachedText113(){return Cache[113]??DecodeText(113,2363,06);}
public static string CachedText114(){return Cache[114]??DecodeText(114,2369,08);}
public static string CachedText115(){return Cache[115]??DecodeText(115,2377,07);}
public static string CachedText116(){return Cache[116]??DecodeText(116,2384,04);}
public static string CachedText117(){return Cache[117]??DecodeText(117,2388,04);}
public static string CachedText118(){return Cache[118]??DecodeText(118,2392,11);}
public static string CachedText119(){return Cache[119]??DecodeText(119,2403,06);}
public static string CachedText120(){return Cache[120]??DecodeText(120,2409,06);}
public static string CachedText121(){return Cache[121]??DecodeText(121,2415,07);}
public static string CachedText122(){return Cache[122]??DecodeText(122,2422,05);}
/// <summary>
/// Ten bytes from 2427 through 2436. The 2437 passed by entry 124 confirms there is no gap or
/// overlap between entries.
/// </summary>
public static string CachedText123(){return Cache[123]??DecodeText(123,2427,10);}
public static string CachedText124(){return Cache[124]??DecodeText(124,2437,08);}
public static string CachedText125(){return Cache[125]??DecodeText(125,2445,09);}
public static string CachedText126(){return Cache[126]??DecodeText(126,2454,11);}
public static string CachedText127(){return Cache[127]??DecodeText(127,2465,08);}
public static string CachedText128(){return Cache[128]??DecodeText(128,2473,09);}
public static string CachedText129(){return Cache[129]??DecodeText(129,2482,05);}
public static string CachedText130(){return Cache[130]??DecodeText(130,2487,05);}
public static string CachedText131(){return Cache[131]??DecodeText(131,2492,05);}
public static string CachedText132(){return Cache[132]??DecodeText(132,2497,05);}
public static string CachedText133(){return Cache[133]??DecodeText(133,2502,07);}
public static string CachedText134(){return Cache[134]??DecodeText(134,2509,07);}
public static string CachedText135(){return Cache[135]??DecodeText(135,2516,06);}
public static string CachedText136(){return Cache[136]??DecodeText(136,2522,05);}
public static string CachedText137(){return Cache[137]??DecodeText(137,2527,06);}
public static string CachedText138(){return Cache[138]??DecodeText(138,2533,05);}
public static string CachedText139(){return Cache[139]??DecodeText(139,2538,04);}
public static string CachedText140(){return Cache[140]??DecodeText(140,2542,07);}
public static string CachedText141(){return Cache[141]??DecodeText(141,2549,07);}
public static string CachedText142(){return Cache[142]??DecodeText(142,2556,06);}
/// <summary>
/// Ten bytes at 2562; 2562 + 10 = 2572 is the offset used by entry 144.
/// </summary>
public static string CachedText143(){return Cache[143]??DecodeText(143,2562,10);}
public static string CachedText144(){return Cache[144]??DecodeText(144,2572,07);}
public static string CachedText145(){return Cache[145]??DecodeText(145,2579,07);}
public static string CachedText146(){return Cache[146]??DecodeText(146,2586,05);}
/// <summary>
/// Thirteen bytes from 2591, ending at 2603, so entry 148 begins at 2604.
/// </summary>
public static string CachedText147(){return Cache[147]??DecodeText(147,2591,13);}
public static string CachedText148(){return Cache[148]??DecodeText(148,2604,07);}
public static string CachedText149(){return Cache[149]??DecodeText(149,2611,08);}
public static string CachedText150(){return Cache[150]??DecodeText(150,2619,04);}
public static string CachedText151(){return Cache[151]??DecodeText(151,2623,08);}
public static string CachedText152(){return Cache[152]??DecodeText(152,2631,04);}
public static string CachedText153(){return Cache[153]??DecodeText(153,2635,03);}
public static string CachedText154(){return Cache[154]??DecodeText(154,2638,06);}
public static string CachedText155(){return Cache[155]??DecodeText(155,2644,08);}
public static string CachedText156(){return Cache[156]??DecodeText(156,2652,05);}
public static string CachedText157(){return Cache[157]??DecodeText(157,2657,07);}
public static string CachedText158(){return Cache[158]??DecodeText(158,2664,07);}
public static string CachedText159(){return Cache[159]??DecodeText(159,2671,05);}
/// <summary>
/// Six bytes at 2676, ending at 2681; entry 161 follows at 2682.
/// </summary>
public static string CachedText160(){return Cache[160]??DecodeText(160,2676,06);}
public static string CachedText161(){return Cache[161]??DecodeText(161,2682,05);}
public static string CachedText162(){return Cache[162]??DecodeText(162,2687,04);}
public static string CachedText163(){return Cache[163]??DecodeText(163,2691,04);}
public static string CachedText164(){return Cache[164]??DecodeText(164,2695,06);}
public static string CachedText165(){return Cache[165]??DecodeText(165,2701,04);}
public static string CachedText166(){return Cache[166]??DecodeText(166,2705,05);}
public static string CachedText167(){return Cache[167]??DecodeText(167,2710,08);}
public static string CachedText168(){return Cache[168]??DecodeText(168,2718,07);}
public static string CachedText169(){return Cache[169]??DecodeText(169,2725,05);}
public static string CachedText170(){return Cache[170]??DecodeText(170,2730,05);}
public static string CachedText171(){return Cache[171]??DecodeText(171,2735,05);}
public static string CachedText172(){return Cache[172]??DecodeText(172,2740,06);}
public static string CachedText173(){return Cache[173]??DecodeText(173,2746,07);}
/// <summary>
/// Three bytes, 2753 to 2755. Entry 175 picks up at 2756.
/// </summary>
public static string CachedText174(){return Cache[174]??DecodeText(174,2753,03);}
public static string CachedText175(){return Cache[175]??DecodeText(175,2756,09);}
public static string CachedText176(){return Cache[176]??DecodeText(176,2765,06);}
public static string CachedText177(){return Cache[177]??DecodeText(177,2771,05);}
public static string CachedText178(){return Cache[178]??DecodeText(178,2776,04);}
public static string CachedText179(){return Cache[179]??DecodeText(179,2780,04);}
public static string CachedText180(){return Cache[180]??DecodeText(180,2784,10);}
public static string CachedText181(){return Cache[181]??DecodeText(181,2794,08);}
public static string CachedText182(){return Cache[182]??DecodeText(182,2802,05);}
public static string CachedText183(){return Cache[183]??DecodeText(183,2807,04);}
public static string CachedText184(){return Cache[184]??DecodeText(184,2811,06);}
public static string CachedText185(){return Cache[185]??DecodeText(185,2817,04);}
/// <summary>
/// A three-byte entry at 2821. The decoded string may still be shorter than three chars if the
/// bytes form a multi-byte character.
/// </summary>
public static string CachedText186(){return Cache[186]??DecodeText(186,2821,03);}
public static string CachedText187(){return Cache[187]??DecodeText(187,2824,05);}
public static string CachedText188(){return Cache[188]??DecodeText(188,2829,03);}
public static string CachedText189(){return Cache[189]??DecodeText(189,2832,05);}
public static string CachedText190(){return Cache[190]??DecodeText(190,2837,06);}
public static string CachedText191(){return Cache[191]??DecodeText(191,2843,07);}
public static string CachedText192(){return Cache[192]??DecodeText(192,2850,07);}
public static string CachedText193(){return Cache[193]??DecodeText(193,2857,06);}
public static string CachedText194(){return Cache[194]??DecodeText(194,2863,05);}
public static string CachedText195(){return Cache[195]??DecodeText(195,2868,04);}
public static string CachedText196(){return Cache[196]??DecodeText(196,2872,05);}
public static string CachedText197(){return Cache[197]??DecodeText(197,2877,04);}
public static string CachedText198(){return Cache[198]??DecodeText(198,2881,05);}
/// <summary>
/// Eight bytes from 2886, so entry 200 starts at 2894.
/// </summary>
public static string CachedText199(){return Cache[199]??DecodeText(199,2886,08);}
public static string CachedText200(){return Cache[200]??DecodeText(200,2894,06);}
public static string CachedText201(){return Cache[201]??DecodeText(201,2900,05);}
public static string CachedText202(){return Cache[202]??DecodeText(202,2905,07);}
public static string CachedText203(){return Cache[203]??DecodeText(203,2912,08);}
public static string CachedText204(){return Cache[204]??DecodeText(204,2920,07);}
public static string CachedText205(){return Cache[205]??DecodeText(205,2927,08);}
public static string CachedText206(){return Cache[206]??DecodeText(206,2935,05);}
/// <summary>
/// Eleven bytes at 2940 to 2950, followed by 2951 for entry 208.
/// </summary>
public static string CachedText207(){return Cache[207]??DecodeText(207,2940,11);}
public static string CachedText208(){return Cache[208]??DecodeText(208,2951,10);}
public static string CachedText209(){return Cache[209]??DecodeText(209,2961,10);}
/// <summary>
/// Twelve bytes from 2971; 2971 + 12 = 2983 feeds entry 211.
/// </summary>
public static string CachedText210(){return Cache[210]??DecodeText(210,2971,12);}
public static string CachedText211(){return Cache[211]??DecodeText(211,2983,05);}
public static string CachedText212(){return Cache[212]??DecodeText(212,2988,05);}
public static string CachedText213(){return Cache[213]??DecodeText(213,2993,06);}
public static string CachedText214(){return Cache[214]??DecodeText(214,2999,07);}
public static string CachedText215(){return Cache[215]??DecodeText(215,3006,05);}
public static string CachedText216(){return Cache[216]??DecodeText(216,3011,05);}
public static string CachedText217(){return Cache[217]??DecodeText(217,3016,07);}
public static string CachedText218(){return Cache[218]??DecodeText(218,3023,06);}
public static string CachedText219(){return Cache[219]??DecodeText(219,3029,08);}
public static string CachedText220(){return Cache[220]??DecodeText(220,3037,08);}
public static string CachedText221(){return Cache[221]??DecodeText(221,3045,07);}
public static string CachedText222(){return Cache[222]??DecodeText(222,3052,06);}
public static string CachedText223(){return Cache[223]??DecodeText(223,3058,05);}
/// <summary>
/// Twelve bytes at 3063, ending at 3074, and entry 225 starts at 3075.
/// </summary>
public static string CachedText224(){return Cache[224]??DecodeText(224,3063,12);}
public static string CachedText225(){return Cache[225]??DecodeText(225,3075,09);}
public static string CachedText226(){return Cache[226]??DecodeText(226,3084,09);}
public static string CachedText227(){return Cache[227]??DecodeText(227,3093,09);}
public static string CachedText228(){return Cache[228]??DecodeText(228,3102,07);}
/// <summary>
/// Three bytes at 3109, leaving 3112 for entry 230.
/// </summary>
public static string CachedText229(){return Cache[229]??DecodeText(229,3109,03);}
public static string CachedText230(){return Cache[230]??DecodeText(230,3112,07);}
public static string CachedText231(){return Cache[231]??DecodeText(231,3119,07);}
public static string CachedText232(){return Cache[232]??DecodeText(232,3126,08);}
public static string CachedText233(){return Cache[233]??DecodeText(233,3134,06);}
public static string CachedText234(){return Cache[234]??DecodeText(234,3140,08);}
public static string CachedText235(){return Cache[235]??DecodeText(235,3148,06);}
public static string CachedText236(){return Cache[236]??DecodeText(236,3154,06);}
public static string CachedText237(){return Cache[237]??DecodeText(237,3160,06);}
public static string CachedText238(){return Cache[238]??DecodeText(238,3166,06);}
public static string CachedText239(){return Cache[239]??DecodeText(239,3172,06);}
public static string CachedText240(){return Cache[240]??DecodeText(240,3178,07);}
public static string CachedText241(){return Cache[241]??DecodeText(241,3185,05);}
public static string CachedText242(){return Cache[242]??DecodeText(242,3190,05);}
public static string CachedText243(){return Cache[243]??DecodeText(243,3195,06);}
public static string CachedText244(){return Cache[244]??DecodeText(244,3201,09);}
/// <summary>
/// At fourteen bytes (3210 to 3223), this is one of the longer entries outside the two 44-byte
/// runs; entry 246 starts at 3224.
/// </summary>
public static string CachedText245(){return Cache[245]??DecodeText(245,3210,14);}
/// <summary>
/// Twelve bytes from 3224, so entry 247 starts at 3236.
/// </summary>
public static string CachedText246(){return Cache[246]??DecodeText(246,3224,12);}
public static string CachedText247(){return Cache[247]??DecodeText(247,3236,10);}
public static string CachedText248(){return Cache[248]??DecodeText(248,3246,09);}
public static string CachedText249(){return Cache[249]??DecodeText(249,3255,05);}
public static string CachedText250(){return Cache[250]??DecodeText(250,3260,05);}
public static string CachedText251(){return Cache[251]??DecodeText(251,3265,05);}
public static string CachedText252(){return Cache[252]??DecodeText(252,3270,07);}
public static string CachedText253(){return Cache[253]??DecodeText(253,3277,04);}
public static string CachedText254(){return Cache[254]??DecodeText(254,3281,05);}
public static string CachedText255(){return Cache[255]??DecodeText(255,3286,05);}
public static string CachedText256(){return Cache[256]??DecodeText(256,3291,05);}
public static string CachedText257(){return Cache[257]??DecodeText(257,3296,04);}
public static string CachedText258(){return Cache[258]??DecodeText(258,3300,05);}
public static string CachedText259(){return Cache[259]??DecodeText(259,3305,05);}
public static string CachedText260(){return Cache[260]??DecodeText(260,3310,06);}
public static string CachedText261(){return Cache[261]??DecodeText(261,3316,08);}
public static string CachedText262(){return Cache[262]??DecodeText(262,3324,05);}
public static string CachedText263(){return Cache[263]??DecodeText(263,3329,06);}
public static string CachedText264(){return Cache[264]??DecodeText(264,3335,06);}
public static string CachedText265(){return Cache[265]??DecodeText(265,3341,04);}
public static string CachedText266(){return Cache[266]??DecodeText(266,3345,07);}
public static string CachedText267(){return Cache[267]??DecodeText(267,3352,05);}
/// <summary>
/// Begins five consecutive eight-byte entries (268 to 272) at 3357, 3365, 3373, 3381 and 3389, each
/// 8 past the last; the run ends at 3396.
/// </summary>
public static string CachedText268(){return Cache[268]??DecodeText(268,3357,08);}
public static string CachedText269(){return Cache[269]??DecodeText(269,3365,08);}
public static string CachedText270(){return Cache[270]??DecodeText(270,3373,08);}
public static string CachedText271(){return Cache[271]??DecodeText(271,3381,08);}
public static string CachedText272(){return Cache[272]??DecodeText(272,3389,08);}
public static string CachedText273(){return Cache[273]??DecodeText(273,3397,09);}
public static string CachedText274(){return Cache[274]??DecodeText(274,3406,06);}
public static string CachedText275(){return Cache[275]??DecodeText(275,3412,09);}
public static string CachedText276(){return Cache[276]??DecodeText(276,3421,06);}
public static string CachedText277(){return Cache[277]??DecodeText(277,3427,06);}
public static string CachedText278(){return Cache[278]??DecodeText(278,3433,10);}
public static string CachedText279(){return Cache[279]??DecodeText(279,3443,05);}
/// <summary>
/// Only two bytes, 3448 and 3449. Entry 281 starts at 3450.
/// </summary>
public static string CachedText280(){return Cache[280]??DecodeText(280,3448,02);}
public static string CachedText281(){return Cache[281]??DecodeText(281,3450,04);}
public static string CachedText282(){return Cache[282]??DecodeText(282,3454,06);}
public static string CachedText283(){return Cache[283]??DecodeText(283,3460,06);}
public static string CachedText284(){return Cache[284]??DecodeText(284,3466,09);}
public static string CachedText285(){return Cache[285]??DecodeText(285,3475,09);}
public static string CachedText286(){return Cache[286]??DecodeText(286,3484,03);}
public static string CachedText287(){return Cache[287]??DecodeText(287,3487,06);}
public static string CachedText288(){return Cache[288]??DecodeText(288,3493,07);}
public static string CachedText289(){return Cache[289]??DecodeText(289,3500,08);}
public static string CachedText290(){return Cache[290]??DecodeText(290,3508,05);}
public static string CachedText291(){return Cache[291]??DecodeText(291,3513,10);}
public static string CachedText292(){return Cache[292]??DecodeText(292,3523,04);}
public static string CachedText293(){return Cache[293]??DecodeText(293,3527,07);}
public static string CachedText294(){return Cache[294]??DecodeText(294,3534,04);}
public static string CachedText295(){return Cache[295]??DecodeText(295,3538,04);}
public static string CachedText296(){return Cache[296]??DecodeText(296,3542,03);}
public static string CachedText297(){return Cache[297]??DecodeText(297,3545,04);}
public static string CachedText298(){return Cache[298]??DecodeText(298,3549,07);}
public static string CachedText299(){return Cache[299]??DecodeText(299,3556,07);}
/// <summary>
/// Two bytes at 3563 and 3564. Entries 300 to 303 are all two or four bytes long, so their offsets
/// advance by 2, 4, 2, 2.
/// </summary>
public static string CachedText300(){return Cache[300]??DecodeText(300,3563,02);}
public static string CachedText301(){return Cache[301]??DecodeText(301,3565,04);}
public static string CachedText302(){return Cache[302]??DecodeText(302,3569,02);}
/// <summary>
/// Two bytes at 3571 and 3572, giving 3573 for entry 304.
/// </summary>
public static string CachedText303(){return Cache[303]??DecodeText(303,3571,02);}
public static string CachedText304(){return Cache[304]??DecodeText(304,3573,04);}
public static string CachedText305(){return Cache[305]??DecodeText(305,3577,04);}
public static string CachedText306(){return Cache[306]??DecodeText(306,3581,03);}
public static string CachedText307(){return Cache[307]??DecodeText(307,3584,07);}
public static string CachedText308(){return Cache[308]??DecodeText(308,3591,08);}
public static string CachedText309(){return Cache[309]??DecodeText(309,3599,04);}
public static string CachedText310(){return Cache[310]??DecodeText(310,3603,08);}
public static string CachedText311(){return Cache[311]??DecodeText(311,3611,04);}
public static string CachedText312(){return Cache[312]??DecodeText(312,3615,06);}
public static string CachedText313(){return Cache[313]??DecodeText(313,3621,07);}
public static string CachedText314(){return Cache[314]??DecodeText(314,3628,06);}
public static string CachedText315(){return Cache[315]??DecodeText(315,3634,09);}
public static string CachedText316(){return Cache[316]??DecodeText(316,3643,06);}
public static string CachedText317(){return Cache[317]??DecodeText(317,3649,04);}
public static string CachedText318(){return Cache[318]??DecodeText(318,3653,07);}
public static string CachedText319(){return Cache[319]??DecodeText(319,3660,07);}
/// <summary>
/// Three bytes from 3667, so entry 321 starts at 3670.
/// </summary>
public static string CachedText320(){return Cache[320]??DecodeText(320,3667,03);}
public static string CachedText321(){return Cache[321]??DecodeText(321,3670,07);}
public static string CachedText322(){return Cache[322]??DecodeText(322,3677,04);}
public static string CachedText323(){return Cache[323]??DecodeText(323,3681,08);}
public static string CachedText324(){return Cache[324]??DecodeText(324,3689,08);}
public static string CachedText325(){return Cache[325]??DecodeText(325,3697,08);}
public static string CachedText326(){return Cache[326]??DecodeText(326,3705,06);}
public static string CachedText327(){return Cache[327]??DecodeText(327,3711,05);}
public static string CachedText328(){return Cache[328]??DecodeText(328,3716,06);}
public static string CachedText329(){return Cache[329]??DecodeText(329,3722,07);}
public static string CachedText330(){return Cache[330]??DecodeText(330,3729,08);}
public static string CachedText331(){return Cache[331]??DecodeText(331,3737,08);}
public static string CachedText332(){return Cache[332]??DecodeText(332,3745,07);}
public static string CachedText333(){return Cache[333]??DecodeText(333,3752,04);}
public static string CachedText334(){return Cache[334]??DecodeText(334,3756,03);}
public static string CachedText335(){return Cache[335]??DecodeText(335,3759,06);}
public static string CachedText336(){return Cache[336]??DecodeText(336,3765,05);}
public static string CachedText337(){return Cache[337]??DecodeText(337,3770,05);}
public static string CachedText338(){return Cache[338]??DecodeText(338,3775,07);}
public static string CachedText339(){return Cache[339]??DecodeText(339,3782,05);}
public static string CachedText340(){return Cache[340]??DecodeText(340,3787,08);}
/// <summary>
/// Nine bytes at 3795 to 3803, followed by entry 342 at 3804.
/// </summary>
public static string CachedText341(){return Cache[341]??DecodeText(341,3795,09);}
public static string CachedText342(){return Cache[342]??DecodeText(342,3804,05);}
public static string CachedText343(){return Cache[343]??DecodeText(343,3809,09);}
public static string CachedText344(){return Cache[344]??DecodeText(344,3818,07);}
public static string CachedText345(){return Cache[345]??DecodeText(345,3825,04);}
public static string CachedText346(){return Cache[346]??DecodeText(346,3829,06);}
public static string CachedText347(){return Cache[347]??DecodeText(347,3835,04);}
public static string CachedText348(){return Cache[348]??DecodeText(348,3839,05);}
public static string CachedText349(){return Cache[349]??DecodeText(349,3844,06);}
public static string CachedText350(){return Cache[350]??DecodeText(350,3850,09);}
public static string CachedText351(){return Cache[351]??DecodeText(351,3859,07);}
public static string CachedText352(){return Cache[352]??DecodeText(352,3866,10);}
public static string CachedText353(){return Cache[353]??DecodeText(353,3876,08);}
public static string CachedText354(){return Cache[354]??DecodeText(354,3884,05);}
/// <summary>
/// Eleven bytes from 3889, ending at 3899, and entry 356 follows at 3900.
/// </summary>
public static string CachedText355(){return Cache[355]??DecodeText(355,3889,11);}
public static string CachedText356(){return Cache[356]??DecodeText(356,3900,05);}
public static string CachedText357(){return Cache[357]??DecodeText(357,3905,10);}
public static string CachedText358(){return Cache[358]??DecodeText(358,3915,12);}
public static string CachedText359(){return Cache[359]??DecodeText(359,3927,10);}
public static string CachedText360(){return Cache[360]??DecodeText(360,3937,06);}
public static string CachedText361(){return Cache[361]??DecodeText(361,3943,09);}
/// <summary>
/// Thirteen bytes at 3952, so entry 363 starts at 3965.
/// </summary>
public static string CachedText362(){return Cache[362]??DecodeText(362,3952,13);}
public static string CachedText363(){return Cache[363]??DecodeText(363,3965,06);}
public static string CachedText364(){return Cache[364]??DecodeText(364,3971,10);}
public static string CachedText365(){return Cache[365]??DecodeText(365,3981,05);}
public static string CachedText366(){return Cache[366]??DecodeText(366,3986,07);}
public static string CachedText367(){return Cache[367]??DecodeText(367,3993,08);}
public static string CachedText368(){return Cache[368]??DecodeText(368,4001,04);}
public static string CachedText369(){return Cache[369]??DecodeText(369,4005,06);}
/// <summary>
/// Twelve bytes from 4011, leaving 4023 for entry 371.
/// </summary>
public static string CachedText370(){return Cache[370]??DecodeText(370,4011,12);}
public static string CachedText371(){return Cache[371]??DecodeText(371,4023,10);}
/// <summary>
/// Fifteen bytes, 4033 to 4047, the longest entry outside the two 44-byte runs; entry 373 follows
/// at 4048.
/// </summary>
public static string CachedText372(){return Cache[372]??DecodeText(372,4033,15);}
public static string CachedText373(){return Cache[373]??DecodeText(373,4048,09);}
public static string CachedText374(){return Cache[374]??DecodeText(374,4057,05);}
public static string CachedText375(){return Cache[375]??DecodeText(375,4062,10);}
/// <summary>
/// Final entry: 4072 + 11 = 4083 is the smallest Utf8Bytes length that lets every accessor decode.
/// Slot 376 is the highest index used, so Cache needs 377 elements, and these accessors never read
/// bytes past 4082.
/// </summary>
public static string CachedText376(){return Cache[376]??DecodeText(376,4072,11);}
}}
