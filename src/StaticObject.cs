/*
 * Holds the shared data for converting option-file text: compiled regular expressions that find
 * pmpCore and pmpMultiaxis calls, PutValueTo, ParseBlock and Get...Of arguments and inline
 * markers, plus tables of revisions, standard parameters, parameter groups and blocks. The regexes
 * and the message table s_strings are static, so all callers share them, while revision_data,
 * param_list_std and block_list_std are filled per instance by the constructor. The helper methods
 * convert text to doubles with invariant culture, raise JScript errors, format messages looked up
 * by id in s_strings, and show a message box.
 */
using Microsoft.JScript;
using System.CodeDom.Compiler;
using System;
using System.Windows.Forms;
using System.Globalization;

namespace OptfileConverter3018 {
    using System;
    using System.Collections;
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;
    using System.Text.RegularExpressions;

    [Serializable()]
    public partial class StaticObject : Microsoft.JScript.INeedEngine {
        /// <summary>
        /// Marked NonSerialized, so an instance rebuilt from a serialized copy has this field back
        /// at null.
        /// </summary>
        [NonSerialized()]
        private VsaEngine engine = null;
        /// <summary>
        /// Message table read by every get_string overload, keyed by id, with values used as format
        /// strings. Because it is a SortedList, all keys must be comparable with one another.
        /// </summary>
        public static SortedList s_strings = new SortedList();
        /// <summary>
        /// Fields declared as object also hold Regex instances, so callers must cast them to Regex
        /// before use. The first argument is any single character, then three quoted arguments:
        /// "pmpCore:InitProgram(1,'a','b','c')" gives "a", "b" and "c".
        /// </summary>
        public static object InitProgramCallPattern = new Regex("pmpCore\\:InitProgram\\(.,\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The greedy (.+) runs to the last "(" on the line: "Foo(x)" gives "Foo", and "Foo(a(b)"
        /// gives "Foo(a".
        /// </summary>
        public static Regex FunctionNamePattern = new Regex("(.+)\\(", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// There is no IgnoreCase and no anchor, so it finds the first uppercase letter from A to W
        /// anywhere: "xYz" matches "Y", while "xyz" does not match.
        /// </summary>
        public static Regex LetterAToWPattern = new Regex("([A-W])", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 is the first quoted argument, which may hold no comma, and group 2 is the
        /// second; a comma must follow. "PutBSTRTo('name','text',1)" gives "name" and "text".
        /// </summary>
        public static Regex PutBstrToPattern = new Regex("PutBSTRTo\\(\\\'([^,]+)\\'\\,\\\'(.*)\\\',", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The second argument must start with i or r (either case, by IgnoreCase), and that letter
        /// is dropped: "PutValueTo('X','r1.5',0)" gives "X" and "1.5".
        /// </summary>
        public static Regex PutValueToIntPattern = new Regex("PutValueTo\\(\\\'([^,]+)\\'\\,\\\'[ir](.*)\\\',", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Also accepts a backtick as the lead character. The greedy (.*) keeps a trailing
        /// backtick: "PutValueTo('X','`abc`',0)" gives group 2 "abc`".
        /// </summary>
        public static Regex PutValueToBacktickPattern = new Regex("PutValueTo\\(\\\'([^,]+)\\'\\,\\\'[ir`](.*)\\`?\\\',", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 is the text between backticks, followed by four single digits limited as shown,
        /// then W with a number and S with the rest: "`abc`1302W10Sxyz" gives "abc", "1", "3", "0",
        /// "2", "10" and "xyz".
        /// </summary>
        public static object EncodedValuePattern = new Regex("\\`(.*)\\`(1|0)(\\d)(0|1|2)(\\d)W(\\d+)S(.+)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Anchored split of a leading run of signs, digits and dots from a remainder that starts
        /// with another character: "-12.5mm" gives "-12.5" and "mm", and "3" gives "3" with group 2
        /// unmatched. The run is not checked to be a valid number.
        /// </summary>
        public static object NumericPrefixPattern = new Regex("^([\\-\\+\\d\\.]+)([^\\-\\+\\d\\.].*)?$", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The leading run may also hold letters, underscores, '/', '+' and '-': "G01/2 X" gives
        /// "G01/2" and " X".
        /// </summary>
        public static object WordPrefixPattern = new Regex("^([\\w\\d\\/\\+\\-]+)([^\\w\\d\\/\\+\\-].*)?$", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The leading run is only word characters: "abc_1-x" gives "abc_1" and "-x".
        /// </summary>
        public static object AlphaNumericPrefixPattern = new Regex("^([\\w\\d]+)([^\\w\\d].*)?$", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 spans from the first to the last backtick that still lets the match succeed, and
        /// group 2 is an uppercase letter plus one optional character: "`a`b`Cy" gives "a`b" and
        /// "Cy".
        /// </summary>
        public static object BacktickTokenPattern = new Regex("\\`(.*)\\`([A-Z].?)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 keeps the ParseBlock( or ParseBlockRaw( prefix with its spacing, and group 2 is
        /// a double-quoted literal. The literal may contain neither '"' nor '%', so an argument
        /// holding a %...% placeholder is not matched.
        /// </summary>
        public static object ParseBlockStringArgPattern = new Regex("(ParseBlock(?:Raw)?\\(\\s*)\\\"([^\\\"\\%]+)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Applies the same literal rule to the first argument of any Put...To( call: PutValueTo(
        /// "abc" gives "PutValueTo(" and "abc".
        /// </summary>
        public static object PutToStringArgPattern = new Regex("(Put\\w+To\\(\\s*)\\\"([^\\\"\\%]+)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The name is %pr( followed by one uppercase letter, an optional non-quote character and
        /// )%, and group 1 keeps the whole %pr(...)% text. Only a second argument of a bare "i" or
        /// "r" followed by + is matched. IgnoreCase lets [A-Z] accept lowercase too.
        /// </summary>
        public static object PutValueToPrParamPlusPattern = new Regex("PutValueTo\\(\\s*\\\"(%pr\\([A-Z][^\\\"]?\\)%)\\\"\\s*,\\s*\\\"[ir]\\\"\\s*\\+", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The second argument is i or r plus an optional signed decimal in group 2: "r-1.5" gives
        /// "-1.5", and a bare "r" gives an empty group. No space is allowed after "PutValueTo(".
        /// </summary>
        public static object PutValueToPrNumberPattern = new Regex("PutValueTo\\(\\\"(%pr\\([A-Z][^\\\"]?\\)%)\\\"\\s*,\\s*\\\"[ir](-?\\d*\\.?\\d*)\\\"\\s*,", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches a second argument of "r-" or "i-" joined by + to a following expression.
        /// </summary>
        public static object PutValueToPrMinusPattern = new Regex("PutValueTo\\(\\\"(%pr\\([A-Z][^\\\"]?\\)%)\\\"\\s*,\\s*\\\"[ir]\\-\\\"\\s*\\+", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches a second argument wrapped in backticks; group 2 is the text inside them.
        /// </summary>
        public static object PutValueToPrBacktickPattern = new Regex("PutValueTo\\(\\\"(%pr\\([A-Z][^\\\"]?\\)%)\\\"\\s*,\\s*\\\"`(.*)`\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The next four patterns repeat the %pr(...)% shapes above for a bare name of one or two
        /// characters, such as "X" or "VI".
        /// </summary>
        public static object PutValueToLetterPlusPattern = new Regex("PutValueTo\\(\\\"([A-Z][^\\\"]?)\\\"\\s*,\\s*\\\"[ir]\\\"\\s*\\+", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object PutValueToLetterNumberPattern = new Regex("PutValueTo\\(\\\"([A-Z][^\\\"]?)\\\"\\s*,\\s*\\\"[ir](-?\\d*\\.?\\d*)\\\"\\s*,", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object PutValueToLetterMinusPattern = new Regex("PutValueTo\\(\\\"([A-Z][^\\\"]?)\\\"\\s*,\\s*\\\"[ir]-\\\"\\s*\\+", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object PutValueToLetterBacktickPattern = new Regex("PutValueTo\\(\\\"([A-Z][^\\\"]?)\\\"\\s*,\\s*\\\"`(.*)`\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Applies the same literal rule to the first argument of Get...Of( calls.
        /// </summary>
        public static object GetOfArgPattern = new Regex("(Get\\w+Of\\(\\s*)\\\"([^\\\"\\%]+)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Is case-sensitive, and the greedy first group makes the last "i" the split point:
        /// "mxiyi" gives "xiy" and "".
        /// </summary>
        public static object MIInfixPattern = new Regex("m(.*)i(.*)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The third argument must be 0, 1 or 2: "pmpCore:PutBSTRTo('a','b',1)" gives "a", "b" and
        /// "1".
        /// </summary>
        public static Regex PmpCorePutBstrToPattern = new Regex("pmpCore:PutBSTRTo\\(\\'(.+)\\'\\,\\'(.+)\\'\\,([012])", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The second argument is unquoted and may hold no comma.
        /// </summary>
        public static Regex PmpCorePutIntToPattern = new Regex("pmpCore:PutIntTo\\(\\'(.+)\\'\\,([^,]+),([012])", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The i or r that leads the quoted value is dropped from group 2.
        /// </summary>
        public static Regex PmpCorePutValueToPattern = new Regex("pmpCore:PutValueTo\\(\\'(.+)\\'\\,\\'[ir](.+)\\'\\,([012])", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex PmpCorePutValueToBacktickPattern = new Regex("pmpCore:PutValueTo\\(\\'(.+)\\'\\,\\'`(.+)`\\'\\,([012])", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 is the name after "pmpCore:" up to the last "(" on the line.
        /// </summary>
        public static Regex PmpCoreCallPattern = new Regex("pmpCore\\:(.+)\\(", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Has no IgnoreCase, unlike the Put patterns, so the call name must match case exactly.
        /// </summary>
        public static object AddValueToGroupPattern = new Regex("pmpCore\\:AddValueToGroup\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The first two arguments may hold no comma, and the last runs to the first ")".
        /// </summary>
        public static object DefArcAngleAttributesPattern = new Regex("pmpCore\\:DefArcAngleAttributes\\(([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object DefCircularAttributesPattern = new Regex("pmpCore\\:DefCircularAttributes\\(([^,]+)\\,([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The six quoted arguments come in the order ON, OFF, FLOOD, MIST, TAP, VAC, which is the
        /// same order as the states of the "CO" group the constructor builds.
        /// </summary>
        public static object DefCoolantCodesPattern = new Regex("pmpCore\\:DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The order ON, OFF, LEFT, RIGHT matches the states of the "CU" group.
        /// </summary>
        public static object DefCutterCompCodesPattern = new Regex("pmpCore\\:DefCutterComp_ON_OFF_LEFT_RIGHT_Codes\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The greedy last group runs to the last ")" on the line.
        /// </summary>
        public static object DefFrameNumberAttributesPattern = new Regex("pmpCore\\:DefFrameNumberAttributes\\(([^,]+)\\,([^,]+)\\,([^,]+)\\,(.+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The order RAP, LIN, CW, CCW, SPL matches the states of the "MM" group.
        /// </summary>
        public static object DefMotionCodesPattern = new Regex("pmpCore\\:DefMotion_RAP_LIN_CW_CCW_SPL_Codes\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex DefMultiaxisConfigPattern = new Regex("pmpCore\\:DefMultiaxisConfig\\(([^,]+)\\,([^,]+)\\,(.+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Only checks that the first argument is all digits followed by a comma:
        /// "pmpCore:DefMultiaxisConfig(5,..." gives "5".
        /// </summary>
        public static Regex DefMultiaxisConfigDigitsPattern = new Regex("pmpCore\\:DefMultiaxisConfig\\((\\d+),", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex DefMxsTolerancesPattern = new Regex("pmpCore\\:DefMxsTolerances\\(([^,]+)\\,([^,]+)\\,(.+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object DefNewGroupPattern = new Regex("pmpCore\\:DefNewGroup\\(\\'(.*)\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The order XY, XZ, YZ matches the states of the "PL" group.
        /// </summary>
        public static object DefPlaneCodesPattern = new Regex("pmpCore\\:DefPlane_XY_XZ_YZ_Codes\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Three unquoted arguments are followed by a quoted fourth argument.
        /// </summary>
        public static Regex DefRatesAttributesPattern = new Regex("pmpCore\\:DefRatesAttributes\\(([^,]+)\\,([^,]+)\\,([^,]+),\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The order CW, CCW matches the states of the "SE" group.
        /// </summary>
        public static object DefSpinDirectionCodesPattern = new Regex("pmpCore\\:DefSpinDirection_CW_CCW_Codes\\(\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex DefXYZAxesLimitsPattern = new Regex("pmpCore\\:DefXYZAxesLimits\\(([^,]+)\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The two-argument DefineBlockPattern also matches "pmpCore:DefineBlock('a','b','c()')",
        /// splitting it into "a','b" and "c()". A caller that must tell the two forms apart has to
        /// try this pattern first; it gives "a", "b" and "c".
        /// </summary>
        public static object DefineBlockWithCallPattern = new Regex("pmpCore\\:DefineBlock\\(\\'(.*)\\\',\\\'(.*)\\\',\\\'(.*)\\(\\)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object DefineBlockPattern = new Regex("pmpCore\\:DefineBlock\\(\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object DefineDefaultFormatPattern = new Regex("pmpCore\\:DefineDefaultFormat\\(\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// A two-argument line also matches here, with "a','b" as the single group.
        /// </summary>
        public static object DefineDefaultFormatNamePattern = new Regex("pmpCore\\:DefineDefaultFormat\\(\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Only detects the start of a DefineDefaultFormat call, whatever its arguments.
        /// </summary>
        public static Regex DefineDefaultFormatStartPattern = new Regex("pmpCore\\:DefineDefaultFormat\\(", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object DefineFormatPattern = new Regex("pmpCore\\:DefineFormat\\(\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex DefineStructPattern = new Regex("pmpCore\\:DefineStruct\\(\\'(.*)\\\',\\\'(.*)\\\'\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Accepts only 3, 4 or 5 as the axis count.
        /// </summary>
        public static Regex SetAxesNumberPattern = new Regex("pmpMultiaxis\\:SetAxesNumber\\(([345])\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetFeedrateModePattern = new Regex("pmpMultiaxis\\:SetFeedrateMode\\(([^,]+)\\,(.+)\\)", RegexOptions.None | RegexOptions.Compiled);
        public static Regex SetInitialToolvectorPattern = new Regex("pmpMultiaxis\\:SetInitialToolvector\\(([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetModelOriginPattern = new Regex("pmpMultiaxis\\:SetModelOrigin\\(([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Nine arguments, of which the fourth must be 'TABLE' or 'SPINDLE' in upper case. The
        /// escaped ':' and ',' match the same text as in SetSecondaryTiltedAxisColonPattern.
        /// </summary>
        public static Regex SetSecondaryTiltedAxisPattern = new Regex("pmpMultiaxis\\:SetSecondaryTiltedAxis\\(([^,]+)\\,([^,]+)\\,([^,]+)\\,\\\'(TABLE|SPINDLE)\\\'\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Because "(" must follow directly, this does not match "ParseBlockRaw(".
        /// </summary>
        public static object ParseBlockCallPattern = new Regex("ParseBlock\\(", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object ParseBlockRawCallPattern = new Regex("ParseBlockRaw\\(", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object GetRealOfCallPattern = new Regex("GetRealOf\\(", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object GetBstrOfCallPattern = new Regex("GetBSTROf\\(", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object GetIntOfCallPattern = new Regex("GetIntOf\\(", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Group 1 is the spacing after "(" and group 2 is a literal without '"' or '%'.
        /// </summary>
        public static object ParseBlockQuotedPattern = new Regex("ParseBlock\\((\\s*)\\\"([^\\\"\\%]+)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The literal must be a whole %br(...)% marker with no quote or percent sign inside the
        /// parentheses.
        /// </summary>
        public static object ParseBlockBrPattern = new Regex("ParseBlock\\((\\s*)\\\"(%br\\([^\\\"\\%]+\\)%)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object ParseBlockRawQuotedPattern = new Regex("ParseBlockRaw\\((\\s*)\\\"([^\\\"\\%]+)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static object ParseBlockRawBrPattern = new Regex("ParseBlockRaw\\((\\s*)\\\"(%br\\([^\\\"\\%]+\\)%)\\\"", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetAzimuthAxisPattern = new Regex("pmpMultiaxis:SetAzimuthAxis\\(([^,]+),([^,]+),([^,]+),\\\'(TABLE|SPINDLE)\\\',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetPrimaryTiltedAxisPattern = new Regex("pmpMultiaxis:SetPrimaryTiltedAxis\\(([^,]+),([^,]+),([^,]+),\\\'(TABLE|SPINDLE)\\\',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetElevationAxisPattern = new Regex("pmpMultiaxis:SetElevationAxis\\(([^,]+),([^,]+),([^,]+),\\\'(TABLE|SPINDLE)\\\',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public static Regex SetSecondaryTiltedAxisColonPattern = new Regex("pmpMultiaxis:SetSecondaryTiltedAxis\\(([^,]+),([^,]+),([^,]+),\\\'(TABLE|SPINDLE)\\\',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches "&gt;&lt;" when the character before it is not ']': "a&gt;&lt;b" gives group 1
        /// "a", while "]&gt;&lt;" is not matched.
        /// </summary>
        public static object TagEndPattern = new Regex("([^\\]])\\><", RegexOptions.None | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// With IgnoreCase, "AUX:" also matches. Group 2 is the first character after the name that
        /// is not a letter, digit or underscore.
        /// </summary>
        public static object AuxTagPattern = new Regex("aux:([A-Za-z0-9_]+)(.)", RegexOptions.None | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        public object AlphaNumeric = null;
        public string EmptyOptfileXML = null;
        /// <summary>
        /// The constructor sets this to an ArrayList of boxed ints in ascending order.
        /// </summary>
        public object revision_data = null;
        /// <summary>
        /// The constructor sets this to a SortedList from codes to ParamObject or ParamGroupObject
        /// entries.
        /// </summary>
        public object param_list_std;
        public object block_list_std;
        /// <summary>
        /// Fills the versions that load() reads and the standard parameters and commands that the
        /// readers copy, rename and look up.
        /// </summary>
        public StaticObject() {
            InitializeFields();
            // The ArrayList copies the int[] as boxed ints. The 37 revisions rise from 1700 to
            // 3018.
            revision_data = new ArrayList(new int[] { 1700, 1710, 1720, 1730, 1800, 1810, 1900, 2000, 2100, 2110, 2200, 2300, 2310, 2400, 2500, 2510, 2511, 2512,
                3000, 3001, 3002, 3003, 3004, 3005, 3006, 3007, 3008, 3009, 3010, 3011, 3012, 3013, 3014, 3015, 3016, 3017, 3018 });
            // Plain parameters and groups share one list. Add throws on a duplicate key, so a new
            // code must differ from every code in both arrays.
            SortedList std_params = new SortedList();
            // Each row is {code, name, type letter}. "r" and "i" are also the letters the
            // PutValueTo patterns strip from values.
            foreach (string[] p in new string[][] {
                new string[] { "F", "Feedrate", "r" }, new string[] { "N", "Block Number", "i" }, new string[] { "OT", "Tool Length Offset", "r" },
                new string[] { "PM", "Plunge Move", "r" }, new string[] { "S", "Spindle Speed", "r" }, new string[] { "T", "Tool Number", "i" },
                new string[] { "VI", "Arc Centre I", "r" }, new string[] { "VJ", "Arc Centre J", "r" }, new string[] { "VK", "Arc Centre K", "r" },
                new string[] { "X", "X Coordinate", "r" }, new string[] { "Y", "Y Coordinate", "r" }, new string[] { "Z", "Z Coordinate", "r" } }) {
                // The display name is passed as both the first and the last argument.
                std_params.Add(p[0], new ParamObject(p[1], "TLPARAM", p[2], false, 0, p[1]));
            }
            // Each row is {code, name, state names...}.
            foreach (string[] g in new string[][] {
                new string[] { "CO", "Coolant", "ON", "OFF", "FLOOD", "MIST", "TAP", "VAC" }, new string[] { "CU", "Cutter Compensation", "ON", "OFF", "LEFT", "RIGHT" },
                new string[] { "MK", "Move Kind", "CUTTING", "RAPID" }, new string[] { "MM", "Motion Mode", "RAP", "LIN", "CW", "CCW", "SPL" },
                new string[] { "MW", "Multi-Axis Workplane", "OFF", "ON" }, new string[] { "MZ", "Tool Length Mode", "PIVOT", "GAUGE_FACE", "TOOL_TIP" },
                new string[] { "PL", "Plane", "XY", "XZ", "YZ" }, new string[] { "SE", "Spindle Direction", "CW", "CCW" },
                new string[] { "TA", "Toolpath Type", "3AXIS", "5AXIS" }, new string[] { "TC", "Tool Change", "OFF", "ON" },
                new string[] { "WM", "Workplane Mode", "EULER", "MACHINE" }, new string[] { "XP", "Tool Length Point", "OFF", "ON" } }) {
                ParamGroupObject group = new ParamGroupObject(g[1], "GROUP", false, 0, g[1]);
                // Starting at index 2 skips the code and name. Each state gets an empty value at
                // the same index, so state_names and state_values stay the same length.
                for (int i = 2; i < g.Length; i++) {
                    ((IList)group.state_names).Add(g[i]);
                    ((IList)group.state_values).Add("");
                }
                // The "CO" row has 8 entries, which gives 6; "MK" gives 2.
                group.states_std_number = g.Length - 2;
                std_params.Add(g[0], group);
            }
            // The list is assigned only after every Add has succeeded.
            param_list_std = std_params;
            SortedList std_blocks = new SortedList();
            // Each row is {code, name}, and every block gets the same arguments 0, 1 and "".
            foreach (string[] b in new string[][] {
                new string[] { "LN", "Linear Move" }, new string[] { "PE", "Program End" }, new string[] { "PS", "Program Start" }, new string[] { "TL", "Tool Change" } }) {
                std_blocks.Add(b[0], new CommandObject(b[1], 0, 1, ""));
            }
            block_list_std = std_blocks;
        }
        public static double string_to_double(object a_value) {
            double result = default(double);
            if (string.IsNullOrEmpty(Microsoft.JScript.Convert.ToString(a_value, true)))
            {
                result = 0;
            }
            else
            {
                result = System.Convert.ToDouble(a_value, CultureInfo.InvariantCulture);
            }
            return result;
        }
        /// <summary>
        /// Wraps the message in a JScript Error object with number 1 and throws the exception that
        /// JScriptThrow builds from it, so the method never returns normally.
        /// </summary>
        public static void throw_error(object a_message) {
            Microsoft.JScript.ErrorObject error = Microsoft.JScript.GlobalObject.Error.CreateInstance();
            error.description = a_message;
            error.number = 1;
            throw Microsoft.JScript.Throw.JScriptThrow(error);
        }
        /// <summary>
        /// On a miss, the id itself is converted through a late-bound JScript toString, so an
        /// unknown id 42 returns "42". On a hit, the stored entry is returned without formatting.
        /// Each miss creates two new VsaEngine instances.
        /// </summary>
        public static object get_string(object a_i_id) {
            object result = default(object);
            Microsoft.JScript.LateBinding toStringCall = new Microsoft.JScript.LateBinding("toString");
            if (!(s_strings.ContainsKey(a_i_id)))
            {
                toStringCall.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                result = toStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            }
            else
            {
                result = s_strings[a_i_id];
            }
            return result;
        }
        /// <summary>
        /// A hit uses the entry's text as the format for String.Format with one argument: "Missing
        /// {0}" with "X" gives "Missing X". A format that refers to {1} throws FormatException. On
        /// a miss, a_param1 is ignored.
        /// </summary>
        public static object get_string(object a_i_id, object a_param1) {
            object result = default(object);
            Microsoft.JScript.LateBinding toStringCall = new Microsoft.JScript.LateBinding("toString");
            Microsoft.JScript.LateBinding formatToStringCall = new Microsoft.JScript.LateBinding("ToString");
            if (!(s_strings.ContainsKey(a_i_id)))
            {
                toStringCall.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                result = toStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            }
            else
            {
                object[] formatArgs = new Object[] {a_param1};
                object entry = s_strings[a_i_id];
                object entryObject;
                string format;
                // The entry is assigned and null-tested in one step; a non-null entry supplies its
                // text through .NET ToString.
                if ((entryObject = entry) != null)
                {
                    format = entryObject.ToString();
                }
                else
                {
                    formatToStringCall.obj = Microsoft.JScript.Convert.ToObject(entry, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                    format = Microsoft.JScript.Convert.ToString(formatToStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
                }
                result = String.Format(format, formatArgs);
            }
            return result;
        }
        public static object get_string(object a_i_id, object a_param1, object a_param2) {
            object result = default(object);
            Microsoft.JScript.LateBinding toStringCall = new Microsoft.JScript.LateBinding("toString");
            Microsoft.JScript.LateBinding formatToStringCall = new Microsoft.JScript.LateBinding("ToString");
            if (!(s_strings.ContainsKey(a_i_id)))
            {
                toStringCall.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                result = toStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            }
            else
            {
                object[] formatArgs = new Object[] {a_param1, a_param2};
                object entry = s_strings[a_i_id];
                object entryObject;
                string format;
                if ((entryObject = entry) != null)
                {
                    format = entryObject.ToString();
                }
                else
                {
                    formatToStringCall.obj = Microsoft.JScript.Convert.ToObject(entry, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                    format = Microsoft.JScript.Convert.ToString(formatToStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
                }
                result = String.Format(format, formatArgs);
            }
            return result;
        }
        /// <summary>
        /// The three-argument form of the same lookup. Both indexes 0 to 2 are valid in the format,
        /// while {3} throws.
        /// </summary>
        public static object get_string(object a_i_id, object a_param1, object a_param2, object a_param3) {
            object result = default(object);
            Microsoft.JScript.LateBinding toStringCall = new Microsoft.JScript.LateBinding("toString");
            Microsoft.JScript.LateBinding formatToStringCall = new Microsoft.JScript.LateBinding("ToString");
            if (!(s_strings.ContainsKey(a_i_id)))
            {
                toStringCall.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                result = toStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            }
            else
            {
                object[] formatArgs = new Object[] {a_param1, a_param2, a_param3};
                object entry = s_strings[a_i_id];
                object entryObject;
                string format;
                if ((entryObject = entry) != null)
                {
                    format = entryObject.ToString();
                }
                else
                {
                    formatToStringCall.obj = Microsoft.JScript.Convert.ToObject(entry, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                    format = Microsoft.JScript.Convert.ToString(formatToStringCall.Call(new Object[] {}, false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
                }
                result = String.Format(format, formatArgs);
            }
            return result;
        }
        /// <summary>
        /// Shows the message, converted by JScript ToString, in a modal box and returns once it is
        /// closed. No condition is checked and nothing is thrown.
        /// </summary>
        public static void assert_int(object a_msg) {
            System.Windows.Forms.MessageBox.Show(Microsoft.JScript.Convert.ToString(a_msg, true));
        }
    }
}
