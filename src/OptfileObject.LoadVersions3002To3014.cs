/*
 * Reads an options file of one of several format versions into this object's state and then
 * adjusts the result. Each load_NNNN runs five section loaders on the same root in a fixed order
 * (configuration, parameters, structures, commands, script). It stops at the first loader that
 * returns false and returns that flag; the versions differ only in which loader variant fills each
 * slot. load_epilogue applies corrections gated on file_version and can invert zero_tool_length,
 * and replace_old_script_functions rewrites the stored script_text through a chain of pattern
 * replacements.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Windows.Forms;

namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{

		/// <summary>
		/// Loads a 3002 file, where only the configuration loader is specific to this version and
		/// parameters, structure, commands and script use the 3000 loaders. Each step runs only
		/// while result is still true, so a false from any loader skips the rest and is returned
		/// unchanged.
		/// </summary>
		public virtual bool load_3002(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3002(a_root);
				}
				if (result) {
					result = load_parameters_3000(a_root);
				}
				if (result) {
					result = load_structure_3000(a_root);
				}
				if (result) {
					result = load_command_3000(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				// Any exception from a loader is turned into a JScript exception value through
				// this object's engine, and the load reports false instead of throwing.
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Same chain as load_3002 except that the configuration comes from load_config_3003.
		/// </summary>
		public virtual bool load_3003(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3003(a_root);
				}
				if (result) {
					result = load_parameters_3000(a_root);
				}
				if (result) {
					result = load_structure_3000(a_root);
				}
				if (result) {
					result = load_command_3000(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Same chain with load_config_3005; every step after configuration still uses the 3000
		/// loaders.
		/// </summary>
		public virtual bool load_3005(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3005(a_root);
				}
				if (result) {
					result = load_parameters_3000(a_root);
				}
				if (result) {
					result = load_structure_3000(a_root);
				}
				if (result) {
					result = load_command_3000(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Reuses the 3005 configuration loader and switches parameters to load_parameters_3007. It
		/// has no try block, so an exception from any step reaches the caller instead of becoming
		/// false.
		/// </summary>
		public virtual bool load_3007(object a_root) {
			bool result = true;
			if (result) {
				result = load_config_3005(a_root);
			}
			if (result) {
				result = load_parameters_3007(a_root);
			}
			if (result) {
				result = load_structure_3000(a_root);
			}
			if (result) {
				result = load_command_3000(a_root);
			}
			if (result) {
				result = load_script_3000(a_root);
			}
			return result;
		}
		/// <summary>
		/// From 3009 on, parameters, structures and commands are read by the 3009 loaders, and only
		/// load_script_3000 stays from the older chain.
		/// </summary>
		public virtual bool load_3009(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3009(a_root);
				}
				if (result) {
					result = load_parameters_3009(a_root);
				}
				if (result) {
					result = load_structures_3009(a_root);
				}
				if (result) {
					result = load_commands_3009(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Identical to load_3009 apart from the configuration loader.
		/// </summary>
		public virtual bool load_3010(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3010(a_root);
				}
				if (result) {
					result = load_parameters_3009(a_root);
				}
				if (result) {
					result = load_structures_3009(a_root);
				}
				if (result) {
					result = load_commands_3009(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Introduces load_config_3011, which load_3012 and load_3014 also call.
		/// </summary>
		public virtual bool load_3011(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3011(a_root);
				}
				if (result) {
					result = load_parameters_3009(a_root);
				}
				if (result) {
					result = load_structures_3009(a_root);
				}
				if (result) {
					result = load_commands_3009(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Keeps the 3011 configuration and changes only the commands loader, to
		/// load_commands_3012.
		/// </summary>
		public virtual bool load_3012(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3011(a_root);
				}
				if (result) {
					result = load_parameters_3009(a_root);
				}
				if (result) {
					result = load_structures_3009(a_root);
				}
				if (result) {
					result = load_commands_3012(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Differs from load_3012 only in reading commands with load_commands_3014.
		/// </summary>
		public virtual bool load_3014(object a_root) {
			bool result = true;
			object exceptionValue;
			try {
				if (result) {
					result = load_config_3011(a_root);
				}
				if (result) {
					result = load_parameters_3009(a_root);
				}
				if (result) {
					result = load_structures_3009(a_root);
				}
				if (result) {
					result = load_commands_3014(a_root);
				}
				if (result) {
					result = load_script_3000(a_root);
				}
			} catch (Exception e) {
				exceptionValue = Try.JScriptExceptionValue(e, ((INeedEngine)this).GetEngine());
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Applies corrections for older file versions after loading. Each check uses JScript
		/// relational semantics on file_version, so a test such as "at most 3008" holds when
		/// EvaluateRelational gives a value at or below zero. With file_version 3005, for example,
		/// the dummy list is deleted, init_2_to_0 and add_axes run, remove_AZ_EL is skipped because
		/// 3005 is below 3007, the script parameters are processed and zero_tool_length is
		/// inverted. With 3010, only the deletion, remove_AZ_EL, the script step and the inversion
		/// happen.
		/// </summary>
		public virtual bool load_epilogue() {
			bool result = true;
			if (result) {
				result = delete_dummy_list();
			}
			// Only files at version 2512 or older go through debug_types.
			if (result && new Relational((int)JSToken.LessThanEqual).EvaluateRelational(file_version, 2512) <= 0) {
				result = debug_types();
			}
			// Nothing returned by init_2_to_0 is checked, so result carries through unchanged.
			if (result && new Relational((int)JSToken.LessThanEqual).EvaluateRelational(file_version, 3008) <= 0) {
				init_2_to_0();
			}
			if (result && new Relational((int)JSToken.LessThanEqual).EvaluateRelational(file_version, 3006) <= 0) {
				result = add_axes();
			}
			// Both bounds are inclusive, so versions 3007 through 3012 have AZ_EL removed.
			if (result && new Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(file_version, 3007) >= 0 && new Relational((int)JSToken.LessThanEqual).EvaluateRelational(file_version, 3012) <= 0) {
				result = remove_AZ_EL();
			}
			// Runs for every version as long as the earlier steps succeeded.
			if (result) {
				result = replace_conflicted_params_in_script();
			}
			// The inversion is not guarded by result, so it also happens after a failed step. "ON"
			// becomes "OFF" and any other value becomes "ON"; files at 3017 or later keep the
			// stored value.
			if (new Relational((int)JSToken.LessThan).EvaluateRelational(file_version, 3017) < 0) {
				zero_tool_length = ((!new Equality((int)JSToken.Equal).EvaluateEquality(zero_tool_length, "ON")) ? "ON" : "OFF");
			}
			return result;
		}
		/// <summary>
		/// Rewrites script_text in place through a fixed sequence of pattern replacements and
		/// always returns true. Each step binds late to the Replace method of one StaticObject
		/// pattern and passes the current text and a replacement string, where $1 and $2 insert the
		/// first and second captured groups. Every step works on the output of the one before, so
		/// reordering the steps can change what later patterns match.
		/// </summary>
		public virtual bool replace_old_script_functions() {
			// The block patterns produce AdvancedResponse calls, or StandardResponse calls for the
			// raw variants. The quoted variants wrap group 2 in %br(...)%, while the br variants
			// copy group 2 unchanged.
			LateBinding block_quoted_replace = new LateBinding("Replace");
			block_quoted_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockQuotedPattern, ((INeedEngine)this).GetEngine());
			script_text = block_quoted_replace.Call(new object[] { script_text, "AdvancedResponse($1\"%br($2)%\"" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding block_br_replace = new LateBinding("Replace");
			block_br_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockBrPattern, ((INeedEngine)this).GetEngine());
			script_text = block_br_replace.Call(new object[] { script_text, "AdvancedResponse($1\"$2\"" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding block_raw_quoted_replace = new LateBinding("Replace");
			block_raw_quoted_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockRawQuotedPattern, ((INeedEngine)this).GetEngine());
			script_text = block_raw_quoted_replace.Call(new object[] { script_text, "StandardResponse($1\"%br($2)%\"" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding block_raw_br_replace = new LateBinding("Replace");
			block_raw_br_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockRawBrPattern, ((INeedEngine)this).GetEngine());
			script_text = block_raw_br_replace.Call(new object[] { script_text, "StandardResponse($1\"$2\"" }, false, false, ((INeedEngine)this).GetEngine());
			// The plain call patterns run after the quoted and br ones and replace each match with
			// just the new function name and an opening parenthesis.
			LateBinding block_call_replace = new LateBinding("Replace");
			block_call_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockCallPattern, ((INeedEngine)this).GetEngine());
			script_text = block_call_replace.Call(new object[] { script_text, "AdvancedResponse(" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding block_raw_call_replace = new LateBinding("Replace");
			block_raw_call_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.ParseBlockRawCallPattern, ((INeedEngine)this).GetEngine());
			script_text = block_raw_call_replace.Call(new object[] { script_text, "StandardResponse(" }, false, false, ((INeedEngine)this).GetEngine());
			// The Pr patterns put group 1 into SetParam as the name directly, while the Letter
			// patterns wrap it as %pr(group 1)%. For a group 1 of X the result begins
			// SetParam("%pr(X)%", and the plus variants leave the value to the text after the
			// comma.
			LateBinding pr_param_plus_replace = new LateBinding("Replace");
			pr_param_plus_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToPrParamPlusPattern, ((INeedEngine)this).GetEngine());
			script_text = pr_param_plus_replace.Call(new object[] { script_text, "SetParam(\"$1\"," }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding letter_plus_replace = new LateBinding("Replace");
			letter_plus_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToLetterPlusPattern, ((INeedEngine)this).GetEngine());
			script_text = letter_plus_replace.Call(new object[] { script_text, "SetParam(\"%pr($1)%\"," }, false, false, ((INeedEngine)this).GetEngine());
			// The number variants keep group 2 as the second argument and follow it with a comma.
			LateBinding pr_number_replace = new LateBinding("Replace");
			pr_number_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToPrNumberPattern, ((INeedEngine)this).GetEngine());
			script_text = pr_number_replace.Call(new object[] { script_text, "SetParam(\"$1\",$2," }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding letter_number_replace = new LateBinding("Replace");
			letter_number_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToLetterNumberPattern, ((INeedEngine)this).GetEngine());
			script_text = letter_number_replace.Call(new object[] { script_text, "SetParam(\"%pr($1)%\",$2," }, false, false, ((INeedEngine)this).GetEngine());
			// The minus variants leave the value open after a leading minus sign.
			LateBinding pr_minus_replace = new LateBinding("Replace");
			pr_minus_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToPrMinusPattern, ((INeedEngine)this).GetEngine());
			script_text = pr_minus_replace.Call(new object[] { script_text, "SetParam(\"$1\",-" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding letter_minus_replace = new LateBinding("Replace");
			letter_minus_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToLetterMinusPattern, ((INeedEngine)this).GetEngine());
			script_text = letter_minus_replace.Call(new object[] { script_text, "SetParam(\"%pr($1)%\",-" }, false, false, ((INeedEngine)this).GetEngine());
			// The backtick variants put group 2 inside double quotes as a string value.
			LateBinding pr_backtick_replace = new LateBinding("Replace");
			pr_backtick_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToPrBacktickPattern, ((INeedEngine)this).GetEngine());
			script_text = pr_backtick_replace.Call(new object[] { script_text, "SetParam(\"$1\",\"$2\"" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding letter_backtick_replace = new LateBinding("Replace");
			letter_backtick_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutValueToLetterBacktickPattern, ((INeedEngine)this).GetEngine());
			script_text = letter_backtick_replace.Call(new object[] { script_text, "SetParam(\"%pr($1)%\",\"$2\"" }, false, false, ((INeedEngine)this).GetEngine());
			// The real, bstr and int accessor patterns all reduce to the same GetParam( prefix.
			LateBinding real_of_call_replace = new LateBinding("Replace");
			real_of_call_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.GetRealOfCallPattern, ((INeedEngine)this).GetEngine());
			script_text = real_of_call_replace.Call(new object[] { script_text, "GetParam(" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding bstr_of_call_replace = new LateBinding("Replace");
			bstr_of_call_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.GetBstrOfCallPattern, ((INeedEngine)this).GetEngine());
			script_text = bstr_of_call_replace.Call(new object[] { script_text, "GetParam(" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding int_of_call_replace = new LateBinding("Replace");
			int_of_call_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.GetIntOfCallPattern, ((INeedEngine)this).GetEngine());
			script_text = int_of_call_replace.Call(new object[] { script_text, "GetParam(" }, false, false, ((INeedEngine)this).GetEngine());
			// Both argument patterns build the name from group 2, not group 1, wrapped as
			// %pr(group 2)%.
			LateBinding to_string_arg_replace = new LateBinding("Replace");
			to_string_arg_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.PutToStringArgPattern, ((INeedEngine)this).GetEngine());
			script_text = to_string_arg_replace.Call(new object[] { script_text, "GetParam(\"%pr($2)%\"" }, false, false, ((INeedEngine)this).GetEngine());
			LateBinding of_arg_replace = new LateBinding("Replace");
			of_arg_replace.obj = Microsoft.JScript.Convert.ToObject(StaticObject.GetOfArgPattern, ((INeedEngine)this).GetEngine());
			script_text = of_arg_replace.Call(new object[] { script_text, "GetParam(\"%pr($2)%\"" }, false, false, ((INeedEngine)this).GetEngine());
			return true;
		}
	}

}
