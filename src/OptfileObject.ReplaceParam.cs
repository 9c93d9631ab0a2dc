/*
 * Renames a parameter reference throughout the converted option-file model, and merges or moves
 * the old parameter's settings onto the new name. replace_param first rewrites the frame lists of
 * every block and of every STRUCT parameter through replace_param_in_frame_list. It then rewrites
 * the %pr(...)% tokens in script_text, and finally reconciles the entries in param_list. The small
 * late_* helpers route member access, calls and indexing through JScript late binding and the
 * engine that this object supplies.
 */
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;


namespace OptfileConverter3018
{
///<summary>
///---Object Model OptfileObject---
///</summary>

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
/// <summary>
/// Replaces a_reg with a_replacement in frames, in script text and in param_list; param_list is
/// changed only when a_reg is one of its keys.
/// </summary>
public virtual      bool replace_param(object a_reg, object a_replacement)
    {
        bool retval;
        double ii, jj;
        object block;
        object param_obj;
        System.Text.RegularExpressions.Regex pattern;
        object reg_obj;
        object index;
        // JScript operator objects make the comparisons, bit tests and loop bounds below use
        // JScript loose semantics on the late-bound values.
        Microsoft.JScript.Equality equality = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
        Microsoft.JScript.BitwiseBinary bit_and = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary bit_or = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.Relational less = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        retval = true;
        block = null;

        for (IEnumerator block_list_enum = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(block_list, "Values"), late_engine()));block_list_enum.MoveNext();)
        {
            block = block_list_enum.Current;
            replace_param_in_frame_list(late_get(block, "frames_list"), a_reg, a_replacement);

        }
        param_obj = null;

        for (IEnumerator param_list_enum = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(late_get(param_list, "Values"), late_engine()));param_list_enum.MoveNext();)
        {
            param_obj = param_list_enum.Current;
            // Only STRUCT parameters have their own frames_list rewritten; the frame lists of
            // other parameter types are left alone.
            if (equality.EvaluateEquality(late_get(param_obj, "type"), "STRUCT"))
            {
                replace_param_in_frame_list(late_get(param_obj, "frames_list"), a_reg, a_replacement);
            }

        }
        // For a_reg "X1" the pattern is [%]pr\(X1\)[%], so "%pr(X1)%" in script_text becomes
        // "%pr(Y)%" when a_replacement is "Y"; a_reg's text is placed into the pattern without
        // escaping.
        pattern = new System.Text.RegularExpressions.Regex(("[%]pr\\(" + Microsoft.JScript.Convert.ToString(a_reg, true)) + "\\)[%]", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        script_text = pattern.Replace(Microsoft.JScript.Convert.ToString(script_text, true), ("%pr(" + Microsoft.JScript.Convert.ToString(a_replacement, true)) + ")%");
        if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", a_reg), true))
        {
            if (Microsoft.JScript.Convert.ToBoolean(late_call(param_list, "Contains", a_replacement), true))
            {
                // When both names exist, a format loosely equal to 0 counts as unset on the
                // target, so it takes format, prefix and postfix from the old entry.
                if (equality.EvaluateEquality(late_get(late_call_value(this, param_list, a_replacement), "format"), 0))
                {
                    late_set(late_call_value(this, param_list, a_replacement), "format", late_get(late_call_value(this, param_list, a_reg), "format"));
                    late_set(late_call_value(this, param_list, a_replacement), "prefix", late_get(late_call_value(this, param_list, a_reg), "prefix"));
                    late_set(late_call_value(this, param_list, a_replacement), "postfix", late_get(late_call_value(this, param_list, a_reg), "postfix"));
                }
                // Init data moves only when the old entry has PFLAG_INIT and the target does not,
                // so a target's own initialisation is kept.
                if (Microsoft.JScript.Convert.ToBoolean(bit_and.EvaluateBitwiseBinary(late_get(late_call_value(this, param_list, a_reg), "state"), ParamObject.PFLAG_INIT), true))
                {
                    if (!Microsoft.JScript.Convert.ToBoolean(bit_and.EvaluateBitwiseBinary(late_get(late_call_value(this, param_list, a_replacement), "state"), ParamObject.PFLAG_INIT), true))
                    {
                        late_set(late_call_value(this, param_list, a_replacement), "init_data", late_get(late_call_value(this, param_list, a_reg), "init_data"));
                        late_set(late_call_value(this, param_list, a_replacement), "init_mode", late_get(late_call_value(this, param_list, a_reg), "init_mode"));
                        param_obj = late_call_value(this, param_list, a_replacement);
                        late_set(param_obj, "state", bit_or.EvaluateBitwiseBinary(late_get(param_obj, "state"), ParamObject.PFLAG_INIT));
                    }
                }
                // The old key is dropped after its settings are merged, leaving only the
                // replacement entry.
                late_call(param_list, "Remove", a_reg);
            }
            else
            {
                // When a_replacement is not yet in param_list but is a standard parameter whose
                // type is neither USER nor UGROUP, a fresh entry is built from the standard
                // definition.
                if (Microsoft.JScript.Convert.ToBoolean(late_call(s_global_data.param_list_std, "Contains", a_replacement), true)
                    && !equality.EvaluateEquality(late_get(late_call_value(s_global_data, s_global_data.param_list_std, a_replacement), "type"), "USER")
                    && !equality.EvaluateEquality(late_get(late_call_value(s_global_data, s_global_data.param_list_std, a_replacement), "type"), "UGROUP"))
                {
                    late_call(param_list, "Add", a_replacement, late_call(late_call_value(s_global_data, s_global_data.param_list_std, a_replacement), "copy"));
                    param_obj = late_call_value(this, param_list, a_replacement);
                    reg_obj = late_call_value(this, param_list, a_reg);
                    // The copied standard entry is cleared before the old entry's format, affixes
                    // and init settings are written onto it.
                    late_call(param_obj, "clear");
                    late_set(param_obj, "format", late_get(reg_obj, "format"));
                    late_set(param_obj, "prefix", late_get(reg_obj, "prefix"));
                    late_set(param_obj, "postfix", late_get(reg_obj, "postfix"));
                    late_set(param_obj, "init_data", late_get(reg_obj, "init_data"));
                    late_set(param_obj, "init_mode", late_get(reg_obj, "init_mode"));
                    if (Microsoft.JScript.Convert.ToBoolean(bit_and.EvaluateBitwiseBinary(late_get(reg_obj, "state"), ParamObject.PFLAG_INIT), true))
                    {
                        late_set(param_obj, "state", bit_or.EvaluateBitwiseBinary(late_get(param_obj, "state"), ParamObject.PFLAG_INIT));
                    }
                    // GROUP entries also merge their state tables, each old state name overwriting
                    // a matching name or being appended.
                    if (equality.EvaluateEquality(late_get(reg_obj, "type"), "GROUP"))
                    {
                        ii = 0;
                        while (less.EvaluateRelational(ii, late_get(late_get(reg_obj, "state_names"), "length")) < 0)
                        {
                            // The default index is the current length, which appends the state
                            // when no name matches; for example, old names ["A","B"] into ["B"]
                            // append "A" at index 1 and overwrite the value of "B" at index 0.
                            index = late_get(late_get(param_obj, "state_names"), "length");
                            for (jj = 0; less.EvaluateRelational(jj, late_get(late_get(param_obj, "state_names"), "length")) < 0; jj = jj + 1)
                            {
                                if (equality.EvaluateEquality(late_get_item(param_obj, "state_names", jj), late_get_item(reg_obj, "state_names", ii)))
                                {
                                    index = jj;
                                    break;
                                }

                            }
                            Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(late_get(param_obj, "state_names"), new object[]{index}, late_get_item(reg_obj, "state_names", ii));
                            Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(late_get(param_obj, "state_values"), new object[]{index}, late_get_item(reg_obj, "state_values", ii));
                            ii = ii + 1;
                        }

                    }
                    late_call(param_list, "Remove", a_reg);
                }
                else
                {
                    // With no usable standard definition, the entry is kept and a_replacement is
                    // assigned through param_list's indexed Key property for a_reg.
                    Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(late_get(param_list, "Key"), new object[]{a_reg}, a_replacement);
                }
            }

        }
        // retval is never changed after it is set, so the method returns true on every path that
        // completes.
        return retval;
    }

    /// <summary>
    /// Supplies the VsaEngine through the INeedEngine interface; every conversion and late-bound
    /// call in this file depends on it.
    /// </summary>
    private Microsoft.JScript.Vsa.VsaEngine late_engine()
    {
        return ((Microsoft.JScript.INeedEngine)this).GetEngine();
    }

    /// <summary>
    /// Reads a_obj.a_name[a_index]; with the brackets argument set to true, Call indexes the member
    /// instead of invoking it.
    /// </summary>
    private object late_get_item(object a_obj, string a_name, object a_index)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, late_engine());
        return binding.Call(new object[]{a_index}, false, true, late_engine());
    }

    /// <summary>
    /// Invokes the method a_name on a_obj with the given arguments, as a_obj.a_name(...) would in
    /// JScript.
    /// </summary>
    private object late_call(object a_obj, string a_name, params object[] a_args)
    {
        Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
        binding.obj = Microsoft.JScript.Convert.ToObject(a_obj, late_engine());
        return binding.Call(a_args, false, false, late_engine());
    }

    /// <summary>
    /// Calls a_func as a value with a single argument and a_this as its this object; the code above
    /// uses it to fetch parameter entries by key from param_list and param_list_std.
    /// </summary>
    private object late_call_value(object a_this, object a_func, object a_arg)
    {
        return Microsoft.JScript.LateBinding.CallValue(a_this, a_func, new object[]{a_arg}, false, false, late_engine());
    }
}


}
