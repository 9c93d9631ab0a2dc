/*
 * Parses a format definition string against a shared regex, registers the parsed format under a
 * free id, and binds that id plus a symbol prefix to each parameter named after the definition.
 * Parameters are looked up first in this object's param_list and then in the shared standard list,
 * whose entry is copied into param_list before being updated. Every member access goes through
 * three late-binding helpers that resolve names such as Groups, split and length at run time
 * through the JScript engine. correct_user_format_name makes a format name unique by appending
 * asterisks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using OptfileConverter3018;
namespace OptfileConverter3018
{
    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Returns false only when the definition text does not match DefineFormatPattern; a matching definition
        /// always registers a format and returns true, even if no listed parameter is known.
        /// </summary>
        public virtual bool pmpCore_DefineFormat_1_7_0(object a_name, object a_text)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            object match;
            bool result;
            int format_id;
            object items;
            double i;
            // Group 1 of a successful match holds the format definition and group 2 the optional
            // parameter part.
            match = LateCallMember(StaticObject.DefineFormatPattern, "Match", a_text);
            if (!Microsoft.JScript.Convert.ToBoolean(LateGetMember(match, "Success"), true))
            {
                result = false;
            }
            else
            {
                // The id is taken before the format is stored, and the same id is written onto
                // every matched parameter below.
                format_id = free_format_id();
                object definition = LateGetMember(LateCallMember(match, "Groups", 1), "Value");
                object param_part = LateGetMember(LateCallMember(match, "Groups", 2), "Value");
                LateCallMember(format_list, "Add", format_id, create_format_from_string_1700(a_name, definition));
                // An empty parameter part binds no parameters, but the format stays registered and
                // the call still succeeds.
                if (Equality.JScriptEquals(LateGetMember(param_part, "length"), 0))
                {
                    result = true;
                }
                else
                {
                    // Each "|"-separated item must match BacktickTokenPattern; items that do not match are skipped
                    // without error.
                    items = LateCallMember(param_part, "split", "|");
                    i = 0.0;
                    while (Relational.JScriptCompare(i, LateGetMember(items, "length")) < 0)
                    {
                        // Reads items[i] through the engine's default this object, since the split
                        // result is a late-bound array indexed by a double counter.
                        object item = LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), items, new object[1] { i }, false, true, engine);
                        object item_match = LateCallMember(StaticObject.BacktickTokenPattern, "Match", item);
                        if (Microsoft.JScript.Convert.ToBoolean(LateGetMember(item_match, "Success"), true))
                        {
                            // Group 2 is the parameter name; group 1 passes through subst2symbols
                            // to become the prefix.
                            object param_name = LateGetMember(LateCallMember(item_match, "Groups", 2), "Value");
                            object prefix = StaticObject.subst2symbols(LateGetMember(LateCallMember(item_match, "Groups", 1), "Value"));
                            if (Microsoft.JScript.Convert.ToBoolean(LateCallMember(param_list, "Contains", param_name), true))
                            {
                                // An existing entry is overwritten, so a name listed twice keeps
                                // the prefix of its last occurrence.
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { param_name }, false, false, engine), "format", format_id);
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { param_name }, false, false, engine), "prefix", prefix);
                            }
                            else if (Microsoft.JScript.Convert.ToBoolean(LateCallMember(s_global_data.param_list_std, "Contains", param_name), true))
                            {
                                object stdParam = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[1] { param_name }, false, false, engine);
                                // What gets added and updated is the result of calling copy on the
                                // standard entry, so the entry in s_global_data is not itself
                                // written to; names in neither list are ignored.
                                LateCallMember(param_list, "Add", param_name, LateCallMember(stdParam, "copy"));
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { param_name }, false, false, engine), "format", format_id);
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { param_name }, false, false, engine), "prefix", prefix);
                            }
                        }
                        i += 1;
                    }
                    result = true;
                }
            }
            return result;
        }
        public virtual object correct_user_format_name(object a_name)
        {
            // Loops until the name is unused; for example, if "fmt" and "fmt*" both exist, the
            // result is "fmt**".
            while (format_name_exists(a_name))
            {
                a_name = Plus.DoOp(Microsoft.JScript.Convert.ToString(a_name, true), "*");
            }
            return a_name;
        }
        /// <summary>
        /// Converts the target to a JScript object first, so primitive values like strings expose
        /// members such as length.
        /// </summary>
        private object LateGetMember(object target, string name)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.GetNonMissingValue();
        }
        /// <summary>
        /// Resolves the named method on the converted target at run time and invokes it with the
        /// given arguments.
        /// </summary>
        private object LateCallMember(object target, string name, params object[] args)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.Call(args, false, false, engine);
        }
        /// <summary>
        /// Assigns the value to the named member of the converted target, resolved at run time.
        /// </summary>
        private void LateSetMember(object target, string name, object value)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            binding.SetValue(value);
        }
    }
}
