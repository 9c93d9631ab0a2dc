namespace OptfileConverter3018
{
	using System;
	using Microsoft.JScript;
	using Microsoft.JScript.Vsa;
	using System.Xml.Schema;
	using System.Windows.Forms;

	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		public virtual bool load_config_0024(object a_model_root)
		{
			bool parsing_result;
			bool frame_number_attributes_def;
			bool arc_angle_attributes_def;
			bool predefined_circular_def;
			bool predefined_rates_def;
			bool predefined_multiaxis_def;
			bool predefined_setfeedratemode_def;
			bool predefined_tiltedaxes_def;
			bool predefined_tolerances_def;
			// * load_config_0024(a_model_root)
			// *******************************
			// *
			// * Purpose:
			// *   Build the machine tool configuration from the model root give as input
			// * Input Parameters:
			// *   - a_model_root: root of the tree describing the machine tool parameters and configuration.
			// * Return:
			// *   true when the configuration was parsed successfully.
			parsing_result = true;
			frame_number_attributes_def = false;
			arc_angle_attributes_def = false;
			predefined_circular_def = false;
			predefined_rates_def = false;
			predefined_multiaxis_def = false;
			predefined_setfeedratemode_def = false;
			predefined_tiltedaxes_def = false;
			predefined_tolerances_def = false;
			// A missing DefineConfiguration template sets parsing_result to false. The loop and
			// every missing-block check then stop on that flag, so the method returns false
			// without pushing any message.
			object configuration_node = this.late_call(a_model_root, "SelectSingleNode", false, "/xsl:stylesheet/xsl:template[@name = \"DefineConfiguration\"]", NamespaceManager);
			if (Microsoft.JScript.Equality.JScriptEquals(configuration_node, DBNull.Value))
			{
				parsing_result = false;
			}
			Microsoft.JScript.Relational less_than = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
			// The index is a double because JScript numbers are doubles, and the comparison below
			// uses JScript relational rules.
			double node_index = 0;
			// The loop ends at the first handler that returns false, so later children are never
			// scanned. The child count is re-read through late binding on every pass.
			while ((parsing_result) && (less_than.EvaluateRelational(node_index, this.late_get(this.late_get(configuration_node, "ChildNodes"), "Count")) < 0))
			{
				// After initialization, scan nodes of the configuration body and detect the identification
				// of the nodes.
				object child_node = this.late_call(configuration_node, "ChildNodes", true, node_index);
				// Only xsl:if children are examined. Text, comment and any other child nodes are
				// skipped without error.
				if (Microsoft.JScript.Equality.JScriptEquals(this.late_get(child_node, "Name"), "xsl:if"))
				{
					// Identification of the if statement.
					object test_value = this.late_get(this.late_call(child_node, "Attributes", true, 0), "Value");
					// Select the calculation instruction within the if statement.
					object instruction = this.late_get(this.late_call(this.late_call(StaticObject.FunctionNamePattern, "Match", false, test_value), "Groups", false, 1), "Value");
					// The first capture group of FunctionNamePattern names the instruction. An instruction that
					// matches no case below is ignored and does not fail the parse.
					switch (instruction as string)
					{
						case "pmpCore:PutBSTRTo":
						{
							// Locate the configuration parameter definition.
							object bstr_match = this.late_call(StaticObject.PutBstrToPattern, "Match", false, test_value);
							// A PutBSTRTo test that PutBstrToPattern does not match is skipped silently.
							if (Microsoft.JScript.Convert.ToBoolean(this.late_get(bstr_match, "Success"), true))
							{
								object param_name = this.late_get(this.late_call(bstr_match, "Groups", false, 1), "Value");
								object param_value = this.late_get(this.late_call(bstr_match, "Groups", false, 2), "Value");
								// Now interpret the configuration, depending on the parameter name.
								if (Microsoft.JScript.Equality.JScriptEquals(param_name, "DS"))
								{
									config_DS = param_value;
								}
								else
								{
									if (Microsoft.JScript.Equality.JScriptEquals(param_name, "ES"))
									{
										config_ES = param_value;
									}
									else
									{
										if (Microsoft.JScript.Equality.JScriptEquals(param_name, "EX"))
										{
											config_EX = param_value;
										}
										else
										{
											if (Microsoft.JScript.Equality.JScriptEquals(param_name, "TC"))
											{
												// The TC parameter is stored as the zero tool length
												// and not as a config_ field.
												zero_tool_length = param_value;
											}
											else
											{
												if (Microsoft.JScript.Equality.JScriptEquals(param_name, "WM"))
												{
													config_WM = param_value;
												}
											}
										}
									}
								}
							}
							break;
						}
						case "pmpCore:PutValueTo":
						{
							// Locate the configuration parameter definition.
							object value_match = this.late_call(StaticObject.PutValueToBacktickPattern, "Match", false, test_value);
							// A PutValueTo test that PutValueToBacktickPattern does not match is skipped silently.
							if (Microsoft.JScript.Convert.ToBoolean(this.late_get(value_match, "Success"), true))
							{
								object param_name = this.late_get(this.late_call(value_match, "Groups", false, 1), "Value");
								object param_value = this.late_get(this.late_call(value_match, "Groups", false, 2), "Value");
								// Now interpret the configuration, depending on the parameter name.
								if (Microsoft.JScript.Equality.JScriptEquals(param_name, "AL"))
								{
									config_AL = param_value;
								}
								else
								{
									if (Microsoft.JScript.Equality.JScriptEquals(param_name, "AT"))
									{
										config_AT = param_value;
									}
									else
									{
										if (Microsoft.JScript.Equality.JScriptEquals(param_name, "OT"))
										{
											// If the parameter is not defined yet, define it now.
											if (Microsoft.JScript.Convert.ToBoolean(this.late_call(param_list, "Contains", false, "OT"), true) != true)
											{
												ParamObject tool_length_param = new ParamObject("", "TLPARAM", "r", true, 111, "");
												((Microsoft.JScript.INeedEngine)tool_length_param).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
												this.late_call(param_list, "Add", false, "OT", tool_length_param);
											}
											// Define now the parameter as a tool length parameter-
											object tool_length_entry = Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] {"OT"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
											// OR-ing in 1 sets the lowest state bit and keeps any
											// bits already set. For example, a state of 4 becomes
											// 5, and a state of 5 stays 5.
											this.late_set(tool_length_entry, "state", new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr).EvaluateBitwiseBinary(this.late_get(tool_length_entry, "state"), ParamObject.PFLAG_INIT));
											// Initialize the initialization values.
											this.late_set(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] {"OT"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "init_data", param_value);
											// Reset the initialization mode.
											this.late_set(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[] {"OT"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "init_mode", 0);
										}
									}
								}
							}
							break;
						}
						case "pmpCore:DefFrameNumberAttributes":
						{
							// No specific initialization required for the predefined attributes.
							frame_number_attributes_def = true;
							parsing_result = this.pmpCore_DefFrameNumberAttributes_1_7_0(test_value);
							break;
						}
						case "pmpCore:DefArcAngleAttributes":
						{
							// No specific initialization required for the predefined attributes.
							arc_angle_attributes_def = true;
							parsing_result = this.pmpCore_DefArcAngleAttributes_1_7_0(test_value);
							break;
						}
						case "pmpCore:DefCircularAttributes":
						{
							// No specific initialization required for the predefined attributes.
							predefined_circular_def = true;
							parsing_result = this.pmpCore_DefCircularAttributes_1_7_0(test_value);
							break;
						}
						case "pmpCore:DefRatesAttributes":
						{
							// No specific initialization required for the predefined attributes.
							predefined_rates_def = true;
							parsing_result = this.pmpCore_DefRatesAttributes_1_7_0(test_value);
							break;
						}
						case "pmpCore:DefMultiaxisConfig":
						{
							// No specific initialization required for the predefined multiaxis.
							predefined_multiaxis_def = true;
							parsing_result = this.pmpCore_DefMultiaxisConfig_1_7_0(test_value);
							break;
						}
						case "pmpMultiaxis:SetFeedrateMode":
						{
							// No specific initialization required for the predefined SetFeedrateMode.
							predefined_setfeedratemode_def = true;
							parsing_result = this.pmpMultiaxis_SetFeedrateMode_1_7_0(test_value);
							break;
						}
						case "pmpMultiaxis:SetSecondaryTiltedAxis":
						{
							// No specific initialization required for the predefined tilted axes.
							predefined_tiltedaxes_def = true;
							parsing_result = this.pmpMultiaxis_SetSecondaryTiltedAxis_1_9_0(test_value);
							break;
						}
						case "pmpCore:DefMxsTolerances":
						{
							// No specific initialization required for the predefined tolerance.
							predefined_tolerances_def = true;
							parsing_result = this.pmpCore_DefMxsTolerances_1_7_0(test_value);
							break;
						}
					}
				}
				// The index advances whether or not the child was recognised.
				node_index = node_index + 1;
			}
			// Check that predefined attributes were properly initialized.
			if (parsing_result && (!frame_number_attributes_def))
			{
				// The message is HTML: the text for code 443 in bold, followed by the text for
				// code 468. The second argument to get_string names the missing block.
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0026"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefFrameNumberAttributes()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!arc_angle_attributes_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0027"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefArcAngleAttributes()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_circular_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0028"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefCircularAttributes()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_rates_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0029"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefRatesAttributes()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_multiaxis_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0031"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefMultiaxisConfig()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_setfeedratemode_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0032"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpMultiaxis:SetFeedrateMode()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_tiltedaxes_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0035"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpMultiaxis:SetSecondaryTiltedAxis()"), true));
				parsing_result = false;
			}
			if (parsing_result && (!predefined_tolerances_def))
			{
				this.late_call(debugger_msg, "push", false, "<b>" + Microsoft.JScript.Convert.ToString(StaticObject.get_string(443, "D0038"), true) + "</b> " + Microsoft.JScript.Convert.ToString(StaticObject.get_string(468, "pmpCore:DefMxsTolerances()"), true));
				parsing_result = false;
			}
			// The result is true only when every handler succeeded and all eight required blocks
			// were found.
			return parsing_result;
		}

		// Reads a member of a late-bound object.
		private object late_get(object target, string member_name)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member_name);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// GetNonMissingValue reads the member value from the JScript-converted target.
			return binding.GetNonMissingValue();
		}

		// Calls (or indexes, when brackets is set) a member of a late-bound object.
		private object late_call(object target, string member_name, bool brackets, params object[] arguments)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member_name);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// When brackets is true the member is indexed, as with ChildNodes[i], rather than
			// called as a method.
			return binding.Call(arguments, false, brackets, ((Microsoft.JScript.INeedEngine)this).GetEngine());
		}

		// Assigns a member of a late-bound object.
		private void late_set(object target, string member_name, object value)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member_name);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// The value is assigned through JScript late binding, so the member is resolved on the
			// converted target at run time.
			binding.SetValue(value);
		}
	}
}
