/*
 * Finds parameter identifiers that are free or already in use, by reading the object's param_list,
 * block_list and script_text members and s_global_data's AlphaNumeric member without changing any
 * of them. get_free_param_id builds two-part keys from AlphaNumeric and returns the first key that
 * param_list does not contain. is_param_used reports whether a register name shows up as a
 * %pr(...) reference in script_text, or as an item in any block or in any parameter whose type is
 * not STRUCT. All reads go through LateBinding against the JScript engine from GetEngine, so
 * JScript loose equality and comparison rules decide each match.
 */
using System.Collections;

using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		/// <summary>
		/// Returns the first key, in row-major order, that param_list does not contain, or an empty
		/// string if every candidate is taken. For PARAM it tries up to 16 × 36 = 576 keys, and for
		/// PARAM_AXIS up to 2 × 36 = 72. Any other value, including null, leaves all four bounds at
		/// 0, so exactly one key, AlphaNumeric(0) twice, is tried.
		/// </summary>
		public virtual object get_free_param_id(object a_s_type)
		{
			double i;
			double j;
			double from_num;
			double to_num;
			double sub_from_num;
			double sub_to_num;
			string f_index_key;
			// A single Contains binding is reused for every candidate, and its target is set again
			// on each pass of the inner loop.
			VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
			LateBinding contains_binding = new LateBinding("Contains");
			from_num = 0;
			to_num = 0;
			sub_from_num = 0;
			sub_to_num = 0;
			// Strict equality means only the exact strings match, with no type coercion.
			if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM"))
			{
				from_num = 10;
				to_num = 25;
				sub_from_num = 0;
				sub_to_num = 35;
			}
			else if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM_AXIS"))
			{
				from_num = 26;
				to_num = 27;
				sub_from_num = 0;
				sub_to_num = 35;
			}
			// Both bounds are inclusive, so i and j take to_num and sub_to_num as their last
			// values.
			for (i = from_num; i <= to_num; i++)
			{
				for (j = sub_from_num; j <= sub_to_num; j++)
				{
					// The key joins AlphaNumeric(i) with AlphaNumeric(j), both called at run time
					// on s_global_data; the leading empty string forces string concatenation. For
					// PARAM the first candidate is AlphaNumeric(10) followed by AlphaNumeric(0).
					f_index_key = "" + Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] { i }, false, true, engine), true) + Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] { j }, false, true, engine), true);
					contains_binding.obj = Convert.ToObject(param_list, engine);
					// The first key that Contains reports as absent is returned at once, so a
					// lower row and column always wins over a higher one.
					if (!Convert.ToBoolean(contains_binding.Call(new object[] { f_index_key }, false, false, engine), true))
					{
						return f_index_key;
					}
				}
			}
			// Every candidate in the range is already in param_list.
			return "";
		}

		/// <summary>
		/// Returns true in every case and never reads a_version_prefix.
		/// </summary>
		public virtual bool pre_load(object a_version_prefix)
		{
			return true;
		}

		/// <summary>
		/// Returns true as soon as a_s_reg matches anything, checking in this order: the script
		/// text, then block items, then items of non-STRUCT parameters. It returns false only after
		/// every source has been searched without a match.
		/// </summary>
		public virtual bool is_param_used(object a_s_reg)
		{
			double i;
			double j;
			bool bRet;
			object f_block_name;
			object f_frames_list;
			object f_param_data;
			VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
			// Each property read and each comparison gets its own LateBinding or operator object;
			// the bindings are retargeted with .obj before every use.
			LateBinding index_of_binding = new LateBinding("indexOf");
			Relational index_greater_equal = new Relational((int)JSToken.GreaterThanEqual);
			LateBinding block_values_binding = new LateBinding("Values");
			LateBinding block_frames_binding = new LateBinding("frames_list");
			LateBinding block_frames_length_binding = new LateBinding("length");
			Relational block_frame_less_than = new Relational((int)JSToken.LessThan);
			LateBinding block_items_binding = new LateBinding("items_list");
			LateBinding block_items_length_binding = new LateBinding("length");
			Relational block_item_less_than = new Relational((int)JSToken.LessThan);
			LateBinding block_code_items_binding = new LateBinding("items_list");
			LateBinding block_code_binding = new LateBinding("code");
			Equality block_code_equal = new Equality((int)JSToken.Equal);
			LateBinding block_text_items_binding = new LateBinding("items_list");
			LateBinding block_text_code_binding = new LateBinding("code");
			Equality block_text_not_equal = new Equality((int)JSToken.NotEqual);
			LateBinding block_value_type_items_binding = new LateBinding("items_list");
			LateBinding block_value_type_binding = new LateBinding("value_type");
			Equality block_value_type_equal = new Equality((int)JSToken.Equal);
			LateBinding block_value_items_binding = new LateBinding("items_list");
			LateBinding block_value_binding = new LateBinding("value");
			Equality block_value_equal = new Equality((int)JSToken.Equal);
			LateBinding param_values_binding = new LateBinding("Values");
			LateBinding param_type_binding = new LateBinding("type");
			Equality param_type_not_equal = new Equality((int)JSToken.NotEqual);
			LateBinding param_frames_binding = new LateBinding("frames_list");
			LateBinding param_frames_length_binding = new LateBinding("length");
			Relational param_frame_less_than = new Relational((int)JSToken.LessThan);
			LateBinding param_items_binding = new LateBinding("items_list");
			LateBinding param_items_length_binding = new LateBinding("length");
			Relational param_item_less_than = new Relational((int)JSToken.LessThan);
			LateBinding param_code_items_binding = new LateBinding("items_list");
			LateBinding param_code_binding = new LateBinding("code");
			Equality param_code_equal = new Equality((int)JSToken.Equal);
			LateBinding param_text_items_binding = new LateBinding("items_list");
			LateBinding param_text_code_binding = new LateBinding("code");
			Equality param_text_not_equal = new Equality((int)JSToken.NotEqual);
			LateBinding param_value_type_items_binding = new LateBinding("items_list");
			LateBinding param_value_type_binding = new LateBinding("value_type");
			Equality param_value_type_equal = new Equality((int)JSToken.Equal);
			LateBinding param_value_items_binding = new LateBinding("items_list");
			LateBinding param_value_binding = new LateBinding("value");
			Equality param_value_equal = new Equality((int)JSToken.Equal);
			index_of_binding.obj = Convert.ToObject(script_text, engine);
			// A reference counts as used if indexOf finds "%pr(" + name + ")" at any position, 0
			// included; for a name A3 the search text is %pr(A3).
			if (index_greater_equal.EvaluateRelational(index_of_binding.Call(new object[] { "%pr(" + Convert.ToString(a_s_reg, true) + ")" }, false, false, engine), 0) >= 0)
			{
				bRet = true;
			}
			else
			{
				block_values_binding.obj = Convert.ToObject(block_list, engine);
				// Enumerates the values of block_list, so each f_block_name is a block object, not
				// a key.
				IEnumerator block_enumerator = ForIn.JScriptGetEnumerator(Convert.ToForInObject(block_values_binding.GetNonMissingValue(), engine));
				while (block_enumerator.MoveNext())
				{
					f_block_name = block_enumerator.Current;
					block_frames_binding.obj = Convert.ToObject(f_block_name, engine);
					f_frames_list = block_frames_binding.GetNonMissingValue();
					// The loop reads the frames length again on every pass rather than caching it.
					i = 0;
					while (true)
					{
						block_frames_length_binding.obj = Convert.ToObject(f_frames_list, engine);
						if (!(block_frame_less_than.EvaluateRelational(i, block_frames_length_binding.GetNonMissingValue()) < 0))
						{
							break;
						}
						j = 0;
						while (true)
						{
							// The frame is fetched by calling f_frames_list with index i, and the
							// item count comes from that frame's items_list length.
							block_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							block_items_length_binding.obj = Convert.ToObject(block_items_binding.GetNonMissingValue(), engine);
							if (!(block_item_less_than.EvaluateRelational(j, block_items_length_binding.GetNonMissingValue()) < 0))
							{
								break;
							}
							// Item j is read by calling the frame's items_list with j. A code that
							// equals the register under JScript == rules is a hit, so a number and
							// a numeric string can match.
							block_code_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							block_code_binding.obj = Convert.ToObject(block_code_items_binding.Call(new object[] { j }, false, true, engine), engine);
							if (block_code_equal.EvaluateEquality(block_code_binding.GetNonMissingValue(), a_s_reg))
							{
								return true;
							}
							block_text_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							block_text_code_binding.obj = Convert.ToObject(block_text_items_binding.Call(new object[] { j }, false, true, engine), engine);
							// The double negation means this branch runs only when the item's code
							// == "text".
							if (!block_text_not_equal.EvaluateEquality(block_text_code_binding.GetNonMissingValue(), "text"))
							{
								block_value_type_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								block_value_type_binding.obj = Convert.ToObject(block_value_type_items_binding.Call(new object[] { j }, false, true, engine), engine);
								// A text item counts only when value_type == 2 and its value
								// equals the register; other value types are skipped even if their
								// value matches.
								if (block_value_type_equal.EvaluateEquality(block_value_type_binding.GetNonMissingValue(), 2))
								{
									block_value_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
									block_value_binding.obj = Convert.ToObject(block_value_items_binding.Call(new object[] { j }, false, true, engine), engine);
									if (block_value_equal.EvaluateEquality(block_value_binding.GetNonMissingValue(), a_s_reg))
									{
										return true;
									}
								}
							}
							j++;
						}
						i++;
					}
				}
				// The parameter scan repeats the block scan item for item, with one added type
				// filter.
				param_values_binding.obj = Convert.ToObject(param_list, engine);
				IEnumerator param_enumerator = ForIn.JScriptGetEnumerator(Convert.ToForInObject(param_values_binding.GetNonMissingValue(), engine));
				while (param_enumerator.MoveNext())
				{
					f_param_data = param_enumerator.Current;
					param_type_binding.obj = Convert.ToObject(f_param_data, engine);
					// Parameters whose type is STRUCT are skipped entirely, together with their
					// frames.
					if (param_type_not_equal.EvaluateEquality(param_type_binding.GetNonMissingValue(), "STRUCT"))
					{
						param_frames_binding.obj = Convert.ToObject(f_param_data, engine);
						f_frames_list = param_frames_binding.GetNonMissingValue();
						i = 0;
						while (true)
						{
							param_frames_length_binding.obj = Convert.ToObject(f_frames_list, engine);
							if (!(param_frame_less_than.EvaluateRelational(i, param_frames_length_binding.GetNonMissingValue()) < 0))
							{
								break;
							}
							j = 0;
							while (true)
							{
								param_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								param_items_length_binding.obj = Convert.ToObject(param_items_binding.GetNonMissingValue(), engine);
								if (!(param_item_less_than.EvaluateRelational(j, param_items_length_binding.GetNonMissingValue()) < 0))
								{
									break;
								}
								param_code_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								param_code_binding.obj = Convert.ToObject(param_code_items_binding.Call(new object[] { j }, false, true, engine), engine);
								if (param_code_equal.EvaluateEquality(param_code_binding.GetNonMissingValue(), a_s_reg))
								{
									return true;
								}
								param_text_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								param_text_code_binding.obj = Convert.ToObject(param_text_items_binding.Call(new object[] { j }, false, true, engine), engine);
								if (!param_text_not_equal.EvaluateEquality(param_text_code_binding.GetNonMissingValue(), "text"))
								{
									param_value_type_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
									param_value_type_binding.obj = Convert.ToObject(param_value_type_items_binding.Call(new object[] { j }, false, true, engine), engine);
									if (param_value_type_equal.EvaluateEquality(param_value_type_binding.GetNonMissingValue(), 2))
									{
										param_value_items_binding.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
										param_value_binding.obj = Convert.ToObject(param_value_items_binding.Call(new object[] { j }, false, true, engine), engine);
										if (param_value_equal.EvaluateEquality(param_value_binding.GetNonMissingValue(), a_s_reg))
										{
											return true;
										}
									}
								}
								j++;
							}
							i++;
						}
					}
				}
				// Reached only when no source matched; every match leaves through an early return
				// and never sets bRet.
				bRet = false;
			}
			return bRet;
		}
	}
}
