/*
 * Parses one command item written in a compact text form into a CommandItemObject, then applies
 * the semicolon-separated flags that follow it. The first character picks the form: an "s"
 * structure code, a backquoted text, or a parameter name with an optional "=" value. The text and
 * parameter forms cut their part off the string, and the flag loop reads what is left. Parameters
 * the item names are copied from the shared standard list into this object's param_list through
 * CopyStandardParam. All string and collection work goes through JScript late binding in the
 * helpers at the end, which need the engine from GetScriptEngine.
 */
namespace OptfileConverter3018
{
	using Microsoft.JScript;
	using Microsoft.JScript.Vsa;

	public partial class OptfileObject : INeedEngine
	{
		#region Methods

		public virtual CommandItemObject create_command_item_from_string_1700(object a_text)
		{
			object quote_end;
			object flags;
			object match;
			object first_char;
			double index;
			bool skip_changing_line;
			// Set only by an F flag on a text item. Later D flags in the same string read it, so
			// the order of flags matters.
			bool text_skip_changing_line;
			CommandItemObject command_item;

			command_item = new CommandItemObject();
			((INeedEngine)command_item).SetEngine(this.GetScriptEngine());

			if (Equality.JScriptEquals(this.CallScriptMember(a_text, "charAt", 0), "s"))
			{
				command_item.type = CommandItemObject.CIT_STRUCT;
				// The structure code is the two characters after "s". a_text is not shortened
				// here, so the flag loop sees the whole string; its first segment starts with "s",
				// which matches no flag letter.
				command_item.code = this.CallScriptMember(a_text, "substr", 1, 2);
			}
			else if (Equality.JScriptEquals(this.CallScriptMember(a_text, "charAt", 0), "`"))
			{
				command_item.type = CommandItemObject.CIT_TEXT;
				// lastIndexOf makes the closing backquote the last one on the line, so backquotes
				// inside the text stay in the value. For "`ab`;F", quote_end is 3 and the value is
				// "ab".
				quote_end = this.CallScriptMember(a_text, "lastIndexOf", "`");
				command_item.code = "text";
				command_item.value = StaticObject.subst2symbols(this.CallScriptMember(a_text, "substr", 1, Convert.ToNumber(quote_end) - 1));
				a_text = this.CallScriptMember(a_text, "substr", Convert.ToNumber(quote_end) + 1);
			}
			else
			{
				command_item.type = CommandItemObject.CIT_PARAM;
				// Group 1 of the match is the parameter name and group 2 is the rest of the text,
				// which replaces a_text for the steps below.
				match = this.CallScriptMember(StaticObject.WordPrefixPattern, "Match", a_text);
				a_text = this.GetGroupValue(match, 2);
				command_item.code = this.GetGroupValue(match, 1);

				// A name already in param_list is kept as it is. Otherwise it is copied in only
				// when the standard list has it, so unknown names add nothing.
				if (Convert.ToBoolean(this.CallScriptMember(this.param_list, "Contains", command_item.code), true) == false)
				{
					if (Convert.ToBoolean(this.CallScriptMember(s_global_data.param_list_std, "Contains", command_item.code), true) == true)
					{
						this.CallScriptMember(this.param_list, "Add", command_item.code, this.CopyStandardParam(command_item.code));
					}
				}

				if (Equality.JScriptEquals(this.CallScriptMember(a_text, "charAt", 0), "="))
				{
					a_text = this.CallScriptMember(a_text, "substr", 1);
					first_char = this.CallScriptMember(a_text, "charAt", 0);
					if (StrictEquality.JScriptStrictEquals(first_char, "`"))
					{
						// A quoted value and a numeric value both get value_type 1; they differ
						// only in how the value is cut out.
						command_item.value_type = 1;
						quote_end = this.CallScriptMember(a_text, "lastIndexOf", "`");
						command_item.value = StaticObject.subst2symbols(this.CallScriptMember(a_text, "substr", 1, Convert.ToNumber(quote_end) - 1));
						a_text = this.CallScriptMember(a_text, "substr", Convert.ToNumber(quote_end) + 1);
					}
					else if (StrictEquality.JScriptStrictEquals(first_char, "i") || StrictEquality.JScriptStrictEquals(first_char, "r"))
					{
						command_item.value_type = 1;
						// The "i" or "r" marker is dropped before the numeric pattern runs, so it
						// is not part of the value.
						a_text = this.CallScriptMember(a_text, "substr", 1);
						match = this.CallScriptMember(StaticObject.NumericPrefixPattern, "Match", a_text);
						a_text = this.GetGroupValue(match, 2);
						command_item.value = this.GetGroupValue(match, 1);
					}
					else if (StrictEquality.JScriptStrictEquals(first_char, "*"))
					{
						// Type 2 means the value names another parameter. Unlike the code lookup
						// above, that name is added through CopyStandardParam without first
						// checking the standard list.
						command_item.value_type = 2;
						a_text = this.CallScriptMember(a_text, "substr", 1);
						match = this.CallScriptMember(StaticObject.AlphaNumericPrefixPattern, "Match", a_text);
						a_text = this.GetGroupValue(match, 2);
						command_item.value = this.GetGroupValue(match, 1);

						if (Convert.ToBoolean(this.CallScriptMember(this.param_list, "Contains", command_item.value), true) == false)
						{
							this.CallScriptMember(this.param_list, "Add", command_item.value, this.CopyStandardParam(command_item.value));
						}
					}
					else if (StrictEquality.JScriptStrictEquals(first_char, "g"))
					{
						command_item.value_type = 4;
						// Two characters are skipped here, the "g" and the character after it,
						// before the name is read.
						a_text = this.CallScriptMember(a_text, "substr", 2);
						match = this.CallScriptMember(StaticObject.AlphaNumericPrefixPattern, "Match", a_text);
						a_text = this.GetGroupValue(match, 2);
						command_item.value = this.GetGroupValue(match, 1);

						if (Convert.ToBoolean(this.CallScriptMember(this.param_list, "Contains", command_item.value), true) == false)
						{
							this.CallScriptMember(this.param_list, "Add", command_item.value, this.CopyStandardParam(command_item.value));
						}
					}
				}
			}

			if (Relational.JScriptCompare(this.GetScriptProperty(a_text, "length"), 0) > 0)
			{
				text_skip_changing_line = false;
				// Empty segments, such as the one before a leading ";", are skipped below. For
				// "`ab`;NF;ND" the flags are "", "NF" and "ND".
				flags = this.CallScriptMember(a_text, "split", ";");

				for (index = 0; Relational.JScriptCompare(index, this.GetScriptProperty(flags, "length")) < 0; index++)
				{
					if (!Equality.JScriptEquals(this.GetScriptItem(flags, index), ""))
					{
						skip_changing_line = false;
						if (Equality.JScriptEquals(this.CallScriptMember(this.GetScriptItem(flags, index), "charAt", 0), "N"))
						{
							// An "N" prefix marks the flag and is stripped, so the letter check
							// below sees the real flag letter.
							skip_changing_line = true;
							LateBinding.SetIndexedPropertyValueStatic(flags, new object[] { index }, this.CallScriptMember(this.GetScriptItem(flags, index), "substr", 1));
						}

						first_char = this.CallScriptMember(this.GetScriptItem(flags, index), "charAt", 0);
						if (StrictEquality.JScriptStrictEquals(first_char, "L"))
						{
							// The link target starts two characters into the segment. Its mode is
							// 2 with an N prefix and 1 without.
							this.CallScriptMember(command_item.links, "Add", this.CallScriptMember(this.GetScriptItem(flags, index), "substr", 2), skip_changing_line == true ? 2 : 1);
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "F"))
						{
							// On a text item F sets no output field; it only records whether it
							// had N, for use by a later D.
							if (Equality.JScriptEquals(command_item.code, "text"))
							{
								text_skip_changing_line = skip_changing_line;
							}
							else
							{
								command_item.output_to_tape = skip_changing_line == true ? 0 : 1;
							}
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "M"))
						{
							if (!Equality.JScriptEquals(command_item.code, "text"))
							{
								command_item.output_to_tape = skip_changing_line == true ? 1 : 2;
							}
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "O"))
						{
							if (!Equality.JScriptEquals(command_item.code, "text"))
							{
								command_item.output_next = skip_changing_line == true ? 1 : 2;
							}
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "D"))
						{
							// D is ignored only when both this D and an earlier F on a text item
							// had N. In "`ab`;NF;ND", NF sets text_skip_changing_line, so ND
							// leaves dependency unchanged.
							if (text_skip_changing_line == false || skip_changing_line == false)
							{
								command_item.dependency = skip_changing_line == true ? 0 : 2;
							}
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "W"))
						{
							if (!Equality.JScriptEquals(command_item.code, "text"))
							{
								command_item.long_block = 1;
							}
						}
						else if (StrictEquality.JScriptStrictEquals(first_char, "G"))
						{
							if (!Equality.JScriptEquals(command_item.code, "text"))
							{
								command_item.@global = 1;
							}
						}
					}
				}
			}

			return command_item;
		}

		private object CopyStandardParam(object key)
		{
			// Looks up the key in the shared standard list by calling it as an indexer.
			object entry = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { key }, false, false, this.GetScriptEngine());

			// Each known type is tried in turn and its own copy method is called directly. Any
			// other value falls back to a late-bound "copy" call.
			CommandItemObject command_item_entry = entry as CommandItemObject;
			if (command_item_entry != null)
			{
				return command_item_entry.copy();
			}

			CommandObject command_entry = entry as CommandObject;
			if (command_entry != null)
			{
				return command_entry.copy();
			}

			FormatObject format_entry = entry as FormatObject;
			if (format_entry != null)
			{
				return format_entry.copy();
			}

			ParamAxisObject param_axis_entry = entry as ParamAxisObject;
			if (param_axis_entry != null)
			{
				return param_axis_entry.copy();
			}

			ParamGroupObject param_group_entry = entry as ParamGroupObject;
			if (param_group_entry != null)
			{
				return param_group_entry.copy();
			}

			ParamObject param_entry = entry as ParamObject;
			if (param_entry != null)
			{
				return param_entry.copy();
			}

			return this.CallScriptMember(entry, "copy");
		}

		private object CallScriptMember(object target, string name, params object[] arguments)
		{
			LateBinding binding = new LateBinding(name);
			// The target goes through Convert.ToObject first, so a plain string gets a JScript
			// object wrapper whose methods, such as charAt and substr, can be called.
			binding.obj = Convert.ToObject(target, this.GetScriptEngine());
			return binding.Call(arguments, false, false, this.GetScriptEngine());
		}

		private object GetScriptProperty(object target, string name)
		{
			LateBinding binding = new LateBinding(name);
			binding.obj = Convert.ToObject(target, this.GetScriptEngine());
			// Reads the named property of the converted target.
			return binding.GetNonMissingValue();
		}

		private object GetGroupValue(object match, int group)
		{
			// Reads Groups(group).Value from a regular-expression match.
			return this.GetScriptProperty(this.CallScriptMember(match, "Groups", group), "Value");
		}

		private object GetScriptItem(object array, double index)
		{
			// The index call runs with the default this object of the engine's current top scope.
			object default_this = ((IActivationObject)this.GetScriptEngine().ScriptObjectStackTop()).GetDefaultThisObject();
			return LateBinding.CallValue(default_this, array, new object[] { index }, false, true, this.GetScriptEngine());
		}

		#endregion
	}
}
