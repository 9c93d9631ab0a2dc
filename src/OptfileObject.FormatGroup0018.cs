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
			dynamic			l_drop_down_data;
			dynamic			l_formats;
			int				l_nodeIndex;
			dynamic			l1;
			dynamic			l2;
			object			l3;
			dynamic			l4;
			dynamic			l5;
			dynamic			l6;
			
			l_retValue = true;
			l_default_format_count = 0;
			l_drop_down_data = null;
			
			l_formats = ((dynamic) a_model_root).SelectSingleNode(
							"/xsl:stylesheet/xsl:template[@name = \"DefineFormats\"]",
							NamespaceManager);
			if (l_formats == null || l_formats is System.DBNull)
			{
				l_retValue = false;
			}
			
			if (l_retValue)
			{
				l_drop_down_data = l_formats.SelectNodes(
								"./oe:format",
								NamespaceManager);
			}
			l_nodeIndex = 0;
			// When the template is missing, l_retValue is false and the loop never evaluates
			// l_drop_down_data.Count, so the null list is never touched.
			while (l_retValue && l_nodeIndex < l_drop_down_data.Count)
			{
				l1 = l_drop_down_data[l_nodeIndex];
				// Reads the format name from the first attribute, so attribute order in the XML
				// matters.
				l2 = l1.Attributes[0];
				l3 = l2.Value;
				l3 = correct_user_format_name(l3);
				
				l6 = l_drop_down_data[l_nodeIndex];
				l6 = l6.SelectSingleNode(
											"./xsl:if",
											NamespaceManager);
				// The condition text comes from the first attribute of the format's xsl:if child.
				// A format without that child fails here at run time.
				l5 = l6.Attributes[0];
				l4 = l5.Value;
				
				if (StaticObject.DefineDefaultFormatStartPattern.IsMatch(l4))
				{
					// A second default format stops loading at once.
					if (l_default_format_count != 0)
						return false;
					
					l_default_format_count = 1;
					l_retValue = pmpCore_DefineDefaultFormat_1_7_1(l4);
				}
				else
				{
					if (l_default_format_count != 0)
					{
						l_retValue = pmpCore_DefineFormat_1_7_0(l3, l4);
					}
					else
					{
						// An ordinary format seen before any default also stops loading.
						return false;
					}
				}
				l_nodeIndex += 1;
			}
			
			// An empty or missing format list leaves the count at zero, so the result is false.
			return l_default_format_count != 0 ? l_retValue : false;
		}
		
		/// <summary>
		/// For each oe:group, an entry already keyed by its "reg" attribute gets its name and
		/// description overwritten. Otherwise a new UGROUP ParamGroupObject is added. Duplicate
		/// "reg" values therefore end with the last group's text.
		/// </summary>
		public virtual System.Boolean load_user_group_0017(
			System.Object	a_model_root)
		{
			int				l_groupsIndex;
			object			l_ref;
			dynamic			l_nodeGroups;
			System.String	l_descr;
			object			l_target;
			bool			l_retValue;
			dynamic			l1;
			dynamic			l2;
			dynamic			l3;
			object			l4;
			dynamic			l5;
			object			l6;
			
			l_nodeGroups = ((dynamic) a_model_root).SelectNodes(
							"/xsl:stylesheet/oe:config/oe:groups/oe:group",
							NamespaceManager);
			if (l_nodeGroups == null || l_nodeGroups is System.DBNull)
			{
				l_retValue = false;
			}
			else
			{
				l_groupsIndex = 0;
				
				while (l_groupsIndex < l_nodeGroups.Count)
				{
					l1 = l_nodeGroups[l_groupsIndex];
					l_target = correct_user_param_name(
							l1.GetAttribute("name"));
					
					l2 = l_nodeGroups[l_groupsIndex];
					l_ref = l2.GetAttribute("reg");
					
					l_descr = "";
					
					l3 = l_nodeGroups[l_groupsIndex];
					l_descr = l3.InnerText;
					
					if (((dynamic) param_list).ContainsKey(l_ref))
					{
						l4 = l_target;
						l5 = ((dynamic) param_list)[l_ref];
						// Known types are cast so the fields are set directly. Any other type
						// falls back to dynamic member assignment.
						if (l5 is CommandObject)
						{
							CommandObject co = (CommandObject)l5;
							co.name = l4.ToString();
						}
						else if (l5 is FormatObject)
						{
							FormatObject co = (FormatObject)l5;
							co.name = l4.ToString();
						}
						else if (l5 is ParamAxisObject)
						{
							ParamAxisObject co = (ParamAxisObject)l5;
							co.name = l4.ToString();
						}
						else if (l5 is ParamGroupObject)
						{
							ParamGroupObject co = (ParamGroupObject)l5;
							co.name = l4.ToString();
						}
						else if (l5 is ParamObject)
						{
							ParamObject co = (ParamObject)l5;
							co.name = l4.ToString();
						}
						else
							l5.name = l4.ToString();
						l6 = l_descr;
						l5 = ((dynamic) param_list)[l_ref];
						// CommandFrameObject is checked before CommandObject so that it takes its
						// own branch here.
						if (l5 is CommandFrameObject)
						{
							CommandFrameObject co = (CommandFrameObject)l5;
							co.description = l6.ToString();
						}
						else if (l5 is CommandObject)
						{
							CommandObject co = (CommandObject)l5;
							co.description = l6.ToString();
						}
						else if (l5 is FormatObject)
						{
							FormatObject co = (FormatObject)l5;
							co.description = l6.ToString();
						}
						else if (l5 is ParamAxisObject)
						{
							ParamAxisObject co = (ParamAxisObject)l5;
							co.description = l6.ToString();
						}
						else if (l5 is ParamGroupObject)
						{
							ParamGroupObject co = (ParamGroupObject)l5;
							co.description = l6.ToString();
						}
						else if (l5 is ParamObject)
						{
							ParamObject co = (ParamObject)l5;
							co.description = l6.ToString();
						}
						else
							l5.description = l6.ToString();
					}
					else
					{
						((dynamic) param_list).Add(l_ref, new ParamGroupObject(l_target, "UGROUP", true, 11,
										l_descr));
					}
					l_groupsIndex += 1;
				}
				// Returns true even when the group list is empty.
				l_retValue = true;
			}
			return l_retValue;
		}

		
		/// <summary>
		/// Runs the DefNewGroup and AddValueToGroup calls found in the xsl:if children of the
		/// DefineGroups template. It stops at the first call that returns false.
		/// </summary>
		public virtual System.Boolean load_group_0024(
			System.Object	a_model_root)
		{
			bool				l_retValue;
			int					l_nodeIndex;
			dynamic				l_nodeDefineGroups;
			dynamic				l_child;
			dynamic				l_match;
			string				l_action;
			dynamic				l1;
			dynamic				l2;
			
			l_retValue = true;
			l_nodeDefineGroups = ((dynamic) a_model_root).SelectSingleNode(
							"/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]",
							NamespaceManager);
			if (l_nodeDefineGroups == null || l_nodeDefineGroups is System.DBNull)
			{
				l_retValue = false;
			}
			
			l_nodeIndex = 0;
			while (l_retValue
					&& l_nodeIndex < l_nodeDefineGroups.ChildNodes.Count)
			{
				if (l_nodeDefineGroups.ChildNodes[l_nodeIndex].Name == "xsl:if")
				{
					l_child = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
					
					// Group 1 of PmpCoreCallPattern selects the action. Any action not listed in the switch is
					// skipped.
					l_match = StaticObject.PmpCoreCallPattern.Match(l_child.Attributes[0].Value);
					
					l_action = l_match.Groups[1].Value;
					
					switch (l_action)
					{
						case "DefNewGroup":
							l1 = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
							l1 = l1.Attributes[0];
							l_retValue = pmpCore_DefNewGroup_1_7_0(l1.Value);
							break;
							
						case "AddValueToGroup":
							l2 = l_nodeDefineGroups.ChildNodes[l_nodeIndex];
							l2 = l2.Attributes[0];
							l_retValue = pmpCore_AddValueToGroup_1_7_0(l2.Value);
							break;
							
						case "#text":
							break;
					}
				}
				l_nodeIndex += 1;
			}
			
			return l_retValue;
		}
	}
}
