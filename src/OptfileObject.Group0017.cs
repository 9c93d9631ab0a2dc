/*
 * Reads the XSLT template named DefineGroups from a model document, turns its xsl:if children into
 * group definitions, then registers five fixed multi-state parameters. load_group_0017 walks the
 * template's children in document order. For each xsl:if it extracts a call name from the first
 * attribute with StaticObject.PmpCoreCallPattern and passes the whole attribute text to the
 * matching pmpCore_*_1_7_0 handler. One false result stops the walk, skips the parameter setup,
 * and is returned. A false result comes from a missing template, an unknown call name or a failing
 * handler.
 */
namespace OptfileConverter3018
{
	public partial class OptfileObject
	{
		public virtual bool load_group_0017(object a_model_root)
		{

			// [Local]
			bool l_result_IND		= true;
			// The XPath uses the xsl prefix, so NamespaceManager must map that prefix or no node
			// is found.
			var l_xml_groups_node	= ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]", NamespaceManager);
			int l_index				= 0;
			string l_state_id		= null;

			dynamic l_value	= null;

			// With no template the flag goes false, and the loop tests the flag first, so
			// ChildNodes is never read on a null node.
			if (l_xml_groups_node == null)
			{
				l_result_IND = false;
			}

			for (l_index = 0; l_result_IND && l_index < l_xml_groups_node.ChildNodes.Count; l_index++)
			{
				// Switch
				switch ((string)l_xml_groups_node.ChildNodes[l_index].Name)
				{
					// Only xsl:if children are handled; any other child name matches no case and
					// is passed over.
					case "xsl:if":
					{
						// Match for group type.
						l_state_id = StaticObject.PmpCoreCallPattern.Match(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value).Groups[1].Value;

						// The name is capture group 1 of the pattern; if the pattern does not
						// match, the group's value is empty and falls to the default case.
						switch (l_state_id)
						{
							case "DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes":
							{
								l_result_IND = pmpCore_DefCoolant_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "DefCutterComp_ON_OFF_LEFT_RIGHT_Codes":
							{
								l_result_IND = pmpCore_DefCutterComp_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "DefSpinDirection_CW_CCW_Codes":
							{
								l_result_IND = pmpCore_DefSpinDirection_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "DefPlane_XY_XZ_YZ_Codes":
							{
								l_result_IND = pmpCore_DefPlane_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "DefMotion_RAP_LIN_CW_CCW_SPL_Codes":
							{
								l_result_IND = pmpCore_DefMotion_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "DefNewGroup":
							{
								l_result_IND = pmpCore_DefNewGroup_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "AddValueToGroup":
							{
								l_result_IND = pmpCore_AddValueToGroup_1_7_0(l_xml_groups_node.ChildNodes[l_index].Attributes[0].Value);
								break;
							}
							case "#text":
							{
								break;
							}
							// An unrecognised call name fails the whole load, and the loop ends at
							// its next condition check.
							default:
							{
								l_result_IND = false;
								break;
							}
						}

						break;
					}
				}
			}

			// Each block adds the same-keyed entry from s_global_data.param_list_std via copy(),
			// renames its states and blanks their values. The flag never changes in these blocks,
			// so either all five are added or none.
			if (l_result_IND)
			{
				((dynamic)param_list).Add("MZ", ((dynamic)s_global_data.param_list_std)["MZ"].copy());
				l_value = ((dynamic)param_list)["MZ"];

				l_value.state_names[0] = "ON";
				l_value.state_names[1] = "OFF";
				l_value.state_values[0] = "";
				l_value.state_values[1] = "";
			}

			if (l_result_IND)
			{
				((dynamic)param_list).Add("WM", ((dynamic)s_global_data.param_list_std)["WM"].copy());
				l_value = ((dynamic)param_list)["WM"];

				l_value.state_names[0] = "euler";
				l_value.state_names[1] = "machine";
				l_value.state_values[0] = "";
				l_value.state_values[1] = "";
			}

			if (l_result_IND)
			{
				((dynamic)param_list).Add("MW", ((dynamic)s_global_data.param_list_std)["MW"].copy());
				l_value = ((dynamic)param_list)["MW"];

				l_value.state_names[0] = "ON";
				l_value.state_names[1] = "OFF";
				l_value.state_values[0] = "";
				l_value.state_values[1] = "";
			}

			if (l_result_IND)
			{
				((dynamic)param_list).Add("TA", ((dynamic)s_global_data.param_list_std)["TA"].copy());
				l_value = ((dynamic)param_list)["TA"];

				// TA is the only one given three states, so its state arrays need at least three
				// slots.
				l_value.state_names[0] = "3axis";
				l_value.state_names[1] = "5axis";
				l_value.state_names[2] = "3+2";
				l_value.state_values[0] = "";
				l_value.state_values[1] = "";
				l_value.state_values[2] = "";
			}

			if (l_result_IND)
			{
				((dynamic)param_list).Add("TC", ((dynamic)s_global_data.param_list_std)["TC"].copy());
				l_value = ((dynamic)param_list)["TC"];

				l_value.state_names[0] = "ON";
				l_value.state_names[1] = "OFF";
				l_value.state_values[0] = "";
				l_value.state_values[1] = "";
			}

			return l_result_IND;
		}
	}
}
