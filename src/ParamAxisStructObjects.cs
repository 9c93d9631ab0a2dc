/*
 * Defines an axis parameter and a structure command. The axis constructor derives the display name
 * from the axis name and a work-piece flag, and copy rebuilds an axis through that constructor.
 * The clear methods drop only the lowest bit of state and reset the content fields. The copy
 * methods give the new object its own lists, while the elements in those lists stay shared with
 * the source.
 */
using System;
using System.Collections;

namespace OptfileConverter3018
{
    [Serializable]
    public class ParamAxisObject
    {
        public object state = 0;
        public object name = "";
        public object type = "AXIS";
        public object value_type = "r";
        public object description = "";
        public object prefix = "";
        public object postfix = "";
        public object format = 0;
        public object param_group = 10;
        public object init_data = DBNull.Value;
        public object init_mode = 0;
        public object axis_name = "";
        public object axis_type = "linear";
        public object axis_number = 0;
        public object axis_place = "";
        /// <summary>
        /// Each instance gets its own three-element list, and clear and copy both replace these
        /// lists rather than editing them.
        /// </summary>
        public object axis_vector = new ArrayList { 0, 0, 1 };
        public object axis_origin = new ArrayList { 0, 0, 0 };
        public object axis_limits = new ArrayList { -999999, 0, 999999 };
        public object is_wp_axis = false;

        /// <summary>
        /// The flag counts as work-piece only when it converts to the number 1, so both true and 1
        /// select the "WP Machine " prefix, while false, 0 or 2 select "Machine ".
        /// </summary>
        public ParamAxisObject(object a_s_name, object a_s_type, object a_n_number, object a_b_wp_axis, object a_s_desc)
        {
            if (Microsoft.JScript.Convert.ToNumber(a_b_wp_axis) == 1)
            {
                name = "WP Machine " + Microsoft.JScript.Convert.ToString(a_s_name, true);
            }
            else
            {
                name = "Machine " + Microsoft.JScript.Convert.ToString(a_s_name, true);
            }

            // Only a value whose script type is "undefined" falls back to an empty description;
            // anything else is converted to a string.
            if (Microsoft.JScript.Typeof.JScriptTypeof(a_s_desc) != "undefined")
            {
                description = Microsoft.JScript.Convert.ToString(a_s_desc, true);
            }
            else
            {
                description = "";
            }

            axis_name = Microsoft.JScript.Convert.ToString(a_s_name, true);
            axis_type = Microsoft.JScript.Convert.ToString(a_s_type, true);
            axis_number = System.Convert.ToInt32(a_n_number);
            if (Microsoft.JScript.Convert.ToNumber(a_b_wp_axis) == 1)
            {
                is_wp_axis = true;
            }
            else
            {
                is_wp_axis = false;
            }
        }

        public virtual void clear()
        {
            // ANDing with -2 clears only bit 0 and keeps the others, so a state of 5 becomes 4.
            state = System.Convert.ToInt32(state) & -2;
            description = "";
            prefix = "";
            postfix = "";
            format = 0;
            init_data = DBNull.Value;
            init_mode = 0;
            axis_name = "";
            // Resets to an empty string rather than the "linear" field default; name, type,
            // value_type, param_group and is_wp_axis are left untouched.
            axis_type = "";
            axis_number = 0;
            axis_place = "";
            axis_vector = new ArrayList { 0, 0, 1 };
            axis_origin = new ArrayList { 0, 0, 0 };
            axis_limits = new ArrayList { -999999, 0, 999999 };
        }

        /// <summary>
        /// The name is rebuilt from axis_name and is_wp_axis, so a name set independently of
        /// axis_name is not carried over; type, value_type and param_group take their field
        /// defaults.
        /// </summary>
        public virtual ParamAxisObject copy()
        {
            ParamAxisObject result = new ParamAxisObject(axis_name, axis_type, axis_number, is_wp_axis, description);
            result.state = System.Convert.ToInt32(state);
            result.prefix = Microsoft.JScript.Convert.ToString(prefix, true);
            result.postfix = Microsoft.JScript.Convert.ToString(postfix, true);
            result.format = System.Convert.ToInt32(format);
            result.init_data = init_data;
            result.init_mode = System.Convert.ToInt32(init_mode);
            result.axis_place = axis_place;
            // New ArrayLists hold the same elements, so editing a copy's vector, origin or limits
            // list does not change the source.
            result.axis_vector = new ArrayList((ICollection)axis_vector);
            result.axis_origin = new ArrayList((ICollection)axis_origin);
            result.axis_limits = new ArrayList((ICollection)axis_limits);
            return result;
        }
    }

    [Serializable]
    public class StructObject : CommandObject
    {
        public object type = "STRUCT";
        public object value_type = "";
        public object prefix = "";
        public object postfix = "";
        public object format = 0;
        public object param_group = 0;

        /// <summary>
        /// The base constructor gets four nulls, and name and description are then set directly
        /// from the arguments without conversion.
        /// </summary>
        public StructObject(object a_s_name, object a_s_desc) : base(null, null, null, null)
        {
            name = a_s_name;
            description = a_s_desc;
        }

        public override void clear()
        {
            // Drops only the lowest state bit, as ParamAxisObject.clear does.
            state = System.Convert.ToInt32(state) & -2;
            ((IList)frames_list).Clear();
            description = "";
        }

        public override object copy()
        {
            StructObject result = new StructObject(name, description);
            // Gives the copy its own list holding the same frame objects, so clearing the copy's
            // list leaves the source's frames_list intact; state and the type fields take their
            // defaults.
            result.frames_list = new ArrayList((ICollection)frames_list);
            return result;
        }
    }
}
