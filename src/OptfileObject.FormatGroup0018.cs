/*
 * Loads format definitions, user group names and group contents from an XSLT stylesheet model into
 * this converter. Each method receives the document root as a dynamic DOM node, selects nodes with
 * XPath through the shared NamespaceManager, and hands attribute values to correct_user_* or
 * pmpCore_* helpers. load_user_group_0017 also renames, describes or adds entries in the shared
 * param_list. Each method returns a Boolean, and the two template-based loaders stop at the first
 * helper that returns false.
 */
using System;

namespace OptfileConverter3018
{
	public partial class OptfileObject
	{
		/// <summary>
		/// Registers each oe:format under the DefineFormats template. The first format must match
		/// DefineDefaultFormatStartPattern and becomes the default; any second default, or an ordinary format before the
		/// default, returns false.
		/// </summary>
		public virtual System.Boolean load_format_0018(System.Object a_model_root)
		{
			bool			l_retValue;
			int				l_default_format_count;
			dynamic			l_format_nodes;
			dynamic			l_template;
			int				l_nodeIndex;
			dynamic			l_format_node;
			dynamic			l_name_attribute;
			object			l_format_name;
			dynamic			l_condition;
			dynamic			l_condition_attribute;
			dynamic			l_if_node;
			
			l_retValue = true;
			l_default_format_count = 0;
			l_format_nodes = null;
			
			l_template = ((dynamic) a_model_root).SelectSingleNode(
							"/xsl:stylesheet/xsl:template[@name = \"DefineFormats\"]",
							NamespaceManager);
			if (l_template == null || l_template is System.DBNull)
			{
				l_retValue = false;
			}
			
			if (l_retValue)
			{
				l_format_nodes = l_template.SelectNodes(
								"./oe:format",
								NamespaceManager);
			}
			l_nodeIndex = 0;
			// When the template is missing, l_retValue is false and the loop never evaluates
			// l_format_nodes.Count, so the null list is never touched.
			while (l_retValue && l_nodeIndex < l_format_nodes.Count)
			{
				l_format_node = l_format_nodes[l_nodeIndex];
				// The name is read from the first attribute by position, not by attribute name,
				// and then normalized by correct_user_format_name.
				l_name_attribute = l_format_node.Attributes[0];
				l_format_name = l_name_attribute.Value;
				l_format_name = correct_user_format_name(l_format_name);
				
				// This re-reads the same format node and takes its first xsl:if child. That
				// child's first attribute holds the condition string that decides between the
				// default and the ordinary path.
				l_if_node = l_format_nodes[l_nodeIndex];
				l_if_node = l_if_node.SelectSingleNode(
											"./xsl:if",
											NamespaceManager);
				l_condition_attribute = l_if_node.Attributes[0];
				l_condition = l_condition_attribute.Value;
				
				// For example, with nodes [default, A, B] the first sets the count to 1 and calls
				// pmpCore_DefineDefaultFormat_1_7_1. A and B then go through
				// pmpCore_DefineFormat_1_7_0. With [A, default], A returns false at once.
				if (StaticObject.DefineDefaultFormatStartPattern.IsMatch(l_condition))
				{
					// The early return gives false even when every earlier helper call succeeded.
					if (l_default_format_count != 0)
						return false;
					
					l_default_format_count = 1;
					l_retValue = pmpCore_DefineDefaultFormat_1_7_1(l_condition);
				}
				else
				{
					if (l_default_format_count != 0)
					{
						l_retValue = pmpCore_DefineFormat_1_7_0(l_format_name, l_condition);
					}
					else
					{
						return false;
					}
				}
				l_nodeIndex += 1;
			}
			
			// A template with no oe:format children leaves the count at 0, so it also yields
			// false.
			return l_default_format_count != 0 ? l_retValue : false;
		}
		
		public virtual System.Boolean load_user_group_0017(
			System.Object	a_model_root)
		{
			int				l_groupsIndex;
			object			l_ref;
			dynamic			l_nodeGroups;
			System.String	l_descr;
			object			l_target;
			bool			l_retValue;
			dynamic			l_entry;
			
			l_nodeGroups = ((dynamic) a_model_root).SelectNodes(
							"/xsl:stylesheet/oe:config/oe:groups/oe:group",
							NamespaceManager);
			// An empty node list skips the loop and still reaches the true result.
			if (l_nodeGroups == null || l_nodeGroups is System.DBNull)
			{
				l_retValue = false;
			}
			else
			{
				l_groupsIndex = 0;
				
				while (l_groupsIndex < l_nodeGroups.Count)
				{
					// The corrected "name" attribute becomes the entry's name, and the "reg"
					// attribute is the key into param_list.
					l_target = correct_user_param_name(
							l_nodeGroups[l_groupsIndex].GetAttribute("name"));
					
					l_ref = l_nodeGroups[l_groupsIndex].GetAttribute("reg");
					
					l_descr = "";
					
					l_descr = l_nodeGroups[l_groupsIndex].InnerText;
					
					// When the key exists, the entry is renamed and given the group's inner text
					// as its description. Known types are cast so the assignment goes to their own
					// member, and any other type is set through dynamic binding.
					if (((dynamic) param_list).ContainsKey(l_ref))
					{
						l_entry = ((dynamic) param_list)[l_ref];
						if (l_entry is CommandObject)
						{
							CommandObject typed_entry = (CommandObject)l_entry;
							typed_entry.name = l_target.ToString();
						}
						else if (l_entry is FormatObject)
						{
							FormatObject typed_entry = (FormatObject)l_entry;
							typed_entry.name = l_target.ToString();
						}
						else if (l_entry is ParamAxisObject)
						{
							ParamAxisObject typed_entry = (ParamAxisObject)l_entry;
							typed_entry.name = l_target.ToString();
						}
						else if (l_entry is ParamGroupObject)
						{
							ParamGroupObject typed_entry = (ParamGroupObject)l_entry;
							typed_entry.name = l_target.ToString();
						}
						else if (l_entry is ParamObject)
						{
							ParamObject typed_entry = (ParamObject)l_entry;
							typed_entry.name = l_target.ToString();
						}
						else
							l_entry.name = l_target.ToString();
						// The entry is fetched again for the description pass. CommandFrameObject
						// is tested first here, ahead of CommandObject, and appears only in this
						// chain.
						l_entry = ((dynamic) param_list)[l_ref];
						if (l_entry is CommandFrameObject)
						{
							CommandFrameObject typed_entry = (CommandFrameObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else if (l_entry is CommandObject)
						{
							CommandObject typed_entry = (CommandObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else if (l_entry is FormatObject)
						{
							FormatObject typed_entry = (FormatObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else if (l_entry is ParamAxisObject)
						{
							ParamAxisObject typed_entry = (ParamAxisObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else if (l_entry is ParamGroupObject)
						{
							ParamGroupObject typed_entry = (ParamGroupObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else if (l_entry is ParamObject)
						{
							ParamObject typed_entry = (ParamObject)l_entry;
							typed_entry.description = l_descr.ToString();
						}
						else
							l_entry.description = l_descr.ToString();
					}
					else
					{
						((dynamic) param_list).Add(l_ref, new ParamGroupObject(l_target, "UGROUP", true, 11,
										l_descr));
					}
					l_groupsIndex += 1;
				}
				// Success does not depend on how many groups matched existing entries.
				l_retValue = true;
			}
			return l_retValue;
		}

		
		public virtual System.Boolean load_group_0024(
			System.Object	a_model_root)
		{
			bool				l_retValue;
			int					l_nodeIndex;
			dynamic				l_nodeDefineGroups;
			dynamic				l_child;
			dynamic				l_match;
			string				l_action;
			dynamic				l_group_attribute;
			dynamic				l_value_attribute;
			
			l_retValue = true;
			l_nodeDefineGroups = ((dynamic) a_model_root).SelectSingleNode(
							"/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]",
							NamespaceManager);
			// When the template is missing, the loop condition stops at l_retValue, so ChildNodes
			// is never read on the null node.
			if (l_nodeDefineGroups == null || l_nodeDefineGroups is System.DBNull)
			{
				l_retValue = false;
			}
			
			l_nodeIndex = 0;
			while (l_retValue
					&& l_nodeIndex < l_nodeDefineGroups.ChildNodes.Count)
			{
				// Only xsl:if children are handled, and text, comment and other element nodes are
				// stepped over.
				if (l_nodeDefineGroups.ChildNodes[l_nodeIndex].Name == "xsl:if")
				{
					l_child = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
					
					// Group 1 of PmpCoreCallPattern selects the action. Any action not listed in the switch is
					// skipped.
					l_match = StaticObject.PmpCoreCallPattern.Match(l_child.Attributes[0].Value);
					
					// If the pattern does not match, Groups[1].Value is an empty string, so no
					// case applies and the node is skipped.
					l_action = l_match.Groups[1].Value;
					
					switch (l_action)
					{
						case "DefNewGroup":
							// The helper receives the whole first attribute value of the xsl:if
							// node, not the captured action name.
							l_group_attribute = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
							l_group_attribute = l_group_attribute.Attributes[0];
							l_retValue = pmpCore_DefNewGroup_1_7_0(l_group_attribute.Value);
							break;
							
						case "AddValueToGroup":
							l_value_attribute = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
							l_value_attribute = l_value_attribute.Attributes[0];
							l_retValue = pmpCore_AddValueToGroup_1_7_0(l_value_attribute.Value);
							break;
							
						case "#text":
							break;
					}
				}
				l_nodeIndex += 1;
			}
			
			// A false result from either helper ends the loop, so any later xsl:if nodes are not
			// processed.
			return l_retValue;
		}
	}
}
