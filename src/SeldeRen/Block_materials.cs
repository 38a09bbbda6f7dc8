/*
 * Declares string constants read by name: a group name in BundleName and many entry keys whose
 * values repeat their identifiers exactly. The class keeps no state and has no methods, so nothing
 * depends on call order. Being const, each value is copied into every place that uses it at
 * compile time, so code in another assembly sees a changed value only after it is rebuilt.
 */
namespace SeldeRen
{
    public class Block_materials
    {
        /// <summary>
        /// Block_fbxs also declares BundleName with a different value, so the class name in front
        /// decides which group name a caller reads.
        /// </summary>
        public const string BundleName = "BLOCK_MATERIALS";

        public const string ARROW = "ARROW";



        public const string BALALA = "BALALA";



        public const string BAMBOO = "BAMBOO";



        public const string BIRD = "BIRD";



        public const string BLUE = "BLUE";



        public const string BRIGHT_BLUE = "BRIGHT_BLUE";



        public const string BRIGHT_FUCHSIA = "BRIGHT_FUCHSIA";



        public const string BRIGHT_ORANGE = "BRIGHT_ORANGE";



        public const string BRIGHT_PURPLE = "BRIGHT_PURPLE";



        public const string BRIGHT_RED = "BRIGHT_RED";



        public const string BRIGHT_YELLOW = "BRIGHT_YELLOW";



        public const string BUBU_EAR = "BUBU_EAR";



        public const string BUBU_FACE = "BUBU_FACE";



        public const string BUBU_FEATURE = "BUBU_FEATURE";



        public const string BUG = "BUG";



        public const string CAUTION = "CAUTION";



        /// <summary>
        /// CAUTION is a leading part of CAUTION2, as CURTAIN is of CURTAIN_1 and TRAINLOGO of
        /// TRAINLOGO2, so a StartsWith test on the shorter key matches both.
        /// </summary>
        public const string CAUTION2 = "CAUTION2";



        public const string CORDON = "CORDON";



        public const string CREAM_LOGO = "CREAM_LOGO";



        public const string CURTAIN = "CURTAIN";



        public const string CURTAIN_1 = "CURTAIN_1";



        public const string DARK_COOLGRAY = "DARK_COOLGRAY";



        public const string DONUBS = "DONUBS";



        public const string DORAEMON_BLUE = "DORAEMON_BLUE";



        public const string DORAEMON_FACE = "DORAEMON_FACE";



        public const string DRIVE_ARROW = "DRIVE_ARROW";



        public const string ELEPHANT = "ELEPHANT";



        public const string FOREST_GREEN = "FOREST_GREEN";



        public const string GIRAFFE = "GIRAFFE";



        public const string GRAPE_PURPLE = "GRAPE_PURPLE";



        public const string GRASS = "GRASS";



        public const string GREEN = "GREEN";



        public const string HANDRAIL = "HANDRAIL";



        public const string ICECREAM = "ICECREAM";



        public const string KEKE_FACE = "KEKE_FACE";



        public const string KEKE_FEATURE = "KEKE_FEATURE";



        public const string LIGHT_AZUR = "LIGHT_AZUR";



        public const string LIGHT_BLUISH_ASTER = "LIGHT_BLUISH_ASTER";



        public const string LIGHT_COOLGRAY = "LIGHT_COOLGRAY";



        public const string LIGHT_NAUGHT = "LIGHT_NAUGHT";



        public const string LIGHT_PURPLE = "LIGHT_PURPLE";



        public const string LULU_FACE = "LULU_FACE";



        public const string LULU_FEATURE = "LULU_FEATURE";



        public const string LULU_HEAD = "LULU_HEAD";



        public const string MEDIUM_AZUR = "MEDIUM_AZUR";



        public const string MEDIUM_YELLOWISH_GREEN = "MEDIUM_YELLOWISH_GREEN";



        /// <summary>
        /// MK_2U and MK_3U repeat the endings of the _AR_MK_2U and _AR_MK_3U keys in Block_fbxs, so
        /// splitting those keys after "_AR_" yields these two values.
        /// </summary>
        public const string MK_2U = "MK_2U";



        public const string MK_3U = "MK_3U";



        /// <summary>
        /// NONE holds the four-letter string "NONE", not null or an empty string, so a null or
        /// IsNullOrEmpty check never matches it.
        /// </summary>
        public const string NONE = "NONE";



        /// <summary>
        /// NUM_0 to NUM_9 cover the ten single digits, so "NUM_" + d gives a declared key only for
        /// d from 0 to 9, for example d = 7 gives "NUM_7" while d = 10 gives "NUM_10", which has no
        /// constant here.
        /// </summary>
        public const string NUM_0 = "NUM_0";



        public const string NUM_1 = "NUM_1";



        public const string NUM_2 = "NUM_2";



        public const string NUM_3 = "NUM_3";



        public const string NUM_4 = "NUM_4";



        public const string NUM_5 = "NUM_5";



        public const string NUM_6 = "NUM_6";



        public const string NUM_7 = "NUM_7";



        public const string NUM_8 = "NUM_8";



        public const string NUM_9 = "NUM_9";



        public const string PANDA = "PANDA";



        public const string PASTEL_PINK = "PASTEL_PINK";



        public const string PINE = "PINE";



        public const string PINK02 = "PINK02";



        public const string MIRENOR_BLACK = "MIRENOR_BLACK";



        public const string MIRENOR_WHITE = "MIRENOR_WHITE";



        public const string RED = "RED";



        public const string REDDISH_BROWN = "REDDISH_BROWN";



        public const string ROYAL_BLUE = "ROYAL_BLUE";



        public const string SQUIRREL = "SQUIRREL";



        public const string TEST = "TEST";



        /// <summary>
        /// Adding "TP_" to a plain key gives a declared constant only for some keys: "TP_" + RED
        /// gives "TP_RED", which is not declared, while "TP_" + BRIGHT_RED gives TP_BRIGHT_RED.
        /// </summary>
        public const string TP_BRIGHT_ORANGE = "TP_BRIGHT_ORANGE";



        public const string TP_BRIGHT_RED = "TP_BRIGHT_RED";



        public const string TP_BRIGHT_YELLOW = "TP_BRIGHT_YELLOW";



        public const string TP_COOLGRAY = "TP_COOLGRAY";



        public const string TP_DARK_FUCHSIA = "TP_DARK_FUCHSIA";



        public const string TP_FOREST_GREEN = "TP_FOREST_GREEN";



        public const string TP_MEDIUM_AZUR = "TP_MEDIUM_AZUR";



        public const string TP_ROYAL_BLUE = "TP_ROYAL_BLUE";



        public const string TP_WHITE = "TP_WHITE";



        public const string TRAINLOGO = "TRAINLOGO";



        public const string TRAINLOGO2 = "TRAINLOGO2";



        public const string TRAINSTOP = "TRAINSTOP";



        public const string WHEEL_BLACK = "WHEEL_BLACK";



        public const string WHEEL_COOLGRAY = "WHEEL_COOLGRAY";



        public const string WHITE = "WHITE";



        /// <summary>
        /// YELLOW, BRIGHT_YELLOW and TP_BRIGHT_YELLOW all end in "YELLOW", so an EndsWith test on
        /// that text matches three separate keys.
        /// </summary>
        public const string YELLOW = "YELLOW";


    }
}
