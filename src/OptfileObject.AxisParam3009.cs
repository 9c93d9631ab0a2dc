/*
 * Reads an axis parameter definition from an XML element into the converter's parameter list, and
 * checks names against parameter, block and format lists without regard to case.
 * load_axis_param_3009 reads the element's attributes and its init-value and description children.
 * It creates a ParamAxisObject under the element's id if none exists yet, then sets initial data
 * and output formatting on that entry. Any exception during loading is swallowed and reported only
 * as a false return. The three lookup methods uppercase the name and return true on the first
 * entry whose uppercased name matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OptfileConverter3018
{
    public partial class OptfileObject
    {
        public virtual bool load_axis_param_3009(object a_format, object a_node)
        {
            bool success = true;
            dynamic node = a_node;
            dynamic parameters = param_list;
            object id, init_value;
            object prefix, postfix;
            object description = "";
            object axis;
            bool is_wp_axis;
            bool is_linear;
            double order;

            try
            {
                id = node.GetAttribute("id");

                prefix = StaticObject.subst2symbols(node.GetAttribute("prefix"));
                postfix = StaticObject.subst2symbols(node.GetAttribute("postfix"));

                // DBNull marks a missing init-value element, so an element that is present with
                // empty text still counts as an initial value.
                init_value = DBNull.Value;

                object outputted = node.GetAttribute("outputted");

                // A non-empty wp-axis attribute marks a workpiece axis and names it; otherwise the
                // axis attribute supplies the name.
                if ((node.GetAttribute("wp-axis")) != "")
                {
                    is_wp_axis = true;
                    axis = node.GetAttribute("wp-axis");
                }
                else
                {
                    is_wp_axis = false;
                    axis = node.GetAttribute("axis");
                }
                // A non-empty linear attribute gives the order. Otherwise rotary must hold an
                // integer: if it is empty or not numeric, Convert.ToInt32 throws, the catch
                // returns false, and nothing has been added to the list yet.
                if ((node.GetAttribute("linear")) != "")
                {
                    is_linear = true;
                    order = Convert.ToInt32(node.GetAttribute("linear"));
                }
                else
                {
                    is_linear = false;
                    order = Convert.ToInt32(node.GetAttribute("rotary"));
                }
                XmlNode ref_node = node.SelectSingleNode("./pmp:init-value", NamespaceManager);
                
                if (ref_node != null)
                {
                    init_value = ref_node.InnerText;
                }

                ref_node = node.SelectSingleNode("./pmp:description", NamespaceManager);
                if (ref_node != null)
                {
                    description = ref_node.InnerText;
                }
                

                // An existing entry with the same id is kept rather than replaced, but the
                // assignments below still overwrite its format, prefix and postfix.
                if (!parameters.Contains(id))
                {
                    parameters.Add(id, new ParamAxisObject(axis,
                                                           is_linear ? "linear" : "rotary",
                                                           order,
                                                           is_wp_axis,
                                                           description));
                }

                if (init_value != DBNull.Value)
                {
                    // The OR keeps any flags already set on the entry while adding the init flag;
                    // the outputted attribute text becomes its init mode.
                    parameters[id].state = parameters[id].state | ParamObject.PFLAG_INIT;
                    parameters[id].init_data = init_value;
                    parameters[id].init_mode = outputted;
                }

                parameters[id].format = a_format;
                parameters[id].prefix = prefix;
                parameters[id].postfix = postfix;
            }
            catch (Exception e)
            {
                success = false;
            }
            return success;
        }
        #region bonus functions
        public virtual bool param_name_exists(object a_name)
        {
            dynamic value;
            // Both sides are uppercased, so the match ignores case: for example, "feed" matches a
            // parameter named "Feed".
            a_name = a_name.ToString().ToUpper();
            value = null;
            System.Collections.IEnumerator std_param_enumerator = ((System.Collections.IEnumerable)((dynamic)s_global_data.param_list_std).Values).GetEnumerator();
            while (std_param_enumerator.MoveNext())
            {
                value = std_param_enumerator.Current;
                // Standard entries of type USER, UGROUP or STRUCT are not counted as existing
                // names, and standard entries with a null name are skipped.
                if ((value.type == "USER") || (value.type == "UGROUP") || (value.type == "STRUCT"))
                {
                    continue;
                }
                if (value.name != null)
                {
                    if (value.name.ToUpper() == (string)a_name)
                    {
                        return true;
                    }
                }
            }

            value = null;
            // Only after the standard list finds no match is this object's own param_list
            // searched.
            System.Collections.IEnumerator param_enumerator = ((System.Collections.IEnumerable)((dynamic)param_list).Values).GetEnumerator();
            while (param_enumerator.MoveNext())
            {
                value = param_enumerator.Current;
                if (value.name.ToUpper() == (string)a_name)
                {
                    return true;
                }
            }
            return false;
        }
        public virtual bool command_name_exists(object a_name)
        {
            dynamic value;
            a_name = a_name.ToString().ToUpper();
            value = null;
            // Standard blocks are searched before this object's block_list, and the first match in
            // either returns true.
            System.Collections.IEnumerator std_block_enumerator = ((System.Collections.IEnumerable)((dynamic)s_global_data.block_list_std).Values).GetEnumerator();
            while (std_block_enumerator.MoveNext())
            {
                value = std_block_enumerator.Current;
                if (value.name.ToUpper() == (string)a_name)
                {
                    return true;
                }
            }

            value = null;
            System.Collections.IEnumerator block_enumerator = ((System.Collections.IEnumerable)((dynamic)block_list).Values).GetEnumerator();
            while (block_enumerator.MoveNext())
            {
                value = block_enumerator.Current;
                if (value.name.ToUpper() == (string)a_name)
                {
                    return true;
                }
            }
            return false;
        }
        public virtual bool format_name_exists(object a_name)
        {
            dynamic value;
            a_name = a_name.ToString().ToUpper();
            value = null;

            // Only this object's format_list is searched; unlike the other two lookups, no
            // standard global list is consulted.
            System.Collections.IEnumerator format_enumerator = ((System.Collections.IEnumerable)((dynamic)format_list).Values).GetEnumerator();
            while (format_enumerator.MoveNext())
            {
                value = format_enumerator.Current;
                if (value.name.ToUpper() == (string)a_name)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
