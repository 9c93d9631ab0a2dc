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
        /// Returns false only when the definition text does not match re48; a matching definition
        /// always registers a format and returns true, even if no listed parameter is known.
        /// </summary>
        public virtual bool pmpCore_DefineFormat_1_7_0(object a_name, object a_text)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            bool result;
            object obj;
            bool flag;
            int num;
            object array2;
            double num2;
            result = true;
            obj = LateCallMember(StaticObject.DefineFormatPattern, "Match", a_text);
            if (!Microsoft.JScript.Convert.ToBoolean(LateGetMember(obj, "Success"), true))
            {
                flag = false;
            }
            else
            {
                // The format id is taken before the format is added to format_list, and the same
                // id is written into every parameter listed below.
                num = free_format_id();
                object value = LateGetMember(LateCallMember(obj, "Groups", 1), "Value");
                object value2 = LateGetMember(LateCallMember(obj, "Groups", 2), "Value");
                LateCallMember(format_list, "Add", num, create_format_from_string_1700(a_name, value));
                object obj2 = value2;
                // An empty parameter part still registers the format; it is then simply assigned
                // to no parameter.
                if (Equality.JScriptEquals(LateGetMember(obj2, "length"), 0))
                {
                    flag = true;
                }
                else
                {
                    // Each "|"-separated item must match re10; items that do not match are skipped
                    // without error.
                    array2 = LateCallMember(obj2, "split", "|");
                    num2 = 0.0;
                    while (Relational.JScriptCompare(num2, LateGetMember(array2, "length")) < 0)
                    {
                        object item = LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), array2, new object[1] { num2 }, false, true, engine);
                        object obj3 = LateCallMember(StaticObject.BacktickTokenPattern, "Match", item);
                        if (Microsoft.JScript.Convert.ToBoolean(LateGetMember(obj3, "Success"), true))
                        {
                            object value3 = LateGetMember(LateCallMember(obj3, "Groups", 2), "Value");
                            // Group 1 becomes the prefix after subst2symbols; group 2 is the
                            // parameter name.
                            object value4 = StaticObject.subst2symbols(LateGetMember(LateCallMember(obj3, "Groups", 1), "Value"));
                            // Parameters already in this file are updated in place, so a name
                            // listed twice ends with the prefix of its last entry.
                            if (Microsoft.JScript.Convert.ToBoolean(LateCallMember(param_list, "Contains", value3), true))
                            {
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { value3 }, false, false, engine), "format", num);
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { value3 }, false, false, engine), "prefix", value4);
                            }
                            else if (Microsoft.JScript.Convert.ToBoolean(LateCallMember(s_global_data.param_list_std, "Contains", value3), true))
                            {
                                // A standard parameter is copied into this file's list before it
                                // is given the format, so the shared standard entry keeps its own
                                // format and prefix.
                                object stdParam = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[1] { value3 }, false, false, engine);
                                LateCallMember(param_list, "Add", value3, LateCallMember(stdParam, "copy"));
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { value3 }, false, false, engine), "format", num);
                                LateSetMember(LateBinding.CallValue(this, param_list, new object[1] { value3 }, false, false, engine), "prefix", value4);
                            }
                        }
                        num2 += 1;
                    }
                    flag = result;
                }
            }
            return flag;
        }
        public virtual object correct_user_format_name(object a_name)
        {
            // Appends "*" until the name is free, so "Tool" becomes "Tool*" and then "Tool**" when
            // both already exist.
            while (format_name_exists(a_name))
            {
                a_name = Plus.DoOp(Microsoft.JScript.Convert.ToString(a_name, true), "*");
            }
            return a_name;
        }
        private object LateGetMember(object target, string name)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            // The target is converted to a JScript object first, so members of CLR values such as
            // strings can be reached by their JScript names.
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.GetNonMissingValue();
        }
        private object LateCallMember(object target, string name, params object[] args)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.Call(args, false, false, engine);
        }
        private void LateSetMember(object target, string name, object value)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            binding.SetValue(value);
        }
    }
}
