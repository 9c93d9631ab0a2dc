/*
 * Builds the axis parameters of the option file from the machine kinematics held in mtd_data.
 * add_axes walks the axis chain and has add_single_axis create a plain and a workplane parameter
 * for each linear and rotary axis. It then maps the rotary ones onto the AZ, WA, EL, WE and SA
 * angle parameters, and removes any angle slot the machine has no axis for. The new parameters
 * inherit the prefixes of the existing angle parameters, which are read before that mapping.
 * replace_param_in_frame_list renames a register throughout a frame list's item codes, values and
 * links.
 */
using System;
using System.Collections.Generic;
using Delcam.Postprocessor.Dom.Fundamental;
using Delcam.Postprocessor.Dom.Kinematics;
using System.Xml;

namespace OptfileConverter3018
{
    public partial class OptfileObject
    {
        /// <summary>
        /// Checks every item of every frame. Codes are matched with JScript equality, so values
        /// that compare equal under JScript rules match even when their types differ.
        /// </summary>
        public virtual void replace_param_in_frame_list(object a_frame_list, object a_old_reg, object a_new_reg) 
        {
            dynamic frames = a_frame_list;
            for (var i = 0; i < frames.length; i++) 
            {
                for (var j = 0; j < frames[i].items_list.length; j++) 
                {
                    var item = frames[i].items_list[j];
                    if (Microsoft.JScript.Equality.JScriptEquals(item.code, a_old_reg)) 
                    {
                        item.code = a_new_reg;
                    }
                    // The value is compared with the old register only for value_type 2 or 4.
                    if (item.value_type == 2 || item.value_type == 4) 
                    {
                        if (Microsoft.JScript.Equality.JScriptEquals(item.value, a_old_reg)) 
                        {
                            item.value = a_new_reg;
                        }
                    }
                    // The link is rekeyed: the entry under the old register is copied to the new
                    // key, keeping its value, and then the old key is dropped.
                    if (item.links.Contains(a_old_reg)) 
                    {
                        item.links.Add(a_new_reg, item.links[a_old_reg]);
                        item.links.Remove(a_old_reg);
                    }
                }
            }
        }

        public virtual bool add_axes() 
        {
            var result = true;
            var rot_axes = new List<object>();
            object prefix = "";
            dynamic parameters = param_list;
            // The prefixes are captured up front because these angle parameters are replaced or
            // removed later in this method. A missing parameter leaves its prefix null.
            object az_prefix = null;
            object el_prefix = null;
            object sa_prefix = null;
            object wa_prefix = null;
            object we_prefix = null;
            if (parameters.Contains("AZ")) 
            {
                az_prefix = parameters["AZ"].prefix;
            }
            if (parameters.Contains("EL")) 
            {
                el_prefix = parameters["EL"].prefix;
            }
            if (parameters.Contains("SA")) 
            {
                sa_prefix = parameters["SA"].prefix;
            }
            if (parameters.Contains("WA")) 
            {
                wa_prefix = parameters["WA"].prefix;
            }
            if (parameters.Contains("WE")) 
            {
                we_prefix = parameters["WE"].prefix;
            }
            try 
            {
                // Any exception from reading the kinematics or editing parameters makes the method
                // return false. Axis parameters already added are not rolled back.
                var reader = new domKinematicsReader((INotifier)null);
                var machine = reader.Read((XmlDocument)this.mtd_data, true);
                var linear_count = 0;
                var rotary_count = 0;
                rot_axes = new List<object>();
                foreach (IAxis axis in machine.AxisChain) 
                {
                    // Each axis yields two parameters, a non-workplane one and a workplane one.
                    // Linear and rotary axes are numbered by separate counters.
                    switch(axis.Type)
                    {
                        case Delcam.Postprocessor.Dom.Kinematics.eAxisType.atlinear: 
                            linear_count += 1;
                            add_single_axis(axis.Name, "linear", linear_count, false, "");
                            add_single_axis(axis.Name, "linear", linear_count, true, "");
                            break;
                        case Delcam.Postprocessor.Dom.Kinematics.eAxisType.atrotary: 
                            rotary_count += 1;
                            // DBNull means "no prefix", so add_single_axis keeps the default.
                            // Rotary axes beyond the third keep this value.
                            prefix = DBNull.Value;
                            if (rotary_count == 1) 
                            {
                                prefix = az_prefix;
                            }
                            if (rotary_count == 2) 
                            {
                                prefix = el_prefix;
                            }
                            if (rotary_count == 3) 
                            {
                                prefix = sa_prefix;
                            }
                            // For the two table machine types, the first two rotary axes swap
                            // roles: axis 1 takes the EL prefix and axis 2 the AZ prefix.
                            if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                            {
                                if (rotary_count == 1) 
                                {
                                    prefix = el_prefix;
                                }
                                if (rotary_count == 2) 
                                {
                                    prefix = az_prefix;
                                }
                            }
                            // rot_axes fills in pairs in chain order: indexes 0 and 1 hold rotary
                            // 1 (plain, then workplane), 2 and 3 hold rotary 2, and 4 and 5 hold
                            // rotary 3.
                            rot_axes.Add(add_single_axis(axis.Name, "rotary", rotary_count, false, prefix));
                            prefix = DBNull.Value;
                            if (rotary_count == 1) 
                            {
                                prefix = wa_prefix;
                            }
                            if (rotary_count == 2) 
                            {
                                prefix = we_prefix;
                            }
                            if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                            {
                                if (rotary_count == 1) 
                                {
                                    prefix = we_prefix;
                                }
                                if (rotary_count == 2) 
                                {
                                    prefix = wa_prefix;
                                }
                            }
                            rot_axes.Add(add_single_axis(axis.Name, "rotary", rotary_count, true, prefix));
                            break;
                    }
                }
                var start_axis = 0;
                // start_axis mirrors the prefix swap. With start_axis 2, AZ and WA take indexes 2
                // and 3 (the second rotary axis), while EL and WE take 0 and 1 (the first).
                if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                {
                    start_axis = 2;
                }
                // Fewer than 2 keys means there are no rotary axes, fewer than 4 means at most
                // one, and fewer than 6 means at most two. Each missing level removes its angle
                // parameters.
                if (rot_axes.Count < 2) 
                {
                    remove_param_ex("AZ", "Primary Angle", "r");
                    remove_param_ex("WA", "Primary WP Angle", "r");
                }
                else 
                {
                    replace_param("AZ", rot_axes[0 + start_axis]);
                    replace_param("WA", rot_axes[1 + start_axis]);
                }
                if (rot_axes.Count < 4) 
                {
                    remove_param_ex("EL", "Secondary Angle", "r");
                    remove_param_ex("WE", "Secondary WP Angle", "r");
                }
                else 
                {
                    replace_param("EL", rot_axes[2 - start_axis]);
                    replace_param("WE", rot_axes[3 - start_axis]);
                }
                if (rot_axes.Count < 6) 
                {
                    remove_param_ex("SA", "Third Angle", "r");
                }
                else 
                {
                    // SA has no workplane counterpart, so index 5 is never mapped.
                    replace_param("SA", rot_axes[4]);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public virtual object add_single_axis(object a_axis_name, object a_axis_type, object a_axis_number, object a_b_wp_axis, object a_prefix) 
        {
            dynamic parameters = param_list;
            // The parameter is stored under a fresh id, and that id is returned so add_axes can
            // collect it for the angle mapping.
            object key = get_free_param_id("PARAM_AXIS");
            parameters.Add(key, new ParamAxisObject(a_axis_name, a_axis_type, a_axis_number, a_b_wp_axis, ""));
            // Only DBNull skips the override. A null prefix from a missing angle parameter is
            // still assigned.
            if (a_prefix != DBNull.Value) 
            {
                parameters[key].prefix = a_prefix;
            }
            return key;
        }
    }
}
