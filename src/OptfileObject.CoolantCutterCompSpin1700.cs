/*
 * Turns one text line into a parameter entry with named states, in three variants that differ in
 * the pattern, the key and the way states are filled. Each method matches the line against a
 * pattern held by StaticObject and returns false at once if the match fails. Otherwise it reads
 * the default entry for its key from the shared s_global_data.param_list_std, copies it, adds the
 * copy to this object's own param_list, and reads the entry back from param_list by key. It then
 * writes state_names and state_values on the entry it read back, taking the values from the match
 * groups. The shared standard list is only read, never written. Every member access goes through
 * JScript late binding using the engine that this object supplies through INeedEngine.
 */
namespace OptfileConverter3018
{
    using System;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    
    public partial class OptfileObject : Microsoft.JScript.INeedEngine {
        
        /// <summary>
        /// Reads one coolant definition line. It returns false and leaves param_list untouched when
        /// the line does not match DefCoolantCodesPattern. On a match, it replaces the "CO" entry with a fresh copy
        /// of the default and fills in six states from the match.
        /// </summary>
        public virtual bool pmpCore_DefCoolant_1_7_0(object a_text) {
            // Holds the result of the Match call. It is read once for Success and again for each
            // group value, so it must stay unchanged while the slots are filled.
            object text_match;
            bool return_flag;
            // The entry read back from param_list under "CO". All twelve state writes target this
            // object, not param_copy.
            object param;
            // Each LateBinding names one member and gets its target object through obj just before
            // it is used. Each instance is used at exactly one site in this method, so no binding
            // carries a target from one access to the next.
            Microsoft.JScript.LateBinding match_binding = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding success_binding = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding add_binding = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding copy_binding = new Microsoft.JScript.LateBinding("copy");
            // These six bindings all name state_names: there is one for each name slot written
            // below, and each is bound to param again before use.
            Microsoft.JScript.LateBinding on_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding off_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding flood_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding mist_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding tapping_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding vacuum_name_binding = new Microsoft.JScript.LateBinding("state_names");
            // Each state uses three bindings: state_values on param, Groups on the match result,
            // and Value on the group chosen by index. The six trios differ only in the group index
            // and the slot index.
            Microsoft.JScript.LateBinding on_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding on_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding on_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding off_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding off_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding off_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding flood_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding flood_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding flood_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding mist_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding mist_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding mist_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding tapping_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding tapping_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding tapping_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding vacuum_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding vacuum_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding vacuum_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            // The pattern is bound late, so Match resolves at run time against whatever object
            // DefCoolantCodesPattern holds. The same match result in text_match is read again below for every group
            // value.
            match_binding.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefCoolantCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Calls Match on the pattern object with a_text as the only argument. Because the call
            // is late bound, the argument is passed as given, with no conversion.
            text_match = match_binding.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            success_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Success is read late bound and converted with JScript rules. Any value that converts
            // to false gives a false return, and the else branch, which holds every change, is
            // skipped.
            if ((Microsoft.JScript.Convert.ToBoolean(success_binding.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                // add_binding is pointed at param_list here, but Add is called only after the copy
                // exists, so a failed copy leaves param_list without a new "CO" entry.
                add_binding.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // Calls param_list_std with the key "CO" on s_global_data to fetch the default
                // entry. The result is only read and then copied.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "CO"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The type tests run in this fixed order, and the first one that matches supplies
                // the copy() call. An object of a type that passes more than one test is copied by
                // the earliest. Anything that matches none falls through to the late-bound copy
                // below.
                if ((std_param is CommandItemObject)) {
                    param_copy = ((CommandItemObject)(std_param)).copy();
                }
                else {
                    if ((std_param is CommandObject)) {
                        param_copy = ((CommandObject)(std_param)).copy();
                    }
                    else {
                        if ((std_param is FormatObject)) {
                            param_copy = ((FormatObject)(std_param)).copy();
                        }
                        else {
                            if ((std_param is ParamAxisObject)) {
                                param_copy = ((ParamAxisObject)(std_param)).copy();
                            }
                            else {
                                if ((std_param is ParamGroupObject)) {
                                    param_copy = ((ParamGroupObject)(std_param)).copy();
                                }
                                else {
                                    if ((std_param is ParamObject)) {
                                        param_copy = ((ParamObject)(std_param)).copy();
                                    }
                                    else {
                                        // Fallback for any other object: copy is looked up by name
                                        // at run time and called with no arguments. Its result
                                        // becomes param_copy as returned.
                                        copy_binding.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = copy_binding.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The copy is stored under "CO" and then read back by key. The edits below act on
                // whatever param_list returns for "CO", which is not necessarily the param_copy
                // reference itself.
                add_binding.Call(new object[] {
                            "CO", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "CO"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Names go into slots 0 to 5 in the same order as the values below, so
                // state_names[i] labels state_values[i]. These writes require the entry's
                // state_names to accept indices up to 5.
                on_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Sets state_names[0] to "ON" on the object that state_names returns for param.
                // The array itself is changed in place; it is not replaced.
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(on_name_binding.GetNonMissingValue(), new object[] {
                            0}, "ON");
                // Slot 1 is named OFF; its value comes from group 2 further down.
                off_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(off_name_binding.GetNonMissingValue(), new object[] {
                            1}, "OFF");
                // Slot 2 is named FLOOD and later receives group 3.
                flood_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(flood_name_binding.GetNonMissingValue(), new object[] {
                            2}, "FLOOD");
                // Slot 3 is named MIST and later receives group 4.
                mist_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(mist_name_binding.GetNonMissingValue(), new object[] {
                            3}, "MIST");
                // Slot 4 is named TAPPING and later receives group 5.
                tapping_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(tapping_name_binding.GetNonMissingValue(), new object[] {
                            4}, "TAPPING");
                // Slot 5 is named VACUUM, the last name slot this method writes, and later
                // receives group 6.
                vacuum_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(vacuum_name_binding.GetNonMissingValue(), new object[] {
                            5}, "VACUUM");
                // Values come from match groups 1 to 6 moved down by one slot: group n fills slot
                // n - 1. For example, group 3 goes to slot 2, which was named FLOOD above. Group
                // 0, the whole match, is never read.
                on_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                on_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Groups is called with index 1 and brackets set to false, then Value is read from
                // the group it returns. That value is stored without any conversion.
                on_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(on_groups_binding.Call(new object[] {
                            1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(on_state_value_binding.GetNonMissingValue(), new object[] {
                            0}, on_group_value_binding.GetNonMissingValue());
                // OFF: group 2 is read from the same match result and stored in state_values[1].
                off_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                off_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                off_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(off_groups_binding.Call(new object[] {
                            2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(off_state_value_binding.GetNonMissingValue(), new object[] {
                            1}, off_group_value_binding.GetNonMissingValue());
                // FLOOD: group 3 goes into state_values[2].
                flood_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                flood_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                flood_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(flood_groups_binding.Call(new object[] {
                            3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(flood_state_value_binding.GetNonMissingValue(), new object[] {
                            2}, flood_group_value_binding.GetNonMissingValue());
                // MIST: group 4 goes into state_values[3].
                mist_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                mist_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                mist_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(mist_groups_binding.Call(new object[] {
                            4}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(mist_state_value_binding.GetNonMissingValue(), new object[] {
                            3}, mist_group_value_binding.GetNonMissingValue());
                // TAPPING: group 5 goes into state_values[4].
                tapping_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                tapping_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                tapping_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(tapping_groups_binding.Call(new object[] {
                            5}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(tapping_state_value_binding.GetNonMissingValue(), new object[] {
                            4}, tapping_group_value_binding.GetNonMissingValue());
                // VACUUM: group 6 goes into state_values[5]. Group 6 is the highest group index
                // this method reads, so the pattern must define at least six groups to supply it.
                vacuum_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                vacuum_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                vacuum_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(vacuum_groups_binding.Call(new object[] {
                            6}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(vacuum_state_value_binding.GetNonMissingValue(), new object[] {
                            5}, vacuum_group_value_binding.GetNonMissingValue());
                // Reached only after the entry was added and all six name slots and six value
                // slots were written in sequence.
                return_flag = true;
            }
            // The single exit point for both outcomes. Only the value of return_flag tells whether
            // param_list was changed.
            return return_flag;
        }
        
        /// <summary>
        /// Reads one cutter compensation definition line, matched against DefCutterCompCodesPattern. The shape is the
        /// coolant reader's, but with four states, ON, OFF, LEFT and RIGHT, filled from match
        /// groups 1 to 4 into the copied "CU" default.
        /// </summary>
        public virtual bool pmpCore_DefCutterComp_1_7_0(object a_text) {
            // Same roles as in the coolant reader. param is the entry read back from param_list
            // under "CU".
            object text_match;
            bool return_flag;
            object param;
            // One LateBinding for each access site. There are four state trios of state_values,
            // Groups and Value here instead of six.
            Microsoft.JScript.LateBinding match_binding = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding success_binding = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding add_binding = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding copy_binding = new Microsoft.JScript.LateBinding("copy");
            Microsoft.JScript.LateBinding on_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding off_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding left_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding right_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding on_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding on_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding on_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding off_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding off_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding off_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding left_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding left_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding left_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding right_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding right_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding right_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            // Matches against the cutter compensation pattern. The steps after this point mirror
            // the coolant reader except for the key and the state count.
            match_binding.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefCutterCompCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            text_match = match_binding.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            success_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // On a failed match this returns false before param_list is bound or touched.
            if ((Microsoft.JScript.Convert.ToBoolean(success_binding.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                // Bound to param_list now; Add runs only after param_copy has been produced.
                add_binding.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // Fetches the default "CU" entry from the shared standard list. The standard list
                // is never changed here.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "CU"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The same ordered type dispatch as the coolant reader: the first type test that
                // succeeds supplies copy().
                if ((std_param is CommandItemObject)) {
                    param_copy = ((CommandItemObject)(std_param)).copy();
                }
                else {
                    if ((std_param is CommandObject)) {
                        param_copy = ((CommandObject)(std_param)).copy();
                    }
                    else {
                        if ((std_param is FormatObject)) {
                            param_copy = ((FormatObject)(std_param)).copy();
                        }
                        else {
                            if ((std_param is ParamAxisObject)) {
                                param_copy = ((ParamAxisObject)(std_param)).copy();
                            }
                            else {
                                if ((std_param is ParamGroupObject)) {
                                    param_copy = ((ParamGroupObject)(std_param)).copy();
                                }
                                else {
                                    if ((std_param is ParamObject)) {
                                        param_copy = ((ParamObject)(std_param)).copy();
                                    }
                                    else {
                                        // Fallback for an unlisted type: copy is resolved by name
                                        // at run time and called with no arguments.
                                        copy_binding.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = copy_binding.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The entry is stored under "CU" and fetched back by that key. All later writes go
                // through param.
                add_binding.Call(new object[] {
                            "CU", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "CU"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Names slots 0 to 3 as ON, OFF, LEFT and RIGHT. Any slots after index 3 in the
                // copied entry are not written by this method.
                on_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(on_name_binding.GetNonMissingValue(), new object[] {
                            0}, "ON");
                // Slot 1 is named OFF and is paired with group 2 below.
                off_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(off_name_binding.GetNonMissingValue(), new object[] {
                            1}, "OFF");
                // Slot 2 is named LEFT and is paired with group 3 below.
                left_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(left_name_binding.GetNonMissingValue(), new object[] {
                            2}, "LEFT");
                // Slot 3 is named RIGHT and is paired with group 4 below.
                right_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(right_name_binding.GetNonMissingValue(), new object[] {
                            3}, "RIGHT");
                // Group n fills slot n - 1 for groups 1 to 4. For example, group 4 goes to slot 3,
                // which was just named RIGHT.
                on_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                on_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Reads group 1 from the match result, then its Value, which is stored unconverted
                // in state_values[0].
                on_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(on_groups_binding.Call(new object[] {
                            1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(on_state_value_binding.GetNonMissingValue(), new object[] {
                            0}, on_group_value_binding.GetNonMissingValue());
                // OFF: group 2 goes into state_values[1].
                off_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                off_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                off_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(off_groups_binding.Call(new object[] {
                            2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(off_state_value_binding.GetNonMissingValue(), new object[] {
                            1}, off_group_value_binding.GetNonMissingValue());
                // LEFT: group 3 goes into state_values[2].
                left_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                left_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                left_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(left_groups_binding.Call(new object[] {
                            3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(left_state_value_binding.GetNonMissingValue(), new object[] {
                            2}, left_group_value_binding.GetNonMissingValue());
                // RIGHT: group 4 goes into state_values[3]. Group 4 is the highest group index
                // this method reads.
                right_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                right_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                right_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(right_groups_binding.Call(new object[] {
                            4}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(right_state_value_binding.GetNonMissingValue(), new object[] {
                            3}, right_group_value_binding.GetNonMissingValue());
                // Set only after the entry was added and all four names and all four values were
                // written.
                return_flag = true;
            }
            return return_flag;
        }
        
        /// <summary>
        /// Reads a spindle direction definition line matched against DefSpinDirectionCodesPattern. Unlike the other two
        /// readers, it keeps the state names already present in the copied "SE" default. It only
        /// sets the values of the slots named "CW" and "CCW".
        /// </summary>
        public virtual bool pmpCore_DefSpinDirection_1_7_0(object a_text) {
            // text_match holds the match used by the loop, and param holds the "SE" entry read
            // back from param_list.
            object text_match;
            bool return_flag;
            object param;
            // A double that serves both as the left side of the length comparison and as the index
            // into state_names and state_values.
            double counter;
            Microsoft.JScript.LateBinding match_binding = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding success_binding = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding add_binding = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding copy_binding = new Microsoft.JScript.LateBinding("copy");
            // These two bindings are bound again on each loop pass, so state_names.length is read
            // fresh every time rather than cached.
            Microsoft.JScript.LateBinding state_names_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding length_binding = new Microsoft.JScript.LateBinding("length");
            // less_than performs the loop's less-than test, and cw_equal and ccw_equal perform the
            // equality tests against "CW" and "CCW".
            Microsoft.JScript.Relational less_than = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
            // Reads state_names[counter] by indexing. A separate binding, cw_name_binding or
            // ccw_name_binding, serves each comparison.
            Microsoft.JScript.LateBinding cw_name_binding = new Microsoft.JScript.LateBinding("state_names");
            // JSToken.Equal selects JScript's loose == comparison rather than strict equality.
            Microsoft.JScript.Equality cw_equal = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
            Microsoft.JScript.LateBinding cw_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding cw_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding cw_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding ccw_name_binding = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.Equality ccw_equal = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
            Microsoft.JScript.LateBinding ccw_state_value_binding = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding ccw_groups_binding = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding ccw_group_value_binding = new Microsoft.JScript.LateBinding("Value");
            // Matches against the spindle direction pattern. Only groups 1 and 2 of this match are
            // read later.
            match_binding.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefSpinDirectionCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            text_match = match_binding.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            success_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // A failed match returns false, and param_list gets no "SE" entry from this call.
            if ((Microsoft.JScript.Convert.ToBoolean(success_binding.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                // Bound to param_list here; Add is called once param_copy is ready.
                add_binding.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // Fetches the default "SE" entry from the shared standard list. Unlike the other
                // two readers, this method depends on that entry's existing state_names to decide
                // which slots to fill.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "SE"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The same ordered type dispatch: the first matching type's copy() is used.
                if ((std_param is CommandItemObject)) {
                    param_copy = ((CommandItemObject)(std_param)).copy();
                }
                else {
                    if ((std_param is CommandObject)) {
                        param_copy = ((CommandObject)(std_param)).copy();
                    }
                    else {
                        if ((std_param is FormatObject)) {
                            param_copy = ((FormatObject)(std_param)).copy();
                        }
                        else {
                            if ((std_param is ParamAxisObject)) {
                                param_copy = ((ParamAxisObject)(std_param)).copy();
                            }
                            else {
                                if ((std_param is ParamGroupObject)) {
                                    param_copy = ((ParamGroupObject)(std_param)).copy();
                                }
                                else {
                                    if ((std_param is ParamObject)) {
                                        param_copy = ((ParamObject)(std_param)).copy();
                                    }
                                    else {
                                        // Fallback for other object types: copy is found by name
                                        // at run time and called with no arguments.
                                        copy_binding.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = copy_binding.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The copy is added under "SE" and then read back by key. The loop works on
                // whatever param_list returns for that key.
                add_binding.Call(new object[] {
                            "SE", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "SE"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The header has no test; the check inside the loop ends it. If state_names is
                // empty, the loop exits on the first pass and the method still returns true with
                // no value written.
                for (counter = 0; ; counter = (counter + 1)) {
                    state_names_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    length_binding.obj = Microsoft.JScript.Convert.ToObject(state_names_binding.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // Only a negative result from EvaluateRelational means counter is below the
                    // length. A zero or positive result ends the loop.
                    if (!(less_than.EvaluateRelational(counter, length_binding.GetNonMissingValue()) < 0)) {
                        break;
                    }
                    cw_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // Call with brackets set to true indexes state_names[counter]. The name is
                    // compared with "CW" using loose equality.
                    if ((cw_equal.EvaluateEquality(cw_name_binding.Call(new object[] {
                                        counter}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), "CW") != false)) {
                        // For a slot named CW, group 1 is written into state_values at the same
                        // index. For example, with names ["OFF", "CW", "CCW"], index 1 receives
                        // group 1.
                        cw_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        cw_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        cw_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(cw_groups_binding.Call(new object[] {
                                    1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(cw_state_value_binding.GetNonMissingValue(), new object[] {
                                    counter}, cw_group_value_binding.GetNonMissingValue());
                    }
                    else {
                        // Tested only when the slot's name is not CW. A slot named neither CW nor
                        // CCW keeps whatever value the entry already holds.
                        ccw_name_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        if ((ccw_equal.EvaluateEquality(ccw_name_binding.Call(new object[] {
                                            counter}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), "CCW") != false)) {
                            ccw_state_value_binding.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            ccw_groups_binding.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            // A slot named CCW receives group 2. In the example above, index 2
                            // gets group 2 and index 0, named OFF, is left as it was.
                            ccw_group_value_binding.obj = Microsoft.JScript.Convert.ToObject(ccw_groups_binding.Call(new object[] {
                                        2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(ccw_state_value_binding.GetNonMissingValue(), new object[] {
                                        counter}, ccw_group_value_binding.GetNonMissingValue());
                        }
                    }
                }
                // True for any successful match, even when no slot is named CW or CCW. Every slot
                // that carries one of these names gets its group, including duplicates.
                return_flag = true;
            }
            // The single exit point; false means the match failed and param_list was not changed.
            return return_flag;
        }
    }
}
