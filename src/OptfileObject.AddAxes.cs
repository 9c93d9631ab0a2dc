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
        /// Renames a register everywhere it appears in each command of each frame: the code, the
        /// value (only for value types 2 and 4), and the key in links.
        /// </summary>
        public virtual void replace_param_in_frame_list(object a_frame_list, object a_old_reg, object a_new_reg) 
        {
            dynamic frames = a_frame_list;
            for (var i = 0; i < frames.length; i++) 
            {
                for (var j = 0; j < frames[i].items_list.length; j++) 
                {
                    var cmd = frames[i].items_list[j];
                    if (Microsoft.JScript.Equality.JScriptEquals(cmd.code, a_old_reg)) 
                    {
                        cmd.code = a_new_reg;
                    }
                    if (cmd.value_type == 2 || cmd.value_type == 4) 
                    {
                        if (Microsoft.JScript.Equality.JScriptEquals(cmd.value, a_old_reg)) 
                        {
                            cmd.value = a_new_reg;
                        }
                    }
                    if (cmd.links.Contains(a_old_reg)) 
                    {
                        // The entry is added under the new key before the old key is removed,
                        // because the value is read through the old key.
                        cmd.links.Add(a_new_reg, cmd.links[a_old_reg]);
                        cmd.links.Remove(a_old_reg);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a parameter pair for every axis in the kinematic chain, then points AZ/WA, EL/WE
        /// and SA at the new rotary entries. Any exception, including a bad cast of mtd_data,
        /// returns false, and the parameters added before the failure stay in param_list.
        /// </summary>
        public virtual bool add_axes() 
        {
            var res = true;
            var rot_axes = new List<object>();
            object a_b_wp_axis = "";
            dynamic parameters = param_list;
            object axz_name = null;
            object axx_name = null;
            object axa_name = null;
            object ayz_name = null;
            object ayx_name = null;
            // Prefixes are read here, before the old parameters are replaced or removed below.
            if (parameters.Contains("AZ")) 
            {
                axz_name = parameters["AZ"].prefix;
            }
            if (parameters.Contains("EL")) 
            {
                axx_name = parameters["EL"].prefix;
            }
            if (parameters.Contains("SA")) 
            {
                axa_name = parameters["SA"].prefix;
            }
            if (parameters.Contains("WA")) 
            {
                ayz_name = parameters["WA"].prefix;
            }
            if (parameters.Contains("WE")) 
            {
                ayx_name = parameters["WE"].prefix;
            }
            try 
            {
                var reader = new domKinematicsReader((INotifier)null);
                var doc = (XmlDocument)this.mtd_data;
                var doc_m = reader.Read(doc, true);
                var cou_l = 0;
                var cou_r = 0;
                rot_axes = new List<object>();
                // Axes are numbered from 1 separately per type. Each rotary axis adds two keys to
                // rot_axes, its plain entry at index 2k and its WP entry at 2k+1.
                foreach (IAxis axis in doc_m.AxisChain) 
                {
                    switch(axis.Type)
                    {
                        case Delcam.Postprocessor.Dom.Kinematics.eAxisType.atlinear: 
                            cou_l += 1;
                            add_single_axis(axis.Name, "linear", cou_l, false, "");
                            add_single_axis(axis.Name, "linear", cou_l, true, "");
                            break;
                        case Delcam.Postprocessor.Dom.Kinematics.eAxisType.atrotary: 
                            cou_r += 1;
                            // DBNull means no prefix is set, so the entry keeps the empty prefix
                            // it was created with.
                            a_b_wp_axis = DBNull.Value;
                            if (cou_r == 1) 
                            {
                                a_b_wp_axis = axz_name;
                            }
                            if (cou_r == 2) 
                            {
                                a_b_wp_axis = axx_name;
                            }
                            if (cou_r == 3) 
                            {
                                a_b_wp_axis = axa_name;
                            }
                            // On these layouts the first and second rotary swap roles, so each
                            // keeps the prefix of the parameter it will replace.
                            if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                            {
                                if (cou_r == 1) 
                                {
                                    a_b_wp_axis = axx_name;
                                }
                                if (cou_r == 2) 
                                {
                                    a_b_wp_axis = axz_name;
                                }
                            }
                            rot_axes.Add(add_single_axis(axis.Name, "rotary", cou_r, false, a_b_wp_axis));
                            a_b_wp_axis = DBNull.Value;
                            if (cou_r == 1) 
                            {
                                a_b_wp_axis = ayz_name;
                            }
                            if (cou_r == 2) 
                            {
                                a_b_wp_axis = ayx_name;
                            }
                            if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                            {
                                if (cou_r == 1) 
                                {
                                    a_b_wp_axis = ayx_name;
                                }
                                if (cou_r == 2) 
                                {
                                    a_b_wp_axis = ayz_name;
                                }
                            }
                            rot_axes.Add(add_single_axis(axis.Name, "rotary", cou_r, true, a_b_wp_axis));
                            break;
                    }
                }
                // With start_axis 2, AZ/WA take rot_axes[2] and [3] (second rotary), and EL/WE
                // take [0] and [1] (first rotary).
                var start_axis = 0;
                if (Equals(mtd_type, "5axis_table_head") || Equals(mtd_type, "5axis_table_table")) 
                {
                    start_axis = 2;
                }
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
                    // Only the plain entry of the third rotary is used; its WP entry at index 5 is
                    // never mapped.
                    replace_param("SA", rot_axes[4]);
                }
            }
            catch (Exception)
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Returns the new parameter key. The fourth argument marks the WP variant.
        /// </summary>
        public virtual object add_single_axis(object a_axis_name, object a_axis_type, object a_axis_number, object a_b_wp_axis, object a_prefix) 
        {
            object res;
            dynamic parameters = param_list;
            object key = get_free_param_id("PARAM_AXIS");
            parameters.Add(key, new ParamAxisObject(a_axis_name, a_axis_type, a_axis_number, a_b_wp_axis, ""));
            // A null prefix from an absent old parameter is not DBNull, so it is still assigned.
            if (a_prefix != DBNull.Value) 
            {
                parameters[key].prefix = a_prefix;
            }
            res = key;
            return res;
        }
    }
}
