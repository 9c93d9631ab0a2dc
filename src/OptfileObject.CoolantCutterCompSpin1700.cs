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
            object text_match;
            bool return_flag;
            object param;
            Microsoft.JScript.LateBinding L_2_d = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding L_3_d = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding L_5_d = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding L_6_d = new Microsoft.JScript.LateBinding("copy");
            Microsoft.JScript.LateBinding L_9_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_10_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_11_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_12_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_13_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_14_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_15_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_16_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_17_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_18_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_19_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_20_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_21_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_22_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_23_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_24_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_25_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_26_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_27_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_28_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_29_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_30_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_31_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_32_d = new Microsoft.JScript.LateBinding("Value");
            // The pattern is bound late, so Match resolves at run time against whatever object
            // DefCoolantCodesPattern holds. The same match result in text_match is read again below for every group
            // value.
            L_2_d.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefCoolantCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            text_match = L_2_d.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            L_3_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // A failed match returns straight away, before anything is added. Other definition
            // readers can then be tried on the same line without a half-written "CO" entry left
            // behind.
            if ((Microsoft.JScript.Convert.ToBoolean(L_3_d.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                // The receiver is bound before the default is fetched. The Add call further down
                // then stores the copy into this object's own param_list and not into the shared
                // default list.
                L_5_d.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // The default comes from the static s_global_data, so every OptfileObject sees the
                // same instance. The branches below copy it so that the state edits that follow
                // change only this object's entry and never the shared default.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "CO"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The known parameter types call their own copy directly. Any other value falls
                // through to a late-bound "copy" call, so a value without a copy member fails
                // there at run time.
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
                                        // This fallback runs only when the default is none of the
                                        // six listed types.
                                        L_6_d.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = L_6_d.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The copy is stored under "CO" and then read back by key. The edits below act on
                // whatever param_list returns for "CO", which is not necessarily the param_copy
                // reference itself.
                L_5_d.Call(new object[] {
                            "CO", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "CO"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The state names are written by slot. Slot n of state_names pairs with slot n of
                // state_values, so the order ON, OFF, FLOOD, MIST, TAPPING, VACUUM must match the
                // value assignments below.
                L_9_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_9_d.GetNonMissingValue(), new object[] {
                            0}, "ON");
                L_10_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_10_d.GetNonMissingValue(), new object[] {
                            1}, "OFF");
                L_11_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_11_d.GetNonMissingValue(), new object[] {
                            2}, "FLOOD");
                L_12_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_12_d.GetNonMissingValue(), new object[] {
                            3}, "MIST");
                L_13_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_13_d.GetNonMissingValue(), new object[] {
                            4}, "TAPPING");
                L_14_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_14_d.GetNonMissingValue(), new object[] {
                            5}, "VACUUM");
                // Each value slot takes the match group one higher than its own index, because
                // group 0 is the whole match. For example, state_values[3] (MIST) gets
                // Groups[4].Value, and state_values[5] (VACUUM) gets Groups[6].Value.
                L_15_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_16_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The group is fetched by calling Groups with an index and then reading Value. The
                // stored value is the captured text, not the Group object.
                L_17_d.obj = Microsoft.JScript.Convert.ToObject(L_16_d.Call(new object[] {
                            1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_15_d.GetNonMissingValue(), new object[] {
                            0}, L_17_d.GetNonMissingValue());
                L_18_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_19_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_20_d.obj = Microsoft.JScript.Convert.ToObject(L_19_d.Call(new object[] {
                            2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_18_d.GetNonMissingValue(), new object[] {
                            1}, L_20_d.GetNonMissingValue());
                L_21_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_22_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_23_d.obj = Microsoft.JScript.Convert.ToObject(L_22_d.Call(new object[] {
                            3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_21_d.GetNonMissingValue(), new object[] {
                            2}, L_23_d.GetNonMissingValue());
                L_24_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_25_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_26_d.obj = Microsoft.JScript.Convert.ToObject(L_25_d.Call(new object[] {
                            4}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_24_d.GetNonMissingValue(), new object[] {
                            3}, L_26_d.GetNonMissingValue());
                L_27_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_28_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_29_d.obj = Microsoft.JScript.Convert.ToObject(L_28_d.Call(new object[] {
                            5}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_27_d.GetNonMissingValue(), new object[] {
                            4}, L_29_d.GetNonMissingValue());
                L_30_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_31_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_32_d.obj = Microsoft.JScript.Convert.ToObject(L_31_d.Call(new object[] {
                            6}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_30_d.GetNonMissingValue(), new object[] {
                            5}, L_32_d.GetNonMissingValue());
                // True tells the caller the line was recognised and consumed.
                return_flag = true;
            }
            return return_flag;
        }
        
        /// <summary>
        /// Reads one cutter compensation definition line, matched against DefCutterCompCodesPattern. The shape is the
        /// coolant reader's, but with four states, ON, OFF, LEFT and RIGHT, filled from match
        /// groups 1 to 4 into the copied "CU" default.
        /// </summary>
        public virtual bool pmpCore_DefCutterComp_1_7_0(object a_text) {
            object text_match;
            bool return_flag;
            object param;
            Microsoft.JScript.LateBinding L_2_d = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding L_3_d = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding L_5_d = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding L_6_d = new Microsoft.JScript.LateBinding("copy");
            Microsoft.JScript.LateBinding L_9_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_10_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_11_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_12_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_13_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_14_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_15_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_16_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_17_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_18_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_19_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_20_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_21_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_22_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_23_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_24_d = new Microsoft.JScript.LateBinding("Value");
            L_2_d.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefCutterCompCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            text_match = L_2_d.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            L_3_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // A failed match returns false and leaves param_list unchanged.
            if ((Microsoft.JScript.Convert.ToBoolean(L_3_d.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                L_5_d.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // The default "CU" entry is shared through s_global_data. It is copied before it
                // is stored here so that the name and value writes below do not alter it.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "CU"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // This is the same type dispatch as in the coolant reader. Types other than the
                // six listed need a late-bound copy member.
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
                                        L_6_d.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = L_6_d.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The entry is stored under "CU" and fetched back by that key. All later writes go
                // through param.
                L_5_d.Call(new object[] {
                            "CU", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "CU"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Only slots 0 to 3 are written. Any further slots present in the copied default
                // keep their default names and values.
                L_9_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_9_d.GetNonMissingValue(), new object[] {
                            0}, "ON");
                L_10_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_10_d.GetNonMissingValue(), new object[] {
                            1}, "OFF");
                L_11_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_11_d.GetNonMissingValue(), new object[] {
                            2}, "LEFT");
                L_12_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_12_d.GetNonMissingValue(), new object[] {
                            3}, "RIGHT");
                // Value slot n takes Groups[n + 1]. For example, slot 2 (LEFT) gets
                // Groups[3].Value and slot 3 (RIGHT) gets Groups[4].Value.
                L_13_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_14_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_15_d.obj = Microsoft.JScript.Convert.ToObject(L_14_d.Call(new object[] {
                            1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_13_d.GetNonMissingValue(), new object[] {
                            0}, L_15_d.GetNonMissingValue());
                L_16_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_17_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_18_d.obj = Microsoft.JScript.Convert.ToObject(L_17_d.Call(new object[] {
                            2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_16_d.GetNonMissingValue(), new object[] {
                            1}, L_18_d.GetNonMissingValue());
                L_19_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_20_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_21_d.obj = Microsoft.JScript.Convert.ToObject(L_20_d.Call(new object[] {
                            3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_19_d.GetNonMissingValue(), new object[] {
                            2}, L_21_d.GetNonMissingValue());
                L_22_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_23_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                L_24_d.obj = Microsoft.JScript.Convert.ToObject(L_23_d.Call(new object[] {
                            4}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_22_d.GetNonMissingValue(), new object[] {
                            3}, L_24_d.GetNonMissingValue());
                // True marks the line as handled.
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
            object text_match;
            bool return_flag;
            object param;
            // The counter is a double because it indexes late-bound JScript arrays, where numbers
            // are doubles.
            double counter;
            Microsoft.JScript.LateBinding L_2_d = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding L_3_d = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding L_5_d = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding L_6_d = new Microsoft.JScript.LateBinding("copy");
            Microsoft.JScript.LateBinding L_9_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.LateBinding L_10_d = new Microsoft.JScript.LateBinding("length");
            // L_11_d performs the loop's less-than test, and L_13_d and L_18_d perform the
            // equality tests against "CW" and "CCW".
            Microsoft.JScript.Relational L_11_d = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
            Microsoft.JScript.LateBinding L_12_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.Equality L_13_d = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
            Microsoft.JScript.LateBinding L_14_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_15_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_16_d = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding L_17_d = new Microsoft.JScript.LateBinding("state_names");
            Microsoft.JScript.Equality L_18_d = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
            Microsoft.JScript.LateBinding L_19_d = new Microsoft.JScript.LateBinding("state_values");
            Microsoft.JScript.LateBinding L_20_d = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding L_21_d = new Microsoft.JScript.LateBinding("Value");
            L_2_d.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefSpinDirectionCodesPattern, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            text_match = L_2_d.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            L_3_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // No match gives false with param_list untouched.
            if ((Microsoft.JScript.Convert.ToBoolean(L_3_d.GetNonMissingValue(), true) == false)) {
                return_flag = false;
            }
            else {
                L_5_d.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                object std_param;
                object param_copy;
                // The "SE" default is copied for the same reason as in the other readers. Its
                // state_names list decides which slots the loop below can fill.
                std_param = Microsoft.JScript.LateBinding.CallValue(OptfileObject.s_global_data, OptfileObject.s_global_data.param_list_std, new object[] {
                            "SE"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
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
                                        L_6_d.obj = Microsoft.JScript.Convert.ToObject(std_param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                        param_copy = L_6_d.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                                    }
                                }
                            }
                        }
                    }
                }
                // The copy is stored under "SE" and read back through param_list. The loop then
                // inspects the stored entry.
                L_5_d.Call(new object[] {
                            "SE", param_copy}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                param = Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] {
                            "SE"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The loop has no built-in condition. It ends when counter is no longer less than
                // state_names.length, and the length is re-read on each pass. An empty state_names
                // list ends the loop at once and leaves every value at its default.
                for (counter = 0; ; counter = (counter + 1)) {
                    L_9_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    L_10_d.obj = Microsoft.JScript.Convert.ToObject(L_9_d.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    if (!(L_11_d.EvaluateRelational(counter, L_10_d.GetNonMissingValue()) < 0)) {
                        break;
                    }
                    L_12_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // The name must equal "CW" exactly, by JScript equality, for this slot to take
                    // group 1. A name such as "cw" falls through to the "CCW" test and then stays
                    // unchanged.
                    if ((L_13_d.EvaluateEquality(L_12_d.Call(new object[] {
                                        counter}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), "CW") != false)) {
                        L_14_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        L_15_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        L_16_d.obj = Microsoft.JScript.Convert.ToObject(L_15_d.Call(new object[] {
                                    1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        // The value goes into the same index as the matching name. For example, if
                        // state_names is ["CW", "CCW", "OFF"], then slot 0 gets Groups[1].Value,
                        // slot 1 gets Groups[2].Value, and slot 2 keeps its default.
                        Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_14_d.GetNonMissingValue(), new object[] {
                                    counter}, L_16_d.GetNonMissingValue());
                    }
                    else {
                        L_17_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        // "CCW" takes group 2. If a name appears more than once, every slot with
                        // that name receives the same captured text.
                        if ((L_18_d.EvaluateEquality(L_17_d.Call(new object[] {
                                            counter}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), "CCW") != false)) {
                            L_19_d.obj = Microsoft.JScript.Convert.ToObject(param, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            L_20_d.obj = Microsoft.JScript.Convert.ToObject(text_match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            L_21_d.obj = Microsoft.JScript.Convert.ToObject(L_20_d.Call(new object[] {
                                        2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(L_19_d.GetNonMissingValue(), new object[] {
                                        counter}, L_21_d.GetNonMissingValue());
                        }
                    }
                }
                // True is returned even when no slot is named "CW" or "CCW". In that case the
                // stored "SE" entry is just an unchanged copy of the default.
                return_flag = true;
            }
            return return_flag;
        }
    }
}
