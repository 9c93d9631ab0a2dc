/*
 * Writes one parameter into the XML option-file model as an element under its matching pmp:format
 * node. save_param finds that format node by the name held in format_list, decides from
 * s_global_data.param_list_std whether the parameter is a user parameter, and then builds a group,
 * axis or plain parameter element with its states, init value and description. All elements are
 * created in the urn:dorvitro namespace. Nothing is written when the format node is missing.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.JScript;

namespace OptfileConverter3018
{
	public partial class OptfileObject
	{
		public virtual void save_param(dynamic a_param_code, dynamic a_param)
		{
			// First we find the format for the specified parameter.
			dynamic l_format;
			bool l_is_user_param;
			dynamic l_param_element;
			double l_idx;
			dynamic l_group_value;

			// The XPath selects the format node whose name attribute equals the name of
			// format_list entry a_param.format.
			l_format = ((dynamic)model).SelectSingleNode((("/pmp:option-file/pmp:parameters/pmp:format[@name = \"" + ((dynamic)format_list)[a_param.format].name) + "\"]"), NamespaceManager);
			
			if (l_format != null)
			{
				l_param_element = null;
				l_is_user_param = false;
				// A code that is absent from the standard list, or whose standard type contains
				// USER or UGROUP in any case, counts as a user parameter.
				if (!(((dynamic)s_global_data.param_list_std).Contains(a_param_code)))
				{
					l_is_user_param = true;
				}
				else if (Regex.IsMatch(System.Convert.ToString(((dynamic)s_global_data.param_list_std)[a_param_code].type), "USER|UGROUP", RegexOptions.IgnoreCase))
				{
					l_is_user_param = true;
				}
				
				if (a_param.type == "GROUP" || a_param.type == "UGROUP")
				{
					if (l_is_user_param == true)
					{
						l_param_element = ((dynamic)model).CreateElement("pmp:user-group", "urn:dorvitro");
						l_param_element.SetAttribute("name", a_param.name);
						l_param_element.SetAttribute("type", a_param.value_type);
					}
					else
					{
						l_param_element = ((dynamic)model).CreateElement("pmp:group", "urn:dorvitro");
					}
				
					l_idx = 0;
					// Each state gets one group-value child. The state equal to init_data is
					// marked init="true" and also sets the group's outputted attribute. An empty
					// state value leaves that child with no text.
					while (l_idx < a_param.state_names.length)
					{
						l_group_value = l_param_element.AppendChild(((dynamic)model).CreateElement("pmp:group-value", "urn:dorvitro"));
						l_group_value.SetAttribute("state", a_param.state_names[l_idx]);
						if (Equality.JScriptEquals(a_param.state_names[l_idx], a_param.init_data))
						{
							l_group_value.SetAttribute("init", "true");
							l_param_element.SetAttribute("outputted", System.Convert.ToInt32(a_param.init_mode).ToString());
						}
						if (a_param.state_values[l_idx] != "")
						{
							l_group_value.InnerText = a_param.state_values[l_idx];
						}
						l_idx = l_idx + 1;
					}
				}
				else
				{
					if (a_param.type == "AXIS")
					{
						l_param_element = ((dynamic)model).CreateElement("pmp:param", "urn:dorvitro");
						l_param_element.SetAttribute((!a_param.is_wp_axis ? "axis" : "wp-axis"), a_param.axis_name);
						l_param_element.SetAttribute(a_param.axis_type, System.Convert.ToString(a_param.axis_number));
					}
					else if (l_is_user_param || (a_param.format != 0 || a_param.prefix != "" || a_param.postfix != "" || !Equality.JScriptEquals(a_param.init_data, DBNull.Value)))
					{
						if (l_is_user_param)
						{
							l_param_element = ((dynamic)model).CreateElement("pmp:user-param", "urn:dorvitro");
							l_param_element.SetAttribute("name", a_param.name);
							l_param_element.SetAttribute("type", a_param.value_type);
						}
						else
						{
							l_param_element = ((dynamic)model).CreateElement("pmp:param", "urn:dorvitro");
						}
					}
					
					if (!Equality.JScriptEquals(a_param.init_data, DBNull.Value))
					{
						l_param_element.SetAttribute("outputted", System.Convert.ToInt32(a_param.init_mode).ToString());
						l_param_element.AppendChild(((dynamic)model).CreateElement("pmp:init-value", "urn:dorvitro")).AppendChild(((dynamic)model).CreateCDataSection(a_param.init_data));
					}
				}
				
				if (l_is_user_param)
				{
					if ((a_param.description != ""))
					{
						// PrependChild places the description before any group-value or init-value
						// children already added.
						l_param_element.PrependChild(((dynamic)model).CreateElement("pmp:description", "urn:dorvitro")).AppendChild(((dynamic)model).CreateCDataSection(a_param.description));
					}
				}
				
				// The id, prefix and postfix attributes are set last, just before the element is
				// attached to the format node.
				if (l_param_element != null)
				{
					l_param_element.SetAttribute("id", a_param_code);
					l_param_element.SetAttribute("prefix", a_param.prefix);
					l_param_element.SetAttribute("postfix", a_param.postfix);
					l_format.AppendChild(l_param_element);
				}
			}
		}
	}
}
