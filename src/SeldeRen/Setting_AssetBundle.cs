/*
 * Declares, for a series of asset bundles, one class per bundle holding the bundle's name and the
 * names of the assets it lists, all as compile-time string constants. No type here has fields,
 * methods, state or initialisation, so nothing has to be called in any order; callers read the
 * values as Config_xxx.BundleName and Config_xxx.SomeAsset. In every class each asset constant's
 * value is identical to its own identifier, and each asset value begins with that class's
 * BundleName followed by an underscore, so no two constants in the file hold the same string.
 * Numbered classes appear first in ascending order, then the lettered ones in alphabetical order,
 * which has no effect on behaviour.
 */
using UnityEngine;
namespace SeldeRen
{/// <summary>
/// BundleName:CONFIG_01002; AssetName:CONFIG_01002_SDLR_01_MK
/// BundleName:CONFIG_01002; AssetName:CONFIG_01002_SDLR_02_HOUSE_MK
/// BundleName:CONFIG_01002; AssetName:CONFIG_01002_SDLR_03_SATLLITE_MK
/// </summary>
    public class Config_01002
    {
        /// <summary>
        /// Because this is const, its value is copied into each call site at compile time, so an
        /// edit here only reaches code that is rebuilt against it. Every class declares its own
        /// BundleName, so the bare name means something only with the class qualifier, and
        /// importing two of these classes with using static makes an unqualified BundleName
        /// ambiguous.
        /// </summary>
        public const string BundleName = "CONFIG_01002";

        /// <summary>
        /// The value spells out the identifier exactly, in the same letter case, so a lookup that
        /// compares strings ordinally must use these exact characters; removing the prefix
        /// "CONFIG_01002_", which is BundleName plus an underscore, leaves "SDLR_01_MK".
        /// </summary>
        public const string CONFIG_01002_SDLR_01_MK = "CONFIG_01002_SDLR_01_MK";
        public const string CONFIG_01002_SDLR_02_HOUSE_MK = "CONFIG_01002_SDLR_02_HOUSE_MK";
        /// <summary>
        /// Like its two siblings, this string repeats its identifier character for character;
        /// renaming the constant without changing the value, or the reverse, breaks the
        /// name-equals-value rule that every constant in the file keeps.
        /// </summary>
        public const string CONFIG_01002_SDLR_03_SATLLITE_MK = "CONFIG_01002_SDLR_03_SATLLITE_MK";

    }
/// <summary>
/// BundleName:CONFIG_01003; AssetName:CONFIG_01003_01_XMAS_SET
/// BundleName:CONFIG_01003; AssetName:CONFIG_01003_02_AIRPLANE
/// BundleName:CONFIG_01003; AssetName:CONFIG_01003_03_COWFARM
/// </summary>
    public class Config_01003
    {
        /// <summary>
        /// Const members are implicitly static, so this and the three asset names below are read
        /// through the type name; Config_03 has no instance members, so creating an instance gives
        /// access to nothing.
        /// </summary>
        public const string BundleName = "CONFIG_01003";

        /// <summary>
        /// The three asset names here carry a number and a word after the bundle prefix, e.g.
        /// removing "CONFIG_01003_" from this value leaves "01_XMAS_SET", so a caller that wants
        /// only the number must split on the next underscore rather than take a fixed two-character
        /// tail.
        /// </summary>
        public const string CONFIG_01003_01_XMAS_SET = "CONFIG_01003_01_XMAS_SET";
        public const string CONFIG_01003_02_AIRPLANE = "CONFIG_01003_02_AIRPLANE";
        public const string CONFIG_01003_03_COWFARM = "CONFIG_01003_03_COWFARM";

    }
/// <summary>
/// BundleName:CONFIG_01004; AssetName:CONFIG_01004_SDLR_01
/// BundleName:CONFIG_01004; AssetName:CONFIG_01004_SDLR_02_HOUSE
/// BundleName:CONFIG_01004; AssetName:CONFIG_01004_SDLR_03_SATLLITE
/// </summary>
    public class Config_01004
    {
        /// <summary>
        /// Uses the same three suffixes as Config_01002 without the trailing _MK, under its own
        /// bundle name; because the prefixes differ, no value here equals one in Config_01002, so a
        /// switch that lists constants from both classes has no duplicate case labels.
        /// </summary>
        public const string BundleName = "CONFIG_01004";

        /// <summary>
        /// Being a constant expression, this value can serve as a case label in a switch over asset
        /// names or as an attribute argument, neither of which a static readonly field would allow.
        /// </summary>
        public const string CONFIG_01004_SDLR_01 = "CONFIG_01004_SDLR_01";
        public const string CONFIG_01004_SDLR_02_HOUSE = "CONFIG_01004_SDLR_02_HOUSE";
        public const string CONFIG_01004_SDLR_03_SATLLITE = "CONFIG_01004_SDLR_03_SATLLITE";

    }
/// <summary>
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_01
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_02
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_03
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_04
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_05
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_06
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_07
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_08
/// BundleName:CONFIG_15001; AssetName:CONFIG_15001_09
/// </summary>
    public class Config_15001
    {
        /// <summary>
        /// Nine assets follow, numbered 01 to 09 with two-digit zero padding; the fixed width keeps
        /// ordinal string order the same as numeric order, so sorting these values as strings gives
        /// 01, 02, … 09.
        /// </summary>
        public const string BundleName = "CONFIG_15001";

        /// <summary>
        /// Removing BundleName plus the underscore from this value leaves "01", and int.Parse("01")
        /// gives 1; the same cut works for every entry in this class because they all share the
        /// 13-character prefix "CONFIG_15001_".
        /// </summary>
        public const string CONFIG_15001_01 = "CONFIG_15001_01";
        public const string CONFIG_15001_02 = "CONFIG_15001_02";
        public const string CONFIG_15001_03 = "CONFIG_15001_03";
        public const string CONFIG_15001_04 = "CONFIG_15001_04";
        public const string CONFIG_15001_05 = "CONFIG_15001_05";
        public const string CONFIG_15001_06 = "CONFIG_15001_06";
        public const string CONFIG_15001_07 = "CONFIG_15001_07";
        public const string CONFIG_15001_08 = "CONFIG_15001_08";
        public const string CONFIG_15001_09 = "CONFIG_15001_09";

    }
/// <summary>
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_01
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_02
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_03
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_04
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_05
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_06
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_07
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_08
/// BundleName:CONFIG_15002; AssetName:CONFIG_15002_09
/// </summary>
    public class Config_15002
    {
        /// <summary>
        /// Same nine-entry 01 to 09 layout as Config_15001 under a different bundle name; the
        /// constant identifiers also embed the class number, so code switching between these
        /// classes must change both the type qualifier and the member name, e.g.
        /// Config_15002.CONFIG_15002_04.
        /// </summary>
        public const string BundleName = "CONFIG_15002";

        public const string CONFIG_15002_01 = "CONFIG_15002_01";
        public const string CONFIG_15002_02 = "CONFIG_15002_02";
        public const string CONFIG_15002_03 = "CONFIG_15002_03";
        public const string CONFIG_15002_04 = "CONFIG_15002_04";
        public const string CONFIG_15002_05 = "CONFIG_15002_05";
        public const string CONFIG_15002_06 = "CONFIG_15002_06";
        public const string CONFIG_15002_07 = "CONFIG_15002_07";
        public const string CONFIG_15002_08 = "CONFIG_15002_08";
        public const string CONFIG_15002_09 = "CONFIG_15002_09";

    }
/// <summary>
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_01
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_02
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_03
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_04
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_05
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_06
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_07
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_08
/// BundleName:CONFIG_15003; AssetName:CONFIG_15003_09
/// </summary>
    public class Config_15003
    {
        /// <summary>
        /// Third class in the 15001 to 15004 run with nine entries, 01 to 09; its prefix
        /// "CONFIG_15003_" has the same length as its neighbours', so a fixed-offset substring
        /// taken at index 13 yields the two-digit suffix for all four classes.
        /// </summary>
        public const string BundleName = "CONFIG_15003";

        public const string CONFIG_15003_01 = "CONFIG_15003_01";
        public const string CONFIG_15003_02 = "CONFIG_15003_02";
        public const string CONFIG_15003_03 = "CONFIG_15003_03";
        public const string CONFIG_15003_04 = "CONFIG_15003_04";
        public const string CONFIG_15003_05 = "CONFIG_15003_05";
        public const string CONFIG_15003_06 = "CONFIG_15003_06";
        public const string CONFIG_15003_07 = "CONFIG_15003_07";
        public const string CONFIG_15003_08 = "CONFIG_15003_08";
        public const string CONFIG_15003_09 = "CONFIG_15003_09";

    }
/// <summary>
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_01
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_02
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_03
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_04
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_05
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_06
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_07
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_08
/// BundleName:CONFIG_15004; AssetName:CONFIG_15004_09
/// </summary>
    public class Config_15004
    {
        /// <summary>
        /// Last of the four nine-entry classes numbered 15001 to 15004; as in the others, no entry
        /// 00 or 10 is declared, so valid suffixes run only from 01 to 09.
        /// </summary>
        public const string BundleName = "CONFIG_15004";

        public const string CONFIG_15004_01 = "CONFIG_15004_01";
        public const string CONFIG_15004_02 = "CONFIG_15004_02";
        public const string CONFIG_15004_03 = "CONFIG_15004_03";
        public const string CONFIG_15004_04 = "CONFIG_15004_04";
        public const string CONFIG_15004_05 = "CONFIG_15004_05";
        public const string CONFIG_15004_06 = "CONFIG_15004_06";
        public const string CONFIG_15004_07 = "CONFIG_15004_07";
        public const string CONFIG_15004_08 = "CONFIG_15004_08";
        public const string CONFIG_15004_09 = "CONFIG_15004_09";

    }
/// <summary>
/// BundleName:CONFIG_41001; AssetName:CONFIG_41001_01
/// BundleName:CONFIG_41001; AssetName:CONFIG_41001_02
/// BundleName:CONFIG_41001; AssetName:CONFIG_41001_03
/// BundleName:CONFIG_41001; AssetName:CONFIG_41001_04
/// BundleName:CONFIG_41001; AssetName:CONFIG_41001_05
/// </summary>
    public class Config_41001
    {
        /// <summary>
        /// Five asset names follow, 01 to 05; a one-based number n maps to its constant's value as
        /// BundleName + "_" + n.ToString("00"), so n = 4 gives "CONFIG_41001_04".
        /// </summary>
        public const string BundleName = "CONFIG_41001";

        public const string CONFIG_41001_01 = "CONFIG_41001_01";
        public const string CONFIG_41001_02 = "CONFIG_41001_02";
        public const string CONFIG_41001_03 = "CONFIG_41001_03";
        public const string CONFIG_41001_04 = "CONFIG_41001_04";
        public const string CONFIG_41001_05 = "CONFIG_41001_05";

    }
/// <summary>
/// BundleName:CONFIG_61012002; AssetName:CONFIG_61012002_01
/// BundleName:CONFIG_61012002; AssetName:CONFIG_61012002_02
/// BundleName:CONFIG_61012002; AssetName:CONFIG_61012002_03
/// BundleName:CONFIG_61012002; AssetName:CONFIG_61012002_04
/// BundleName:CONFIG_61012002; AssetName:CONFIG_61012002_05
/// </summary>
    public class Config_61012002
    {
        /// <summary>
        /// The bundle number here has eight digits, so the prefix "CONFIG_61012002_" is 16
        /// characters long and Substring(16) on "CONFIG_61012002_05" yields "05"; an offset chosen
        /// for the five-digit classes would cut this value in the wrong place.
        /// </summary>
        public const string BundleName = "CONFIG_61012002";

        /// <summary>
        /// Five entries, 01 to 05, all sharing the 16-character prefix described on BundleName.
        /// </summary>
        public const string CONFIG_61012002_01 = "CONFIG_61012002_01";
        public const string CONFIG_61012002_02 = "CONFIG_61012002_02";
        public const string CONFIG_61012002_03 = "CONFIG_61012002_03";
        public const string CONFIG_61012002_04 = "CONFIG_61012002_04";
        public const string CONFIG_61012002_05 = "CONFIG_61012002_05";

    }
/// <summary>
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_01
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_02
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_03
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_04
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_05
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_06
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_07
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_08
/// BundleName:CONFIG_61021; AssetName:CONFIG_61021_09
/// </summary>
    public class Config_61021
    {
        /// <summary>
        /// Nine entries, 01 to 09, in the same padded layout as the 15001 classes; because the
        /// value equals the identifier, nameof(CONFIG_61021_01) and the constant itself produce the
        /// same string.
        /// </summary>
        public const string BundleName = "CONFIG_61021";

        public const string CONFIG_61021_01 = "CONFIG_61021_01";
        public const string CONFIG_61021_02 = "CONFIG_61021_02";
        public const string CONFIG_61021_03 = "CONFIG_61021_03";
        public const string CONFIG_61021_04 = "CONFIG_61021_04";
        public const string CONFIG_61021_05 = "CONFIG_61021_05";
        public const string CONFIG_61021_06 = "CONFIG_61021_06";
        public const string CONFIG_61021_07 = "CONFIG_61021_07";
        public const string CONFIG_61021_08 = "CONFIG_61021_08";
        public const string CONFIG_61021_09 = "CONFIG_61021_09";

    }
/// <summary>
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_01
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_02
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_03
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_04
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_05
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_06
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_07
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_08
/// BundleName:CONFIG_61022; AssetName:CONFIG_61022_09
/// </summary>
    public class Config_61022
    {
        /// <summary>
        /// Second of three consecutive nine-entry classes, 61021 to 61023; each keeps its own
        /// BundleName, so a caller must pair an asset constant with the BundleName of the same
        /// class, not of a neighbour.
        /// </summary>
        public const string BundleName = "CONFIG_61022";

        public const string CONFIG_61022_01 = "CONFIG_61022_01";
        public const string CONFIG_61022_02 = "CONFIG_61022_02";
        public const string CONFIG_61022_03 = "CONFIG_61022_03";
        public const string CONFIG_61022_04 = "CONFIG_61022_04";
        public const string CONFIG_61022_05 = "CONFIG_61022_05";
        public const string CONFIG_61022_06 = "CONFIG_61022_06";
        public const string CONFIG_61022_07 = "CONFIG_61022_07";
        public const string CONFIG_61022_08 = "CONFIG_61022_08";
        public const string CONFIG_61022_09 = "CONFIG_61022_09";

    }
/// <summary>
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_01
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_02
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_03
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_04
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_05
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_06
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_07
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_08
/// BundleName:CONFIG_61023; AssetName:CONFIG_61023_09
/// </summary>
    public class Config_61023
    {
        /// <summary>
        /// Nine entries, 01 to 09; like every class in the file, nothing here enforces the link
        /// between this bundle name and its asset names except the shared text prefix.
        /// </summary>
        public const string BundleName = "CONFIG_61023";

        public const string CONFIG_61023_01 = "CONFIG_61023_01";
        public const string CONFIG_61023_02 = "CONFIG_61023_02";
        public const string CONFIG_61023_03 = "CONFIG_61023_03";
        public const string CONFIG_61023_04 = "CONFIG_61023_04";
        public const string CONFIG_61023_05 = "CONFIG_61023_05";
        public const string CONFIG_61023_06 = "CONFIG_61023_06";
        public const string CONFIG_61023_07 = "CONFIG_61023_07";
        public const string CONFIG_61023_08 = "CONFIG_61023_08";
        public const string CONFIG_61023_09 = "CONFIG_61023_09";

    }
/// <summary>
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_00
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_01
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_02
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_03
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_04
/// BundleName:CONFIG_61024; AssetName:CONFIG_61024_05
/// </summary>
    public class Config_61024
    {
        /// <summary>
        /// Unlike most numbered classes, this one starts at 00 and has six entries, 00 to 05, so a
        /// zero-based index i maps straight to BundleName + "_" + i.ToString("00"); i = 3 gives
        /// "CONFIG_61024_03".
        /// </summary>
        public const string BundleName = "CONFIG_61024";

        /// <summary>
        /// Index 0 corresponds to this entry; code that assumes numbering starts at 01 would never
        /// reach it.
        /// </summary>
        public const string CONFIG_61024_00 = "CONFIG_61024_00";
        public const string CONFIG_61024_01 = "CONFIG_61024_01";
        public const string CONFIG_61024_02 = "CONFIG_61024_02";
        public const string CONFIG_61024_03 = "CONFIG_61024_03";
        public const string CONFIG_61024_04 = "CONFIG_61024_04";
        public const string CONFIG_61024_05 = "CONFIG_61024_05";

    }
/// <summary>
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_01
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_02
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_03
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_04
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_05
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_06
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_07
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_08
/// BundleName:CONFIG_61025; AssetName:CONFIG_61025_09
/// </summary>
    public class Config_61025
    {
        /// <summary>
        /// Back to the nine-entry 01 to 09 layout; with numbering starting at 01 here, a zero-based
        /// index must be increased by one before formatting, so i = 0 maps to "CONFIG_61025_01".
        /// </summary>
        public const string BundleName = "CONFIG_61025";

        public const string CONFIG_61025_01 = "CONFIG_61025_01";
        public const string CONFIG_61025_02 = "CONFIG_61025_02";
        public const string CONFIG_61025_03 = "CONFIG_61025_03";
        public const string CONFIG_61025_04 = "CONFIG_61025_04";
        public const string CONFIG_61025_05 = "CONFIG_61025_05";
        public const string CONFIG_61025_06 = "CONFIG_61025_06";
        public const string CONFIG_61025_07 = "CONFIG_61025_07";
        public const string CONFIG_61025_08 = "CONFIG_61025_08";
        public const string CONFIG_61025_09 = "CONFIG_61025_09";

    }
/// <summary>
/// BundleName:CONFIG_61026; AssetName:CONFIG_61026_01
/// BundleName:CONFIG_61026; AssetName:CONFIG_61026_02
/// BundleName:CONFIG_61026; AssetName:CONFIG_61026_03
/// BundleName:CONFIG_61026; AssetName:CONFIG_61026_04
/// BundleName:CONFIG_61026; AssetName:CONFIG_61026_05
/// </summary>
    public class Config_61026
    {
        /// <summary>
        /// Five entries, 01 to 05; the class number skips from 61026 to 61028, and no class in the
        /// file uses 61027.
        /// </summary>
        public const string BundleName = "CONFIG_61026";

        public const string CONFIG_61026_01 = "CONFIG_61026_01";
        public const string CONFIG_61026_02 = "CONFIG_61026_02";
        public const string CONFIG_61026_03 = "CONFIG_61026_03";
        public const string CONFIG_61026_04 = "CONFIG_61026_04";
        public const string CONFIG_61026_05 = "CONFIG_61026_05";

    }
/// <summary>
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_00
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_01
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_02
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_03
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_04
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_05
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_06
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_07
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_08
/// BundleName:CONFIG_61028; AssetName:CONFIG_61028_09
/// </summary>
    public class Config_61028
    {
        /// <summary>
        /// Ten entries numbered 00 to 09, the full range a single zero-padded digit allows, so
        /// every zero-based index from 0 to 9 maps to exactly one constant, e.g. 7 becomes
        /// "CONFIG_61028_07".
        /// </summary>
        public const string BundleName = "CONFIG_61028";

        /// <summary>
        /// Entry 00 is present here as in Config_61024, so this class's suffixes start at zero.
        /// </summary>
        public const string CONFIG_61028_00 = "CONFIG_61028_00";
        public const string CONFIG_61028_01 = "CONFIG_61028_01";
        public const string CONFIG_61028_02 = "CONFIG_61028_02";
        public const string CONFIG_61028_03 = "CONFIG_61028_03";
        public const string CONFIG_61028_04 = "CONFIG_61028_04";
        public const string CONFIG_61028_05 = "CONFIG_61028_05";
        public const string CONFIG_61028_06 = "CONFIG_61028_06";
        public const string CONFIG_61028_07 = "CONFIG_61028_07";
        public const string CONFIG_61028_08 = "CONFIG_61028_08";
        public const string CONFIG_61028_09 = "CONFIG_61028_09";

    }
/// <summary>
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_01
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_02
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_03
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_04
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_05
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_06
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_07
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_08
/// BundleName:CONFIG_62006; AssetName:CONFIG_62006_09
/// </summary>
    public class Config_62006
    {
        /// <summary>
        /// First of the 62xxx classes, with nine entries 01 to 09; its constants, like all in the
        /// file, are public, so any code in the assembly or referencing it can read them.
        /// </summary>
        public const string BundleName = "CONFIG_62006";

        public const string CONFIG_62006_01 = "CONFIG_62006_01";
        public const string CONFIG_62006_02 = "CONFIG_62006_02";
        public const string CONFIG_62006_03 = "CONFIG_62006_03";
        public const string CONFIG_62006_04 = "CONFIG_62006_04";
        public const string CONFIG_62006_05 = "CONFIG_62006_05";
        public const string CONFIG_62006_06 = "CONFIG_62006_06";
        public const string CONFIG_62006_07 = "CONFIG_62006_07";
        public const string CONFIG_62006_08 = "CONFIG_62006_08";
        public const string CONFIG_62006_09 = "CONFIG_62006_09";

    }
/// <summary>
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_01
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_02
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_03
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_04
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_05
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_06
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_07
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_08
/// BundleName:CONFIG_62008; AssetName:CONFIG_62008_09
/// </summary>
    public class Config_62008
    {
        /// <summary>
        /// Nine entries, 01 to 09; the class numbers in this run are 62006, 62008, 62009, 62010 and
        /// 62011, with no class for 62007.
        /// </summary>
        public const string BundleName = "CONFIG_62008";

        public const string CONFIG_62008_01 = "CONFIG_62008_01";
        public const string CONFIG_62008_02 = "CONFIG_62008_02";
        public const string CONFIG_62008_03 = "CONFIG_62008_03";
        public const string CONFIG_62008_04 = "CONFIG_62008_04";
        public const string CONFIG_62008_05 = "CONFIG_62008_05";
        public const string CONFIG_62008_06 = "CONFIG_62008_06";
        public const string CONFIG_62008_07 = "CONFIG_62008_07";
        public const string CONFIG_62008_08 = "CONFIG_62008_08";
        public const string CONFIG_62008_09 = "CONFIG_62008_09";

    }
/// <summary>
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_01
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_02
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_03
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_04
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_05
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_06
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_07
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_08
/// BundleName:CONFIG_62009; AssetName:CONFIG_62009_09
/// </summary>
    public class Config_62009
    {
        /// <summary>
        /// Nine entries, 01 to 09, sharing the 13-character prefix "CONFIG_62009_", so
        /// Substring(13) on any of them yields the two-digit suffix.
        /// </summary>
        public const string BundleName = "CONFIG_62009";

        public const string CONFIG_62009_01 = "CONFIG_62009_01";
        public const string CONFIG_62009_02 = "CONFIG_62009_02";
        public const string CONFIG_62009_03 = "CONFIG_62009_03";
        public const string CONFIG_62009_04 = "CONFIG_62009_04";
        public const string CONFIG_62009_05 = "CONFIG_62009_05";
        public const string CONFIG_62009_06 = "CONFIG_62009_06";
        public const string CONFIG_62009_07 = "CONFIG_62009_07";
        public const string CONFIG_62009_08 = "CONFIG_62009_08";
        public const string CONFIG_62009_09 = "CONFIG_62009_09";

    }
/// <summary>
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_00
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_01
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_02
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_03
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_04
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_05
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_06
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_07
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_08
/// BundleName:CONFIG_62010; AssetName:CONFIG_62010_09
/// </summary>
    public class Config_62010
    {
        /// <summary>
        /// Ten entries, 00 to 09, the same zero-based layout as Config_61028; index 9 gives
        /// "CONFIG_62010_09" and there is no entry 10.
        /// </summary>
        public const string BundleName = "CONFIG_62010";

        public const string CONFIG_62010_00 = "CONFIG_62010_00";
        public const string CONFIG_62010_01 = "CONFIG_62010_01";
        public const string CONFIG_62010_02 = "CONFIG_62010_02";
        public const string CONFIG_62010_03 = "CONFIG_62010_03";
        public const string CONFIG_62010_04 = "CONFIG_62010_04";
        public const string CONFIG_62010_05 = "CONFIG_62010_05";
        public const string CONFIG_62010_06 = "CONFIG_62010_06";
        public const string CONFIG_62010_07 = "CONFIG_62010_07";
        public const string CONFIG_62010_08 = "CONFIG_62010_08";
        public const string CONFIG_62010_09 = "CONFIG_62010_09";

    }
/// <summary>
/// BundleName:CONFIG_62011; AssetName:CONFIG_62011_01
/// BundleName:CONFIG_62011; AssetName:CONFIG_62011_02
/// BundleName:CONFIG_62011; AssetName:CONFIG_62011_03
/// </summary>
    public class Config_62011
    {
        /// <summary>
        /// Smallest plain-numbered class, three entries 01 to 03; a one-based number above 3 has no
        /// matching constant here.
        /// </summary>
        public const string BundleName = "CONFIG_62011";

        public const string CONFIG_62011_01 = "CONFIG_62011_01";
        public const string CONFIG_62011_02 = "CONFIG_62011_02";
        public const string CONFIG_62011_03 = "CONFIG_62011_03";

    }
/// <summary>
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_01
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_02
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_03
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_04
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_05
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_06
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_07
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_08
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_09
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_10
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_11
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_12
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_13
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_14
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_15
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_16
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_17
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_18
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_19
/// BundleName:CONFIG_71004; AssetName:CONFIG_71004_20
/// </summary>
    public class Config_71004
    {
        /// <summary>
        /// Twenty entries, 01 to 20, the longest plain-numbered run in the file; the two-digit
        /// padding keeps ordinal order correct past nine, since "CONFIG_71004_10" sorts after
        /// "CONFIG_71004_09" because '1' is greater than '0'.
        /// </summary>
        public const string BundleName = "CONFIG_71004";

        public const string CONFIG_71004_01 = "CONFIG_71004_01";
        public const string CONFIG_71004_02 = "CONFIG_71004_02";
        public const string CONFIG_71004_03 = "CONFIG_71004_03";
        public const string CONFIG_71004_04 = "CONFIG_71004_04";
        public const string CONFIG_71004_05 = "CONFIG_71004_05";
        public const string CONFIG_71004_06 = "CONFIG_71004_06";
        public const string CONFIG_71004_07 = "CONFIG_71004_07";
        public const string CONFIG_71004_08 = "CONFIG_71004_08";
        public const string CONFIG_71004_09 = "CONFIG_71004_09";
        /// <summary>
        /// Entries from here on have a two-digit number whose first digit is not zero; each still
        /// parses with int.Parse after the 13-character prefix is removed, e.g. "10" gives 10.
        /// </summary>
        public const string CONFIG_71004_10 = "CONFIG_71004_10";
        public const string CONFIG_71004_11 = "CONFIG_71004_11";
        public const string CONFIG_71004_12 = "CONFIG_71004_12";
        public const string CONFIG_71004_13 = "CONFIG_71004_13";
        public const string CONFIG_71004_14 = "CONFIG_71004_14";
        public const string CONFIG_71004_15 = "CONFIG_71004_15";
        public const string CONFIG_71004_16 = "CONFIG_71004_16";
        public const string CONFIG_71004_17 = "CONFIG_71004_17";
        public const string CONFIG_71004_18 = "CONFIG_71004_18";
        public const string CONFIG_71004_19 = "CONFIG_71004_19";
        public const string CONFIG_71004_20 = "CONFIG_71004_20";

    }
/// <summary>
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_01
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_02
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_03
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_04
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_05
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_06
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_07
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_08
/// BundleName:CONFIG_72003; AssetName:CONFIG_72003_09
/// </summary>
    public class Config_72003
    {
        /// <summary>
        /// Nine entries, 01 to 09; this is the last class named with digits, and the lettered
        /// classes that follow use the same BundleName-plus-underscore prefix rule.
        /// </summary>
        public const string BundleName = "CONFIG_72003";

        public const string CONFIG_72003_01 = "CONFIG_72003_01";
        public const string CONFIG_72003_02 = "CONFIG_72003_02";
        public const string CONFIG_72003_03 = "CONFIG_72003_03";
        public const string CONFIG_72003_04 = "CONFIG_72003_04";
        public const string CONFIG_72003_05 = "CONFIG_72003_05";
        public const string CONFIG_72003_06 = "CONFIG_72003_06";
        public const string CONFIG_72003_07 = "CONFIG_72003_07";
        public const string CONFIG_72003_08 = "CONFIG_72003_08";
        public const string CONFIG_72003_09 = "CONFIG_72003_09";

    }
/// <summary>
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_01
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_02
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_03
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_04
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_05
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_06
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_07
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_07_RABBIT_SIT
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_08_BAIBIAN_YANG
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_09_BAIBIAN_NIAO
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_11
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_12
/// BundleName:CONFIG_CWZS; AssetName:CONFIG_CWZS_13
/// </summary>
    public class Config_cwzs
    {
        /// <summary>
        /// Thirteen entries whose numbering is irregular: 07 appears both plain and with a word
        /// suffix, 08 and 09 carry word suffixes only, and the plain numbers then go straight from
        /// 09 to 11, so a caller cannot build every value here by formatting an integer.
        /// </summary>
        public const string BundleName = "CONFIG_CWZS";

        public const string CONFIG_CWZS_01 = "CONFIG_CWZS_01";
        public const string CONFIG_CWZS_02 = "CONFIG_CWZS_02";
        public const string CONFIG_CWZS_03 = "CONFIG_CWZS_03";
        public const string CONFIG_CWZS_04 = "CONFIG_CWZS_04";
        public const string CONFIG_CWZS_05 = "CONFIG_CWZS_05";
        public const string CONFIG_CWZS_06 = "CONFIG_CWZS_06";
        public const string CONFIG_CWZS_07 = "CONFIG_CWZS_07";
        /// <summary>
        /// "CONFIG_CWZS_07" is a prefix of this value, so a StartsWith test against the shorter
        /// string also matches this one; exact equality is needed to tell the two apart.
        /// </summary>
        public const string CONFIG_CWZS_07_RABBIT_SIT = "CONFIG_CWZS_07_RABBIT_SIT";
        public const string CONFIG_CWZS_08_BAIBIAN_YANG = "CONFIG_CWZS_08_BAIBIAN_YANG";
        public const string CONFIG_CWZS_09_BAIBIAN_NIAO = "CONFIG_CWZS_09_BAIBIAN_NIAO";
        /// <summary>
        /// The suffix after "CONFIG_CWZS_" jumps from 09 to 11; a loop formatting 1 to 13 would
        /// produce "CONFIG_CWZS_10", which matches no constant here.
        /// </summary>
        public const string CONFIG_CWZS_11 = "CONFIG_CWZS_11";
        public const string CONFIG_CWZS_12 = "CONFIG_CWZS_12";
        public const string CONFIG_CWZS_13 = "CONFIG_CWZS_13";

    }
/// <summary>
/// BundleName:CONFIG_DC; AssetName:CONFIG_DC_01
/// BundleName:CONFIG_DC; AssetName:CONFIG_DC_02
/// BundleName:CONFIG_DC; AssetName:CONFIG_DC_03
/// BundleName:CONFIG_DC; AssetName:CONFIG_DC_04
/// BundleName:CONFIG_DC; AssetName:CONFIG_DC_05
/// </summary>
    public class Config_dc
    {
        /// <summary>
        /// Five entries, 01 to 05; StartsWith("CONFIG_DC") matches only this class's values, since
        /// "CONFIG_QDC" differs at the eighth character and "CONFIG_MN_DC_01" begins with
        /// "CONFIG_MN".
        /// </summary>
        public const string BundleName = "CONFIG_DC";

        public const string CONFIG_DC_01 = "CONFIG_DC_01";
        public const string CONFIG_DC_02 = "CONFIG_DC_02";
        public const string CONFIG_DC_03 = "CONFIG_DC_03";
        public const string CONFIG_DC_04 = "CONFIG_DC_04";
        public const string CONFIG_DC_05 = "CONFIG_DC_05";
    }
/// <summary>
/// BundleName:CONFIG_GKZYC; AssetName:CONFIG_GKZYC_01
/// BundleName:CONFIG_GKZYC; AssetName:CONFIG_GKZYC_02
/// BundleName:CONFIG_GKZYC; AssetName:CONFIG_GKZYC_03
/// BundleName:CONFIG_GKZYC; AssetName:CONFIG_GKZYC_04
/// BundleName:CONFIG_GKZYC; AssetName:CONFIG_GKZYC_05
/// </summary>
    public class Config_gkzyc
    {
        /// <summary>
        /// Five entries, 01 to 05, under the prefix "CONFIG_GKZYC_", which is 13 characters long,
        /// the same length as the numbered five-digit prefixes.
        /// </summary>
        public const string BundleName = "CONFIG_GKZYC";

        public const string CONFIG_GKZYC_01 = "CONFIG_GKZYC_01";
        public const string CONFIG_GKZYC_02 = "CONFIG_GKZYC_02";
        public const string CONFIG_GKZYC_03 = "CONFIG_GKZYC_03";
        public const string CONFIG_GKZYC_04 = "CONFIG_GKZYC_04";
        public const string CONFIG_GKZYC_05 = "CONFIG_GKZYC_05";
    }
/// <summary>
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_01
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_02
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_03
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_04
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_05
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_RF_01
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_RF_02
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_RF_03
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_RF_04
/// BundleName:CONFIG_JC; AssetName:CONFIG_JC_RF_05
/// </summary>
    public class Config_jc
    {
        /// <summary>
        /// Ten entries in two groups, plain 01 to 05 and RF_01 to RF_05, which share the numbers 1
        /// to 5; the suffix after "CONFIG_JC_" is therefore either two characters or five, so code
        /// reading the number must allow for the RF_ part.
        /// </summary>
        public const string BundleName = "CONFIG_JC";

        public const string CONFIG_JC_01 = "CONFIG_JC_01";
        public const string CONFIG_JC_02 = "CONFIG_JC_02";
        public const string CONFIG_JC_03 = "CONFIG_JC_03";
        public const string CONFIG_JC_04 = "CONFIG_JC_04";
        public const string CONFIG_JC_05 = "CONFIG_JC_05";
        /// <summary>
        /// The RF_ entries begin here; "CONFIG_JC_RF_01" does not start with "CONFIG_JC_01", so a
        /// StartsWith test on a plain entry never matches its RF_ counterpart.
        /// </summary>
        public const string CONFIG_JC_RF_01 = "CONFIG_JC_RF_01";
        public const string CONFIG_JC_RF_02 = "CONFIG_JC_RF_02";
        public const string CONFIG_JC_RF_03 = "CONFIG_JC_RF_03";
        public const string CONFIG_JC_RF_04 = "CONFIG_JC_RF_04";
        public const string CONFIG_JC_RF_05 = "CONFIG_JC_RF_05";
    }
/// <summary>
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_01
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_02
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_03
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_04
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_05
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_RF_01
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_RF_02
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_RF_03
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_RF_04
/// BundleName:CONFIG_JHC; AssetName:CONFIG_JHC_RF_05
/// </summary>
    public class Config_jhc
    {
        /// <summary>
        /// Same two-group layout as Config_jc, plain 01 to 05 and RF_01 to RF_05; "CONFIG_JC" and
        /// "CONFIG_JHC" differ at the ninth character, so neither bundle name is a prefix of the
        /// other's values.
        /// </summary>
        public const string BundleName = "CONFIG_JHC";

        public const string CONFIG_JHC_01 = "CONFIG_JHC_01";
        public const string CONFIG_JHC_02 = "CONFIG_JHC_02";
        public const string CONFIG_JHC_03 = "CONFIG_JHC_03";
        public const string CONFIG_JHC_04 = "CONFIG_JHC_04";
        public const string CONFIG_JHC_05 = "CONFIG_JHC_05";
        public const string CONFIG_JHC_RF_01 = "CONFIG_JHC_RF_01";
        public const string CONFIG_JHC_RF_02 = "CONFIG_JHC_RF_02";
        public const string CONFIG_JHC_RF_03 = "CONFIG_JHC_RF_03";
        public const string CONFIG_JHC_RF_04 = "CONFIG_JHC_RF_04";
        public const string CONFIG_JHC_RF_05 = "CONFIG_JHC_RF_05";
    }
/// <summary>
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_01
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_02
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_03
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_04
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_05
/// BundleName:CONFIG_JP; AssetName:CONFIG_JP_BT_06
/// </summary>
    public class Config_jp
    {
        /// <summary>
        /// Six entries, BT_01 to BT_06, all with the BT_ group name; no plain-numbered entry exists
        /// in this class.
        /// </summary>
        public const string BundleName = "CONFIG_JP";

        public const string CONFIG_JP_BT_01 = "CONFIG_JP_BT_01";
        public const string CONFIG_JP_BT_02 = "CONFIG_JP_BT_02";
        public const string CONFIG_JP_BT_03 = "CONFIG_JP_BT_03";
        public const string CONFIG_JP_BT_04 = "CONFIG_JP_BT_04";
        public const string CONFIG_JP_BT_05 = "CONFIG_JP_BT_05";
        public const string CONFIG_JP_BT_06 = "CONFIG_JP_BT_06";
    }
/// <summary>
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_BS_01
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_BS_02
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_BS_03
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_DC_01
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_DC_02
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_DC_03
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_FDC_01
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_FDC_02
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_FDC_03
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_JEEP_01
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_JEEP_02
/// BundleName:CONFIG_MN; AssetName:CONFIG_MN_JEEP_03
/// </summary>
    public class Config_mn
    {
        /// <summary>
        /// Twelve entries in four groups, BS, DC, FDC and JEEP, each numbered 01 to 03; since the
        /// group name sits between the bundle prefix and the number, the group of any value is the
        /// text between "CONFIG_MN_" and the last underscore, e.g. "FDC" for CONFIG_MN_FDC_02.
        /// </summary>
        public const string BundleName = "CONFIG_MN";

        public const string CONFIG_MN_BS_01 = "CONFIG_MN_BS_01";
        public const string CONFIG_MN_BS_02 = "CONFIG_MN_BS_02";
        public const string CONFIG_MN_BS_03 = "CONFIG_MN_BS_03";
        /// <summary>
        /// "CONFIG_MN_DC_" is not a prefix of any FDC value, because the character after
        /// "CONFIG_MN_" is 'D' in one and 'F' in the other, so a StartsWith test on a DC group name
        /// does not pick up FDC entries.
        /// </summary>
        public const string CONFIG_MN_DC_01 = "CONFIG_MN_DC_01";
        public const string CONFIG_MN_DC_02 = "CONFIG_MN_DC_02";
        public const string CONFIG_MN_DC_03 = "CONFIG_MN_DC_03";
        public const string CONFIG_MN_FDC_01 = "CONFIG_MN_FDC_01";
        public const string CONFIG_MN_FDC_02 = "CONFIG_MN_FDC_02";
        public const string CONFIG_MN_FDC_03 = "CONFIG_MN_FDC_03";
        public const string CONFIG_MN_JEEP_01 = "CONFIG_MN_JEEP_01";
        public const string CONFIG_MN_JEEP_02 = "CONFIG_MN_JEEP_02";
        public const string CONFIG_MN_JEEP_03 = "CONFIG_MN_JEEP_03";
    }
/// <summary>
/// BundleName:CONFIG_PK; AssetName:CONFIG_PK_01
/// BundleName:CONFIG_PK; AssetName:CONFIG_PK_02
/// BundleName:CONFIG_PK; AssetName:CONFIG_PK_03
/// BundleName:CONFIG_PK; AssetName:CONFIG_PK_04
/// BundleName:CONFIG_PK; AssetName:CONFIG_PK_05
/// </summary>
    public class Config_pk
    {
        /// <summary>
        /// Five entries, 01 to 05, under the prefix "CONFIG_PK_", which is 10 characters long, so
        /// Substring(10) gives the two-digit suffix.
        /// </summary>
        public const string BundleName = "CONFIG_PK";

        public const string CONFIG_PK_01 = "CONFIG_PK_01";
        public const string CONFIG_PK_02 = "CONFIG_PK_02";
        public const string CONFIG_PK_03 = "CONFIG_PK_03";
        public const string CONFIG_PK_04 = "CONFIG_PK_04";
        public const string CONFIG_PK_05 = "CONFIG_PK_05";
    }
/// <summary>
/// BundleName:CONFIG_QDC; AssetName:CONFIG_QDC_01
/// BundleName:CONFIG_QDC; AssetName:CONFIG_QDC_02
/// BundleName:CONFIG_QDC; AssetName:CONFIG_QDC_03
/// BundleName:CONFIG_QDC; AssetName:CONFIG_QDC_04
/// BundleName:CONFIG_QDC; AssetName:CONFIG_QDC_05
/// </summary>
    public class Config_qdc
    {
        /// <summary>
        /// Five entries, 01 to 05; "CONFIG_QDC", "CONFIG_QJC" and "CONFIG_QZC" share their first
        /// eight characters, so telling these bundles apart needs at least nine.
        /// </summary>
        public const string BundleName = "CONFIG_QDC";

        public const string CONFIG_QDC_01 = "CONFIG_QDC_01";
        public const string CONFIG_QDC_02 = "CONFIG_QDC_02";
        public const string CONFIG_QDC_03 = "CONFIG_QDC_03";
        public const string CONFIG_QDC_04 = "CONFIG_QDC_04";
        public const string CONFIG_QDC_05 = "CONFIG_QDC_05";
    }
/// <summary>
/// BundleName:CONFIG_QJC; AssetName:CONFIG_QJC_01
/// BundleName:CONFIG_QJC; AssetName:CONFIG_QJC_02
/// BundleName:CONFIG_QJC; AssetName:CONFIG_QJC_03
/// BundleName:CONFIG_QJC; AssetName:CONFIG_QJC_04
/// BundleName:CONFIG_QJC; AssetName:CONFIG_QJC_05
/// </summary>
    public class Config_qjc
    {
        /// <summary>
        /// Five entries, 01 to 05, with no RF_ group, unlike Config_qzc that follows; a caller that
        /// assumes every Q-prefixed class has RF_ entries finds none here.
        /// </summary>
        public const string BundleName = "CONFIG_QJC";

        public const string CONFIG_QJC_01 = "CONFIG_QJC_01";
        public const string CONFIG_QJC_02 = "CONFIG_QJC_02";
        public const string CONFIG_QJC_03 = "CONFIG_QJC_03";
        public const string CONFIG_QJC_04 = "CONFIG_QJC_04";
        public const string CONFIG_QJC_05 = "CONFIG_QJC_05";
    }
/// <summary>
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_01
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_02
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_03
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_04
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_05
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_RF_01
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_RF_02
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_RF_03
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_RF_04
/// BundleName:CONFIG_QZC; AssetName:CONFIG_QZC_RF_05
/// </summary>
    public class Config_qzc
    {
        /// <summary>
        /// Ten entries in the same plain-plus-RF_ layout as Config_jc and Config_jhc, numbers 1 to
        /// 5 in each group.
        /// </summary>
        public const string BundleName = "CONFIG_QZC";

        public const string CONFIG_QZC_01 = "CONFIG_QZC_01";
        public const string CONFIG_QZC_02 = "CONFIG_QZC_02";
        public const string CONFIG_QZC_03 = "CONFIG_QZC_03";
        public const string CONFIG_QZC_04 = "CONFIG_QZC_04";
        public const string CONFIG_QZC_05 = "CONFIG_QZC_05";
        public const string CONFIG_QZC_RF_01 = "CONFIG_QZC_RF_01";
        public const string CONFIG_QZC_RF_02 = "CONFIG_QZC_RF_02";
        public const string CONFIG_QZC_RF_03 = "CONFIG_QZC_RF_03";
        public const string CONFIG_QZC_RF_04 = "CONFIG_QZC_RF_04";
        public const string CONFIG_QZC_RF_05 = "CONFIG_QZC_RF_05";
    }
/// <summary>
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_01
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_02
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_03
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_04
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_05
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_RF_01
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_RF_02
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_RF_03
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_RF_04
/// BundleName:CONFIG_SC; AssetName:CONFIG_SC_RF_05
/// </summary>
    public class Config_sc
    {
        /// <summary>
        /// Ten entries, plain 01 to 05 and RF_01 to RF_05; prefix "CONFIG_SC_" is 10 characters, so
        /// Substring(10) gives "01" for a plain entry and "RF_01" for its RF_ counterpart.
        /// </summary>
        public const string BundleName = "CONFIG_SC";

        public const string CONFIG_SC_01 = "CONFIG_SC_01";
        public const string CONFIG_SC_02 = "CONFIG_SC_02";
        public const string CONFIG_SC_03 = "CONFIG_SC_03";
        public const string CONFIG_SC_04 = "CONFIG_SC_04";
        public const string CONFIG_SC_05 = "CONFIG_SC_05";
        public const string CONFIG_SC_RF_01 = "CONFIG_SC_RF_01";
        public const string CONFIG_SC_RF_02 = "CONFIG_SC_RF_02";
        public const string CONFIG_SC_RF_03 = "CONFIG_SC_RF_03";
        public const string CONFIG_SC_RF_04 = "CONFIG_SC_RF_04";
        public const string CONFIG_SC_RF_05 = "CONFIG_SC_RF_05";
    }
/// <summary>
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_01
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_02
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_03
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_04
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_05
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_06
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_07_FENGCHE
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_08_MIGONG
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_09_CANDYBOX
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_10
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_11
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_12
/// BundleName:CONFIG_SRPD; AssetName:CONFIG_SRPD_13
/// </summary>
    public class Config_srpd
    {
        /// <summary>
        /// Thirteen entries with continuous numbering 01 to 13, where 07, 08 and 09 also carry a
        /// word suffix; unlike Config_cwzs, no number is skipped, but only 01 to 06 and 10 to 13
        /// can be built by formatting an integer alone.
        /// </summary>
        public const string BundleName = "CONFIG_SRPD";

        public const string CONFIG_SRPD_01 = "CONFIG_SRPD_01";
        public const string CONFIG_SRPD_02 = "CONFIG_SRPD_02";
        public const string CONFIG_SRPD_03 = "CONFIG_SRPD_03";
        public const string CONFIG_SRPD_04 = "CONFIG_SRPD_04";
        public const string CONFIG_SRPD_05 = "CONFIG_SRPD_05";
        public const string CONFIG_SRPD_06 = "CONFIG_SRPD_06";
        /// <summary>
        /// The number and word are joined by an underscore, so the full value is
        /// "CONFIG_SRPD_07_FENGCHE" and a lookup by "CONFIG_SRPD_07" alone matches no constant in
        /// this class.
        /// </summary>
        public const string CONFIG_SRPD_07_FENGCHE = "CONFIG_SRPD_07_FENGCHE";
        public const string CONFIG_SRPD_08_MIGONG = "CONFIG_SRPD_08_MIGONG";
        public const string CONFIG_SRPD_09_CANDYBOX = "CONFIG_SRPD_09_CANDYBOX";
        public const string CONFIG_SRPD_10 = "CONFIG_SRPD_10";
        public const string CONFIG_SRPD_11 = "CONFIG_SRPD_11";
        public const string CONFIG_SRPD_12 = "CONFIG_SRPD_12";
        public const string CONFIG_SRPD_13 = "CONFIG_SRPD_13";
    }
/// <summary>
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_01
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_02
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_03
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_04
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_05
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_06
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_06_01
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_06_02
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_06_03
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_07
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_08
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_09
/// BundleName:CONFIG_TKTS; AssetName:CONFIG_TKTS_10
/// </summary>
    public class Config_tkts
    {
        /// <summary>
        /// Thirteen entries in which 06 has three sub-entries, 06_01 to 06_03, placed between 06
        /// and 07; StartsWith("CONFIG_TKTS_06") therefore matches four values, and only exact
        /// equality singles out the plain 06.
        /// </summary>
        public const string BundleName = "CONFIG_TKTS";

        public const string CONFIG_TKTS_01 = "CONFIG_TKTS_01";
        public const string CONFIG_TKTS_02 = "CONFIG_TKTS_02";
        public const string CONFIG_TKTS_03 = "CONFIG_TKTS_03";
        public const string CONFIG_TKTS_04 = "CONFIG_TKTS_04";
        public const string CONFIG_TKTS_05 = "CONFIG_TKTS_05";
        public const string CONFIG_TKTS_06 = "CONFIG_TKTS_06";
        /// <summary>
        /// Sub-entries nest a second two-digit number after the first, so removing "CONFIG_TKTS_"
        /// leaves "06_01", which int.Parse cannot read without splitting on the underscore.
        /// </summary>
        public const string CONFIG_TKTS_06_01 = "CONFIG_TKTS_06_01";
        public const string CONFIG_TKTS_06_02 = "CONFIG_TKTS_06_02";
        public const string CONFIG_TKTS_06_03 = "CONFIG_TKTS_06_03";
        public const string CONFIG_TKTS_07 = "CONFIG_TKTS_07";
        public const string CONFIG_TKTS_08 = "CONFIG_TKTS_08";
        public const string CONFIG_TKTS_09 = "CONFIG_TKTS_09";
        public const string CONFIG_TKTS_10 = "CONFIG_TKTS_10";
    }
/// <summary>
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_01
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_02
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_03
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_04
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_05
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_RF_01
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_RF_02
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_RF_03
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_RF_04
/// BundleName:CONFIG_TTJ; AssetName:CONFIG_TTJ_RF_05
/// </summary>
    public class Config_ttj
    {
        /// <summary>
        /// Ten entries in the plain-plus-RF_ layout, 01 to 05 in each group, matching Config_jc,
        /// Config_jhc, Config_qzc, Config_sc and Config_xstc.
        /// </summary>
        public const string BundleName = "CONFIG_TTJ";

        public const string CONFIG_TTJ_01 = "CONFIG_TTJ_01";
        public const string CONFIG_TTJ_02 = "CONFIG_TTJ_02";
        public const string CONFIG_TTJ_03 = "CONFIG_TTJ_03";
        public const string CONFIG_TTJ_04 = "CONFIG_TTJ_04";
        public const string CONFIG_TTJ_05 = "CONFIG_TTJ_05";
        public const string CONFIG_TTJ_RF_01 = "CONFIG_TTJ_RF_01";
        public const string CONFIG_TTJ_RF_02 = "CONFIG_TTJ_RF_02";
        public const string CONFIG_TTJ_RF_03 = "CONFIG_TTJ_RF_03";
        public const string CONFIG_TTJ_RF_04 = "CONFIG_TTJ_RF_04";
        public const string CONFIG_TTJ_RF_05 = "CONFIG_TTJ_RF_05";
    }
/// <summary>
/// BundleName:CONFIG_WJJ; AssetName:CONFIG_WJJ_01
/// BundleName:CONFIG_WJJ; AssetName:CONFIG_WJJ_02
/// BundleName:CONFIG_WJJ; AssetName:CONFIG_WJJ_03
/// BundleName:CONFIG_WJJ; AssetName:CONFIG_WJJ_04
/// BundleName:CONFIG_WJJ; AssetName:CONFIG_WJJ_05
/// </summary>
    public class Config_wjj
    {
        /// <summary>
        /// Five entries, 01 to 05, under the 11-character prefix "CONFIG_WJJ_".
        /// </summary>
        public const string BundleName = "CONFIG_WJJ";

        public const string CONFIG_WJJ_01 = "CONFIG_WJJ_01";
        public const string CONFIG_WJJ_02 = "CONFIG_WJJ_02";
        public const string CONFIG_WJJ_03 = "CONFIG_WJJ_03";
        public const string CONFIG_WJJ_04 = "CONFIG_WJJ_04";
        public const string CONFIG_WJJ_05 = "CONFIG_WJJ_05";
    }
/// <summary>
/// BundleName:CONFIG_XFC; AssetName:CONFIG_XFC_01
/// BundleName:CONFIG_XFC; AssetName:CONFIG_XFC_02
/// BundleName:CONFIG_XFC; AssetName:CONFIG_XFC_03
/// BundleName:CONFIG_XFC; AssetName:CONFIG_XFC_04
/// BundleName:CONFIG_XFC; AssetName:CONFIG_XFC_05
/// </summary>
    public class Config_xfc
    {
        /// <summary>
        /// Five entries, 01 to 05; like every asset value in the file, each begins with this
        /// BundleName followed by an underscore, so "CONFIG_XFC_03" minus the prefix is "03".
        /// </summary>
        public const string BundleName = "CONFIG_XFC";

        public const string CONFIG_XFC_01 = "CONFIG_XFC_01";
        public const string CONFIG_XFC_02 = "CONFIG_XFC_02";
        public const string CONFIG_XFC_03 = "CONFIG_XFC_03";
        public const string CONFIG_XFC_04 = "CONFIG_XFC_04";
        public const string CONFIG_XFC_05 = "CONFIG_XFC_05";
    }
/// <summary>
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_01
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_02
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_03
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_04
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_05
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_06
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_07
/// BundleName:CONFIG_XHXJ; AssetName:CONFIG_XHXJ_08
/// </summary>
    public class Config_xhxj
    {
        /// <summary>
        /// Eight entries, 01 to 08, under the prefix "CONFIG_XHXJ_"; a one-based number n from 1 to
        /// 8 maps to BundleName + "_" + n.ToString("00").
        /// </summary>
        public const string BundleName = "CONFIG_XHXJ";

        public const string CONFIG_XHXJ_01 = "CONFIG_XHXJ_01";
        public const string CONFIG_XHXJ_02 = "CONFIG_XHXJ_02";
        public const string CONFIG_XHXJ_03 = "CONFIG_XHXJ_03";
        public const string CONFIG_XHXJ_04 = "CONFIG_XHXJ_04";
        public const string CONFIG_XHXJ_05 = "CONFIG_XHXJ_05";
        public const string CONFIG_XHXJ_06 = "CONFIG_XHXJ_06";
        public const string CONFIG_XHXJ_07 = "CONFIG_XHXJ_07";
        public const string CONFIG_XHXJ_08 = "CONFIG_XHXJ_08";
    }
/// <summary>
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_01
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_02
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_03
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_04
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_05
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_06
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_07
/// BundleName:CONFIG_XMM; AssetName:CONFIG_XMM_08
/// </summary>
    public class Config_xmm
    {
        /// <summary>
        /// Eight entries, 01 to 08, the same count and numbering as Config_xhxj but under its own
        /// bundle name, so no value is shared between the two classes.
        /// </summary>
        public const string BundleName = "CONFIG_XMM";

        public const string CONFIG_XMM_01 = "CONFIG_XMM_01";
        public const string CONFIG_XMM_02 = "CONFIG_XMM_02";
        public const string CONFIG_XMM_03 = "CONFIG_XMM_03";
        public const string CONFIG_XMM_04 = "CONFIG_XMM_04";
        public const string CONFIG_XMM_05 = "CONFIG_XMM_05";
        public const string CONFIG_XMM_06 = "CONFIG_XMM_06";
        public const string CONFIG_XMM_07 = "CONFIG_XMM_07";
        public const string CONFIG_XMM_08 = "CONFIG_XMM_08";
    }
/// <summary>
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_01
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_02
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_03
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_04
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_05
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_RF_01
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_RF_02
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_RF_03
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_RF_04
/// BundleName:CONFIG_XSTC; AssetName:CONFIG_XSTC_RF_05
/// </summary>
    public class Config_xstc
    {
        /// <summary>
        /// Last class: ten entries, plain 01 to 05 and RF_01 to RF_05; "CONFIG_XSTC" shares only
        /// "CONFIG_X" with the other X-prefixed bundles, so the bundle is known by the ninth
        /// character.
        /// </summary>
        public const string BundleName = "CONFIG_XSTC";

        public const string CONFIG_XSTC_01 = "CONFIG_XSTC_01";
        public const string CONFIG_XSTC_02 = "CONFIG_XSTC_02";
        public const string CONFIG_XSTC_03 = "CONFIG_XSTC_03";
        public const string CONFIG_XSTC_04 = "CONFIG_XSTC_04";
        public const string CONFIG_XSTC_05 = "CONFIG_XSTC_05";
        /// <summary>
        /// As in the other RF_ groups, these five entries reuse the numbers 01 to 05 after the
        /// extra "RF_" segment, so the plain and RF_ values with the same number differ only by
        /// that segment.
        /// </summary>
        public const string CONFIG_XSTC_RF_01 = "CONFIG_XSTC_RF_01";
        public const string CONFIG_XSTC_RF_02 = "CONFIG_XSTC_RF_02";
        public const string CONFIG_XSTC_RF_03 = "CONFIG_XSTC_RF_03";
        public const string CONFIG_XSTC_RF_04 = "CONFIG_XSTC_RF_04";
        public const string CONFIG_XSTC_RF_05 = "CONFIG_XSTC_RF_05";
    }
}
