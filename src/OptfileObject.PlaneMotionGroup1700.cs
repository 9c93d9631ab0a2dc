/*
 * Parses single definition lines of an option file into entries of param_list. Each handler
 * matches the text against a shared pattern from StaticObject through JScript late binding and
 * returns false with no change when the text does not match. The plane and motion handlers add a
 * fixed key, "PL" or "MM", whose value comes from calling copy on the template of the same key in
 * s_global_data.param_list_std; they then fill its state_names with constant labels and its
 * state_values with capture groups. The new-group handler adds such a copy under a captured name
 * only when that key is absent. The value handler reads a group by captured name and hands a
 * captured state name and value to add_group_state_value. correct_user_param_name appends
 * asterisks to a name until param_name_exists no longer finds it.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
    {
        //Methods
        public virtual bool pmpCore_DefPlane_1_7_0(object a_text)
        {
            // Every member access in this handler goes through a fresh LateBinding holding a
            // member name and a target object, so the pattern, the match, param_list and the plane
            // entry are all resolved at run time rather than through static types. The same engine
            // is passed to each conversion and call.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            bool result;

            LateBinding match = new LateBinding("Match");
            match.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefPlaneCodesPattern, engine);
            // Match is called on the pattern object with the whole line as its only argument. The
            // match object is kept in text_match, and Groups is read from it again for each
            // capture used below.
            object text_match = match.Call(new object[] { a_text }, false, false, engine);
            LateBinding success = new LateBinding("Success");
            success.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
            // When the line does not match DefPlaneCodesPattern, the method returns false and leaves param_list
            // untouched. This lets the caller try another definition handler on the same line.
            if (!Microsoft.JScript.Convert.ToBoolean(success.GetNonMissingValue(), true))
            {
                result = false;
            }
            else
            {
                // The PL entry put into param_list is the value returned by copy on the PL
                // template, not the template object itself.
                LateBinding add = new LateBinding("Add");
                add.obj = Microsoft.JScript.Convert.ToObject(this.param_list, engine);
                object template = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { "PL" }, false, false, engine);
                LateBinding copy = new LateBinding("copy");
                copy.obj = Microsoft.JScript.Convert.ToObject(template, engine);
                add.Call(new object[] { "PL", copy.Call(new object[0], false, false, engine) }, false, false, engine);

                // The entry is read back from param_list by key rather than reusing the copy
                // result, so the writes below land on whatever object the list now holds under PL.
                object plane = LateBinding.CallValue(this, this.param_list, new object[] { "PL" }, false, false, engine);

                LateBinding names0 = new LateBinding("state_names");
                names0.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                // Slots 0 to 2 of state_names get the fixed plane labels. The same slots of
                // state_values get capture groups 1 to 3 below, so the label in slot i pairs with
                // group i+1.
                LateBinding.SetIndexedPropertyValueStatic(names0.GetNonMissingValue(), new object[] { 0 }, "XY");
                LateBinding names1 = new LateBinding("state_names");
                names1.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                LateBinding.SetIndexedPropertyValueStatic(names1.GetNonMissingValue(), new object[] { 1 }, "XZ");
                LateBinding names2 = new LateBinding("state_names");
                names2.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                LateBinding.SetIndexedPropertyValueStatic(names2.GetNonMissingValue(), new object[] { 2 }, "YZ");

                LateBinding values0 = new LateBinding("state_values");
                values0.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                object state_values0 = values0.GetNonMissingValue();
                LateBinding groups0 = new LateBinding("Groups");
                groups0.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value0 = new LateBinding("Value");
                // Value is read from the group object returned by Groups(1), which gives the
                // captured text for the first plane code.
                value0.obj = Microsoft.JScript.Convert.ToObject(groups0.Call(new object[] { 1 }, false, false, engine), engine);
                // Worked pairing: if a matching line captures a in group 1, b in group 2 and c in
                // group 3, the entry ends with XY paired with a, XZ with b and YZ with c.
                LateBinding.SetIndexedPropertyValueStatic(state_values0, new object[] { 0 }, value0.GetNonMissingValue());

                LateBinding values1 = new LateBinding("state_values");
                values1.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                object state_values1 = values1.GetNonMissingValue();
                LateBinding groups1 = new LateBinding("Groups");
                groups1.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value1 = new LateBinding("Value");
                value1.obj = Microsoft.JScript.Convert.ToObject(groups1.Call(new object[] { 2 }, false, false, engine), engine);
                LateBinding.SetIndexedPropertyValueStatic(state_values1, new object[] { 1 }, value1.GetNonMissingValue());

                LateBinding values2 = new LateBinding("state_values");
                values2.obj = Microsoft.JScript.Convert.ToObject(plane, engine);
                object state_values2 = values2.GetNonMissingValue();
                LateBinding groups2 = new LateBinding("Groups");
                groups2.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value2 = new LateBinding("Value");
                value2.obj = Microsoft.JScript.Convert.ToObject(groups2.Call(new object[] { 3 }, false, false, engine), engine);
                // Slot 2 is the last slot this handler writes, so the pattern's first three
                // capture groups are the only parts of the line stored.
                LateBinding.SetIndexedPropertyValueStatic(state_values2, new object[] { 2 }, value2.GetNonMissingValue());

                result = true;
            }
            return result;
        }

        public virtual bool pmpCore_DefMotion_1_7_0(object a_text)
        {
            // Follows the same match, copy and fill steps as the plane handler, but for the MM
            // entry with five states instead of three.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            bool result;

            LateBinding match = new LateBinding("Match");
            match.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefMotionCodesPattern, engine);
            object text_match = match.Call(new object[] { a_text }, false, false, engine);
            LateBinding success = new LateBinding("Success");
            success.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
            // When the line does not match DefMotionCodesPattern, the method returns false and makes no change, so
            // another handler can be tried.
            if (!Microsoft.JScript.Convert.ToBoolean(success.GetNonMissingValue(), true))
            {
                result = false;
            }
            else
            {
                // The MM entry put into param_list is the value returned by copy on the MM
                // template in s_global_data.param_list_std.
                LateBinding add = new LateBinding("Add");
                add.obj = Microsoft.JScript.Convert.ToObject(this.param_list, engine);
                object template = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { "MM" }, false, false, engine);
                LateBinding copy = new LateBinding("copy");
                copy.obj = Microsoft.JScript.Convert.ToObject(template, engine);
                add.Call(new object[] { "MM", copy.Call(new object[0], false, false, engine) }, false, false, engine);

                // State slots are paired with capture groups in a different order from the plane
                // handler. Slot 0 (LIN) takes group 2 and slot 1 (RAP) takes group 1, so the first
                // two captures of the motion line are swapped here. Slots 2 to 4 (CW, CCW, SPL)
                // take groups 3 to 5 in order. Keep this pairing if the pattern DefMotionCodesPattern changes.
                object motion = LateBinding.CallValue(this, this.param_list, new object[] { "MM" }, false, false, engine);

                // All five labels are written before any value. The state_values writes that
                // follow use the same slot indexes 0 to 4, which keeps each label aligned with its
                // value.
                LateBinding names0 = new LateBinding("state_names");
                names0.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                LateBinding.SetIndexedPropertyValueStatic(names0.GetNonMissingValue(), new object[] { 0 }, "LIN");
                LateBinding names1 = new LateBinding("state_names");
                names1.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                LateBinding.SetIndexedPropertyValueStatic(names1.GetNonMissingValue(), new object[] { 1 }, "RAP");
                LateBinding names2 = new LateBinding("state_names");
                names2.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                LateBinding.SetIndexedPropertyValueStatic(names2.GetNonMissingValue(), new object[] { 2 }, "CW");
                LateBinding names3 = new LateBinding("state_names");
                names3.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                LateBinding.SetIndexedPropertyValueStatic(names3.GetNonMissingValue(), new object[] { 3 }, "CCW");
                LateBinding names4 = new LateBinding("state_names");
                names4.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                LateBinding.SetIndexedPropertyValueStatic(names4.GetNonMissingValue(), new object[] { 4 }, "SPL");

                LateBinding values0 = new LateBinding("state_values");
                values0.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                object state_values0 = values0.GetNonMissingValue();
                LateBinding groups0 = new LateBinding("Groups");
                groups0.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value0 = new LateBinding("Value");
                value0.obj = Microsoft.JScript.Convert.ToObject(groups0.Call(new object[] { 2 }, false, false, engine), engine);
                // Worked pairing: if group 1 captures r and group 2 captures l, slot 0 (LIN)
                // receives l and slot 1 (RAP) receives r.
                LateBinding.SetIndexedPropertyValueStatic(state_values0, new object[] { 0 }, value0.GetNonMissingValue());

                LateBinding values1 = new LateBinding("state_values");
                values1.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                object state_values1 = values1.GetNonMissingValue();
                LateBinding groups1 = new LateBinding("Groups");
                groups1.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value1 = new LateBinding("Value");
                value1.obj = Microsoft.JScript.Convert.ToObject(groups1.Call(new object[] { 1 }, false, false, engine), engine);
                LateBinding.SetIndexedPropertyValueStatic(state_values1, new object[] { 1 }, value1.GetNonMissingValue());

                LateBinding values2 = new LateBinding("state_values");
                values2.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                object state_values2 = values2.GetNonMissingValue();
                LateBinding groups2 = new LateBinding("Groups");
                groups2.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value2 = new LateBinding("Value");
                value2.obj = Microsoft.JScript.Convert.ToObject(groups2.Call(new object[] { 3 }, false, false, engine), engine);
                LateBinding.SetIndexedPropertyValueStatic(state_values2, new object[] { 2 }, value2.GetNonMissingValue());

                LateBinding values3 = new LateBinding("state_values");
                values3.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                object state_values3 = values3.GetNonMissingValue();
                LateBinding groups3 = new LateBinding("Groups");
                groups3.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value3 = new LateBinding("Value");
                value3.obj = Microsoft.JScript.Convert.ToObject(groups3.Call(new object[] { 4 }, false, false, engine), engine);
                // Slot 3 (CCW) receives capture group 4, continuing the in-order pairing that
                // starts at slot 2.
                LateBinding.SetIndexedPropertyValueStatic(state_values3, new object[] { 3 }, value3.GetNonMissingValue());

                LateBinding values4 = new LateBinding("state_values");
                values4.obj = Microsoft.JScript.Convert.ToObject(motion, engine);
                object state_values4 = values4.GetNonMissingValue();
                LateBinding groups4 = new LateBinding("Groups");
                groups4.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value4 = new LateBinding("Value");
                value4.obj = Microsoft.JScript.Convert.ToObject(groups4.Call(new object[] { 5 }, false, false, engine), engine);
                // The fifth capture group fills slot 4 (SPL), the last slot this handler writes.
                LateBinding.SetIndexedPropertyValueStatic(state_values4, new object[] { 4 }, value4.GetNonMissingValue());

                result = true;
            }
            return result;
        }

        public virtual bool pmpCore_DefNewGroup_1_7_0(object a_text)
        {
            // Registers a group whose name is capture 1 of DefNewGroupPattern. That name is used
            // both as the key in this.param_list and as the key of the template read from
            // param_list_std.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            bool result;

            LateBinding match = new LateBinding("Match");
            match.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefNewGroupPattern, engine);
            object text_match = match.Call(new object[] { a_text }, false, false, engine);
            LateBinding success = new LateBinding("Success");
            success.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
            // When the line does not match DefNewGroupPattern, the method returns false and makes no change.
            if (!Microsoft.JScript.Convert.ToBoolean(success.GetNonMissingValue(), true))
            {
                result = false;
            }
            else
            {
                LateBinding groups = new LateBinding("Groups");
                groups.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value = new LateBinding("Value");
                value.obj = Microsoft.JScript.Convert.ToObject(groups.Call(new object[] { 1 }, false, false, engine), engine);
                // The captured text is used unchanged as the key for both the presence check and
                // the template lookup.
                object group_name = value.GetNonMissingValue();

                LateBinding containsKey = new LateBinding("ContainsKey");
                containsKey.obj = Microsoft.JScript.Convert.ToObject(this.param_list, engine);
                // A name already present in param_list keeps its existing entry, and the method
                // still returns true. A repeated definition line therefore neither resets the
                // group's states nor adds a second entry.
                if (!Microsoft.JScript.Convert.ToBoolean(containsKey.Call(new object[] { group_name }, false, false, engine), true))
                {
                    LateBinding add = new LateBinding("Add");
                    add.obj = Microsoft.JScript.Convert.ToObject(this.param_list, engine);
                    // The template is looked up under the captured group name itself, not under a
                    // fixed key as in the plane and motion handlers.
                    object template = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { group_name }, false, true, engine);
                    LateBinding copy = new LateBinding("copy");
                    copy.obj = Microsoft.JScript.Convert.ToObject(template, engine);
                    add.Call(new object[] { group_name, copy.Call(new object[0], false, false, engine) }, false, false, engine);
                }
                result = true;
            }
            return result;
        }

        public virtual bool pmpCore_AddValueToGroup_1_7_0(object a_text)
        {
            // Adds one named state value to a group. Capture 1 selects the group in param_list,
            // capture 2 is the state name and capture 3 is the value, all passed on as the raw
            // captured text.
            VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
            bool result;

            LateBinding match = new LateBinding("Match");
            match.obj = Microsoft.JScript.Convert.ToObject(StaticObject.AddValueToGroupPattern, engine);
            object text_match = match.Call(new object[] { a_text }, false, false, engine);
            LateBinding success = new LateBinding("Success");
            success.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
            // When the line does not match AddValueToGroupPattern, the method returns false and no state value is
            // added.
            if (!Microsoft.JScript.Convert.ToBoolean(success.GetNonMissingValue(), true))
            {
                result = false;
            }
            else
            {
                LateBinding groups1 = new LateBinding("Groups");
                groups1.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value1 = new LateBinding("Value");
                value1.obj = Microsoft.JScript.Convert.ToObject(groups1.Call(new object[] { 1 }, false, false, engine), engine);
                // The group is read from param_list directly by its captured name, with no
                // ContainsKey step as in the new-group handler. It relies on an earlier line, for
                // example one handled by the new-group handler, having put that entry there.
                object group = LateBinding.CallValue(this, this.param_list, new object[] { value1.GetNonMissingValue() }, false, false, engine);

                LateBinding groups2 = new LateBinding("Groups");
                groups2.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value2 = new LateBinding("Value");
                value2.obj = Microsoft.JScript.Convert.ToObject(groups2.Call(new object[] { 2 }, false, false, engine), engine);
                // stateName is kept in a local because it is passed alongside the value read from
                // group 3 in the call below.
                object stateName = value2.GetNonMissingValue();

                LateBinding groups3 = new LateBinding("Groups");
                groups3.obj = Microsoft.JScript.Convert.ToObject(text_match, engine);
                LateBinding value3 = new LateBinding("Value");
                value3.obj = Microsoft.JScript.Convert.ToObject(groups3.Call(new object[] { 3 }, false, false, engine), engine);

                // How the name and value are stored in the group is decided by
                // add_group_state_value; this handler only extracts them from the match.
                this.add_group_state_value(group, stateName, value3.GetNonMissingValue());
                result = true;
            }
            return result;
        }

        public virtual object correct_user_param_name(object a_name)
        {
            // Each pass converts the current name to a string and appends one asterisk with
            // JScript addition, until param_name_exists returns false. Example: if FEED and FEED*
            // exist but FEED** does not, the loop runs twice and returns FEED**.
            while (this.param_name_exists(a_name))
            {
                a_name = Plus.DoOp(Microsoft.JScript.Convert.ToString(a_name, true), "*");
            }
            // A name that param_name_exists rejects on the first check is returned as the same
            // object passed in, without the string conversion.
            return a_name;
        }
    }
}
