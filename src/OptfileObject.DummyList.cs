/*
 * Makes version-dependent edits to the parameters and script held on this object, using JScript
 * runtime late binding against the fields file_version, param_list, param_replacements,
 * script_text, output_units and output_angle. init_2_to_0 rewrites init modes across param_list.
 * pmpCore_InitProgram_1_7_0 pulls two captured values out of a text using a shared pattern.
 * replace_conflicted_params_in_script renames %pr(...)% references in the script. add_dummy_list
 * and delete_dummy_list run fixed, ordered sequences of helper calls, each gated by comparing
 * file_version with a threshold, and stop at the first helper that returns false.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
    {
        // init_2_to_0
        public virtual void init_2_to_0()
        {
            // Walks every value in param_list and changes an init_mode of 2 to 0. The engine is
            // fetched first because each late-bound lookup and conversion below needs it.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            // JScript loose equality, built once and reused for every item, so an init_mode
            // holding the string "2" also matches, as == would in JScript.
            Microsoft.JScript.Equality equal = new Microsoft.JScript.Equality((int)JSToken.Equal);
            object param = null;
            // Values is looked up by name at run time, so param_list only has to expose such a
            // member. The for-in enumerator below then runs over that collection's items.
            Microsoft.JScript.LateBinding values = new Microsoft.JScript.LateBinding("Values", Microsoft.JScript.Convert.ToObject(this.param_list, engine));
            IEnumerator enumerator = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(values.GetNonMissingValue(), engine));
            while (enumerator.MoveNext())
            {
                param = enumerator.Current;
                // One binding object serves both the read in the test and the write in the branch,
                // so both refer to the same member of the current item.
                Microsoft.JScript.LateBinding init_mode = new Microsoft.JScript.LateBinding("init_mode", Microsoft.JScript.Convert.ToObject(param, engine));
                if (equal.EvaluateEquality(init_mode.GetNonMissingValue(), 2))
                {
                    // Only the value 2 is changed; every other init_mode, including 0 and 1, is
                    // left as it was.
                    init_mode.SetValue(0);
                }
            }
        }

        // pmpCore_InitProgram_1_7_0
        public virtual bool pmpCore_InitProgram_1_7_0(object /* String */ a_text)
        {
            // Returns false when a_text does not match the shared InitProgramCallPattern, and
            // output_units and output_angle are left untouched. On a match it stores capture
            // groups 2 and 3 and returns true.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            // Match is called late-bound on the pattern object with a_text as its only argument,
            // giving a match object whose Success and Groups members are read below.
            object match = new Microsoft.JScript.LateBinding("Match", Microsoft.JScript.Convert.ToObject(StaticObject.InitProgramCallPattern, engine)).Call(new object[]{a_text}, false, false, engine);
            // Success is converted with JScript boolean rules, so any falsy result takes the early
            // return.
            if (!Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Success", Microsoft.JScript.Convert.ToObject(match, engine)).GetNonMissingValue(), true))
            {
                return false;
            }
            // Group 2 becomes output_units and group 3 becomes output_angle. Group numbers follow
            // the order of opening parentheses in the pattern, so regrouping the pattern changes
            // what lands in these fields.
            output_units = new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject(new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(match, engine)).Call(new object[]{2}, false, false, engine), engine)).GetNonMissingValue();
            output_angle = new Microsoft.JScript.LateBinding("Value", Microsoft.JScript.Convert.ToObject(new Microsoft.JScript.LateBinding("Groups", Microsoft.JScript.Convert.ToObject(match, engine)).Call(new object[]{3}, false, false, engine), engine)).GetNonMissingValue();

            return true;
        }

        // replace_conflicted_params_in_script
        public virtual bool replace_conflicted_params_in_script()
        {
            // Rewrites each %pr(KEY)% reference in script_text to %pr(VALUE)%, where KEY runs over
            // the keys of param_replacements and VALUE is the entry stored under that key. For
            // example, an entry mapping AB to CD turns %pr(AB)% into %pr(CD)%. The method returns
            // true whenever it finishes.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            System.Text.RegularExpressions.Regex pattern = null;

            object param = null;
            // Keys is read late-bound, so param_replacements only needs a Keys member that the
            // for-in enumerator can walk.
            Microsoft.JScript.LateBinding keys = new Microsoft.JScript.LateBinding("Keys", Microsoft.JScript.Convert.ToObject(param_replacements, engine));
            IEnumerator enumerator = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(keys.GetNonMissingValue(), engine));
            while (enumerator.MoveNext())
            {
                param = enumerator.Current;
                // Regex.Escape makes the key match literally, so a key containing a character such
                // as + is not read as regex syntax. The escaped \( and \) match the literal
                // parentheses around the key.
                pattern = new System.Text.RegularExpressions.Regex(@"%pr\(" + System.Text.RegularExpressions.Regex.Escape(Microsoft.JScript.Convert.ToString(param, true)) + @"\)%", System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                // Passes run one after another on script_text, each over the text produced by the
                // previous one. CallValue indexes param_replacements with the current key to get
                // the new name.
                this.script_text = pattern.Replace(Microsoft.JScript.Convert.ToString(this.script_text, true), @"%pr(" + Microsoft.JScript.Convert.ToString(Microsoft.JScript.LateBinding.CallValue(this, param_replacements, new object[]{param}, false, false, engine), true) + ")%");
            }
            return true;
        }

        // add_dummy_list
        public virtual bool add_dummy_list()
        {
            // Calls add_dummy_param for each code whose version test passes. Because &&
            // short-circuits, a code is only added when its test holds. The first false from
            // add_dummy_param ends the method with false, and codes already added stay in place.
            Microsoft.JScript.Relational le = new Microsoft.JScript.Relational((int)JSToken.LessThanEqual);
            // EvaluateRelational returns a negative, zero or positive number when file_version is
            // below, equal to or above the threshold. So <= 0 means at most the threshold, and < 0
            // means strictly below it.
            Microsoft.JScript.Relational lt = new Microsoft.JScript.Relational((int)JSToken.LessThan);

            // For file_version 3009, the 3004 and 3005 tests fail, so DV through DK are skipped.
            // The 3012, 3009 and 3017 groups all pass, so AZ through ZH are added.
            if (le.EvaluateRelational(file_version, 3004) <= 0
                && add_dummy_param("DV", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("ZE", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("S+", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("S-", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("S/", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("DX", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("DJ", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && add_dummy_param("DK", "r") == false) return false;
            // The 3012 group is tested before the 3009 group, so add_dummy_param sees AZ to WE
            // before AL to ES.
            if (le.EvaluateRelational(file_version, 3012) <= 0
                && add_dummy_param("AZ", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3012) <= 0
                && add_dummy_param("EL", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3012) <= 0
                && add_dummy_param("SA", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3012) <= 0
                && add_dummy_param("WA", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3012) <= 0
                && add_dummy_param("WE", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("AL", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("UI", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("UO", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("UA", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MC", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("DS", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("EX", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("AM", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MR", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("S1", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("CE", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("CQ", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("LV", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("AD", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MS", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MX", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MG", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("ML", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("SB", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("MT", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && add_dummy_param("ES", "s") == false) return false;

            // These six use a strict comparison, so 3017 itself is excluded, unlike the inclusive
            // thresholds above. For file_version 3016 they are added; for 3017 they are not.
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("XL", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("YL", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("ZL", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("XH", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("YH", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && add_dummy_param("ZH", "r") == false) return false;

            return true;
        }

        // delete_dummy_list
        public virtual bool delete_dummy_list()
        {
            // Runs a fixed sequence of removals, renames and state rewrites, gated by version like
            // add_dummy_list. It returns false at the first helper that fails, and steps already
            // done are kept.
            Microsoft.JScript.Relational le = new Microsoft.JScript.Relational((int)JSToken.LessThanEqual);
            Microsoft.JScript.Relational lt = new Microsoft.JScript.Relational((int)JSToken.LessThan);
            Microsoft.JScript.Relational ge = new Microsoft.JScript.Relational((int)JSToken.GreaterThanEqual);

            if (le.EvaluateRelational(file_version, 3005) <= 0
                && remove_param("ZE") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && remove_param("S+") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && remove_param("S-") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && remove_param("S/") == false) return false;
            // DX, DJ and DK are renamed to VI, VJ and VK through replace_param rather than
            // removed.
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && replace_param("DX", "VI") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && replace_param("DJ", "VJ") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && replace_param("DK", "VK") == false) return false;
            if (le.EvaluateRelational(file_version, 3005) <= 0
                && replace_state("MK", "NONE", "CUTTING") == false) return false;
            if (le.EvaluateRelational(file_version, 3008) <= 0
                && replace_state("WM", "euler", "EULER") == false) return false;
            if (le.EvaluateRelational(file_version, 3008) <= 0
                && replace_state("WM", "machine", "MACHINE") == false) return false;
            if (le.EvaluateRelational(file_version, 3008) <= 0
                && replace_state("TA", "3axis", "3AXIS") == false) return false;
            if (le.EvaluateRelational(file_version, 3008) <= 0
                && replace_state("TA", "5axis", "5AXIS") == false) return false;
            // Applies only to versions 3007 through 3014 inclusive, by pairing a >= test with a <=
            // test. Inside, || short-circuits: once one replace_state returns false, the rest are
            // skipped and the method returns false. For file_version 3005 this block is skipped,
            // but the next one still runs.
            if (ge.EvaluateRelational(file_version, 3007) >= 0
                && le.EvaluateRelational(file_version, 3014) <= 0
                && (replace_state("MZ", "PIVOT", "OFF") == false 
                    || replace_state("MZ", "GAUGE_FACE", "ON") == false 
                    || replace_state("MZ", "TOOL_TIP", "ON") == false)) return false;
            // This has to follow the MZ block above. It renames MZ to XP and then calls
            // remove_state on XP, so the state rewrites on MZ must happen while the parameter
            // still has its old code.
            if (le.EvaluateRelational(file_version, 3014) <= 0
                && (replace_param("MZ", "XP") == false 
                    || remove_state("XP", "TOOL_TIP") == false 
                    || remove_state("XP", "GAUGE_FACE") == false 
                    || remove_state("XP", "PIVOT") == false)) return false;
            // DV, which add_dummy_list adds under the same 3004 bound, goes through remove_DV
            // instead of the generic helpers.
            if (le.EvaluateRelational(file_version, 3004) <= 0)
                remove_DV();
            // Each remove_param_ex call gets a code, a text label, and the same letter that
            // add_dummy_list passes to add_dummy_param for that code, under the same 3009 bound.
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("AL", "Arc is user lin tolerance used", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("UI", "Input Units", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("UO", "Output Units", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("UA", "Angular Units", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MC", "Machine Control Name", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("DS", "Decimal Separator", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("EX", "Exponent Letter", "s") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("AM", "Arc Interpolation Mode", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MR", "Arc Maximum Radius", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("S1", "Arc Minimum Radius", "r") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("CE", "Arc Output Enable", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("CQ", "Arc Quadrant Split Enable", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("LV", "Arc PM-Post Linearisation Used", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("AD", "Circle is arc CW", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MS", "Multi-Axis Mode", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MX", "Multi-Axis State", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MG", "Multi-Axis Program", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("ML", "Use Multi-Axis Linearisation", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("SB", "Spline Status", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("MT", "Multi-Axis Tolerance Mode", "i") == false) return false;
            if (le.EvaluateRelational(file_version, 3009) <= 0
                && remove_param_ex("ES", "Permanent Line End", "s") == false) return false;

            // Uses the same strict < 3017 bound as the matching additions, so XL to ZH are removed
            // only when file_version is below 3017.
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("XL", "X Min", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("YL", "Y Min", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("ZL", "Z Min", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("XH", "X Max", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("YH", "Y Max", "r") == false) return false;
            if (lt.EvaluateRelational(file_version, 3017) < 0
                && remove_param_ex("ZH", "Z Max", "r") == false) return false;

            // Reached when every step that ran returned true, including the case where no version
            // test passed at all.
            return true;
        }
    }
}
