/*
 * Reads one parameter definition node into the shared param_list. It can produce a group, a copy
 * of a standard parameter, or a user parameter. Group nodes copy the standard entry or create a
 * new group, then record each group-value state and any init state. Other nodes copy a standard
 * entry or create a user parameter, moving user ids that clash with standard ids to a free id
 * through param_replacements. The entry stored under the final id then gets the given format and
 * the node's prefix. Any exception is caught and turned into a false result.
 */
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace OptfileConverter3018
{
    public partial class OptfileObject
    {
        /// <summary>
        /// Returns true on success, and also when a clashing user id that was already replaced is
        /// skipped early. In that case format and prefix are not touched.
        /// </summary>
        public virtual bool load_param_3000(object a_format, object a_node)
        {
            bool result;
            int index;
            dynamic node = a_node;
            dynamic list = param_list;
            dynamic replacements = param_replacements;
            dynamic std_list;
            dynamic group_nodes;
            dynamic description_node;
            dynamic init_value_node;
            dynamic param;
            Boolean is_user_param;
            Object param_id;
            Object param_name;
            Object param_prefix;
            dynamic param_type;
            Object param_description;
            Object param_outputted;
            try
            {
                result = true;
                std_list = s_global_data.param_list_std;
                // Only an element named exactly "pmp:user-param" counts as a user parameter. For
                // any other element, a standard id means the standard entry is copied.
                is_user_param = ((node.Name == "pmp:user-param") ? true : false);
                param_id = node.GetAttribute("id");
                param_name = correct_user_param_name(node.GetAttribute("name"));
                param_prefix = StaticObject.subst2symbols(node.GetAttribute("prefix"));
                param_type = node.GetAttribute("type");
                param_description = "";
                param_outputted = node.GetAttribute("outputted");
                // An empty type attribute falls back to "r".
                if (param_type == "")
                {
                    param_type = "r";
                }
                if (node.GetAttribute("group") == "true")
                {
                    // Groups take a copy of the standard entry so later state and description
                    // changes leave the shared standard list untouched. A group already in the
                    // list is not added again; its states, format and prefix are updated below.
                    if (!(list.Contains(param_id)))
                    {
                        if (std_list.Contains(param_id))
                        {
                            list.Add(param_id, std_list[param_id].copy());
                        }
                        else
                        {
                            list.Add(param_id, new ParamGroupObject(param_name, "UGROUP", false, 11, ""));
                        }
                    }
                    param = list[param_id];
                    group_nodes = node.SelectNodes("./pmp:group-value", NamespaceManager);
                    if (group_nodes != null)
                    {
                        index = 0;
                        while (index < group_nodes.Count)
                        {
                            add_group_state_value(param, group_nodes[index].GetAttribute("state"), group_nodes[index].InnerText);
                            // Any non-empty init attribute marks this group-value's state as the
                            // initial one. If several values carry it, each overwrites init_data
                            // and init_mode, so the last one wins.
                            if (group_nodes[index].GetAttribute("init") != "")
                            {
                                // ORs the init flag into the existing state bits, so other flags
                                // set on the copied entry are kept.
                                param.state = Microsoft.JScript.Convert.ToInt32(param.state) | ParamObject.PFLAG_INIT;
                                param.init_data = group_nodes[index].GetAttribute("state");
                                param.init_mode = param_outputted;
                            }
                            index++;
                        }
                    }
                    description_node = node.SelectSingleNode("./pmp:description", NamespaceManager);
                    if (description_node != null)
                    {
                        param.description = description_node.InnerText;
                    }
                }
                else
                {
                    description_node = node.SelectSingleNode("./pmp:description", NamespaceManager);
                    if (description_node != null)
                    {
                        param_description = description_node.InnerText;
                    }
                    if (!(list.Contains(param_id)))
                    {
                        // The copied standard entry takes its description from the node. If the
                        // node has no description element, the description becomes the empty
                        // string.
                        if (std_list.Contains(param_id) && !(is_user_param))
                        {
                            list.Add(param_id, std_list[param_id].copy());

                            param = list[param_id];
                            param.description = param_description;
                        }
                        else
                        {
                            // A user parameter whose id is also a standard id must not reuse that
                            // id.
                            if (std_list.Contains(param_id))
                            {
                                if (replacements.Contains(param_id))
                                {
                                    // A replacement for this id already exists, so this node is
                                    // dropped without adding or updating anything.
                                    return result;
                                }
                                else
                                {
                                    // From here on, param_id is the free id. The new entry and the
                                    // later lookups for init value, format and prefix all use it.
                                    replacements.Add(param_id, get_free_param_id_new(s_global_data.param_list_std));
                                    param_id = replacements[param_id];
                                }
                            }
                            list.Add(param_id, new ParamObject(param_name, "USER", param_type, false, 11, param_description));
                        }
                    }
                    // This step runs even when the id was already in the list. In that case the
                    // node's description is ignored, and only the init value, format and prefix
                    // are applied.
                    init_value_node = node.SelectSingleNode("./pmp:init-value", NamespaceManager);
                    if (init_value_node != null)
                    {
                        param = list[param_id];
                        param.state = Microsoft.JScript.Convert.ToInt32(param.state) | ParamObject.PFLAG_INIT;
                        param.init_data = init_value_node.InnerText;
                        param.init_mode = param_outputted;
                    }
                }
                param = list[param_id];
                param.format = a_format;
                param.prefix = param_prefix;
            }
            catch (System.Exception)
            {
                // Errors from dynamic member access or duplicate keys end here. The list may then
                // keep an entry that was only partly set up.
                result = false;
            }
            return result;
        }
    }
}
