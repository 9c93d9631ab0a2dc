/*
 * Parses a compact format definition string into a FormatObject. It also answers two small
 * lookups: whether a command code is skipped, and the next unused format id. All value access goes
 * through JScript late binding and loose equality, using the script engine obtained from this
 * object, and that engine is also handed to each new FormatObject. The parser reads four flag
 * characters and splits the rest into metric and imperial parts with MIInfixPattern. It picks one
 * part as active from output_units and decodes the parts with EncodedValuePattern.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{

    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Fetches the engine through the INeedEngine interface on every access; member_value and
        /// each new FormatObject depend on it.
        /// </summary>
        private VsaEngine script_engine
        {
            get { return ((INeedEngine)this).GetEngine(); }
        }

        /// <summary>
        /// Reads a property by name through JScript late binding, after wrapping the target as a
        /// script object bound to the current engine.
        /// </summary>
        private object member_value(object target, string member_name)
        {
            LateBinding binding = new LateBinding(member_name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, script_engine);
            return binding.GetNonMissingValue();
        }

        /// <summary>
        /// Passes "Groups" and the index to call_member and reads Value from the result, as with
        /// Groups[index].Value on a regex match.
        /// </summary>
        private object group_value(object match, int index)
        {
            return member_value(call_member(match, "Groups", index), "Value");
        }

        /// <summary>
        /// Uses JScript loose equality (==), so type conversion applies: the number 1 equals the
        /// string "1".
        /// </summary>
        private static bool script_equals(object left, object right)
        {
            return new Equality((int)JSToken.Equal).EvaluateEquality(left, right);
        }

        public virtual FormatObject create_format_from_string_1700(object a_name, object a_definition)
        {
            FormatObject format;
            object definition_tail;
            object spec_match_all;
            object metric_spec;
            object imperial_spec;
            object active_spec;
            object spec_match;
            format = new FormatObject(a_name);
            ((INeedEngine)format).SetEngine(script_engine);
            // Character 1 selects output_to_tape: '-' gives 1, 'M' gives 2 and 'Q' gives 3. Any
            // other character leaves the value the new FormatObject already holds.
            if (script_equals(call_member(a_definition, "charAt", 1), "-"))
            {
                format.output_to_tape = 1;
            }
            else
            {
                if (script_equals(call_member(a_definition, "charAt", 1), "M"))
                {
                    format.output_to_tape = 2;
                }
                else
                {
                    if (script_equals(call_member(a_definition, "charAt", 1), "Q"))
                    {
                        format.output_to_tape = 3;
                    }
                }
            }
            format.dependency = script_equals(call_member(a_definition, "charAt", 2), "D") ? 2 : 0;
            format.incremental = script_equals(call_member(a_definition, "charAt", 3), "I") ? 1 : 0;
            format.sign = System.Convert.ToInt32(call_member(a_definition, "charAt", 0));
            // The first four characters are flags. The rest holds a metric part and an imperial
            // part, split by MIInfixPattern into groups 1 and 2.
            definition_tail = call_member(a_definition, "substr", 4);
            spec_match_all = call_member(StaticObject.MIInfixPattern, "Match", definition_tail);
            metric_spec = group_value(spec_match_all, 1);
            imperial_spec = group_value(spec_match_all, 2);
            // The metric part becomes active when output_units equals "MM" or the imperial part is
            // the marker "-the same"; the shared formatting fields below come from it.
            if (script_equals(output_units, "MM") || script_equals(imperial_spec, "-the same"))
            {
                active_spec = metric_spec;
            }
            else
            {
                active_spec = imperial_spec;
            }
            spec_match = call_member(StaticObject.EncodedValuePattern, "Match", active_spec);
            // The first four characters of the active spec map out of order: index 0 is
            // lead_zeros, 1 is int_zero, 2 is trail_zeros and 3 is dec_zero.
            format.lead_zeros = System.Convert.ToInt32(call_member(active_spec, "charAt", 0));
            format.trail_zeros = System.Convert.ToInt32(call_member(active_spec, "charAt", 2));
            format.int_zero = System.Convert.ToInt32(call_member(active_spec, "charAt", 1));
            format.dec_zero = System.Convert.ToInt32(call_member(active_spec, "charAt", 3));
            format.exponent = System.Convert.ToInt32(group_value(spec_match, 3));
            // Group 4 is swapped into width_mode: 2 becomes 0, 0 becomes 2, and 1 stays 1. Any
            // other value leaves width_mode unchanged.
            if (System.Convert.ToInt32(group_value(spec_match, 4)) == 2)
            {
                format.width_mode = 0;
            }
            else
            {
                if (System.Convert.ToInt32(group_value(spec_match, 4)) == 0)
                {
                    format.width_mode = 2;
                }
                else
                {
                    if (System.Convert.ToInt32(group_value(spec_match, 4)) == 1)
                    {
                        format.width_mode = 1;
                    }
                }
            }
            format.width = System.Convert.ToInt32(group_value(spec_match, 6));
            format.dec_sep = System.Convert.ToInt32(group_value(spec_match, 2));
            // The metric zero string, decimal places and scale always come from the metric part,
            // whichever spec is active.
            spec_match = call_member(StaticObject.EncodedValuePattern, "Match", metric_spec);
            format.metr_zero_string = group_value(spec_match, 1);
            format.metr_dec_places = System.Convert.ToInt32(group_value(spec_match, 5));
            format.metr_scale = StaticObject.string_to_double(group_value(spec_match, 7));
            // When the imperial part is "-the same", spec_match still holds the metric match, so
            // the imperial fields below copy the metric ones.
            if (!script_equals(imperial_spec, "-the same"))
            {
                spec_match = call_member(StaticObject.EncodedValuePattern, "Match", imperial_spec);
            }
            format.imper_zero_string = group_value(spec_match, 1);
            format.imper_dec_places = System.Convert.ToInt32(group_value(spec_match, 5));
            format.imper_scale = StaticObject.string_to_double(group_value(spec_match, 7));
            return format;
        }

        /// <summary>
        /// Only a code loosely equal to "CW" is reported as skipped; every other code returns
        /// false.
        /// </summary>
        public virtual bool skip_command(object code)
        {
            bool skipped;
            skipped = false;
            if (script_equals(code, "CW"))
            {
                skipped = true;
            }
            return skipped;
        }

        /// <summary>
        /// Counts up from 0 while the id is below format_list.Count and already contained. For
        /// example, contents 0, 1, 3 with Count 3 stop at 2. Contents 0, 1, 2 stop at 3, because
        /// the Count bound ends the loop. An empty list gives 0.
        /// </summary>
        public virtual int free_format_id()
        {
            int format_id;
            Relational less_than = new Relational((int)JSToken.LessThan);
            format_id = 0;
            while ((less_than.EvaluateRelational(format_id, member_value(format_list, "Count")) < 0) && Microsoft.JScript.Convert.ToBoolean(call_member(format_list, "Contains", format_id), true))
            {
                format_id = checked(format_id + 1);
            }
            return format_id;
        }

    } 
    
} 
