using System.Collections;

using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		/// <summary>
		/// Returns the first free identifier as a two-character key, AlphaNumeric(i) followed by
		/// AlphaNumeric(j), or "" when every candidate is already a key of param_list.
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
			VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
			LateBinding ll = new LateBinding("Contains");
			from_num = 0;
			to_num = 0;
			sub_from_num = 0;
			sub_to_num = 0;
			// Strict equality, so a_s_type must be exactly the string "PARAM" or "PARAM_AXIS". Any
			// other value keeps all four bounds at 0, so only the single key AlphaNumeric(0) +
			// AlphaNumeric(0) is tried.
			if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM"))
			{
				// PARAM tries first characters 10..25 with second characters 0..35, giving 16 * 36
				// = 576 candidates.
				from_num = 10;
				to_num = 25;
				sub_from_num = 0;
				sub_to_num = 35;
			}
			else if (StrictEquality.JScriptStrictEquals(a_s_type, "PARAM_AXIS"))
			{
				// PARAM_AXIS tries first characters 26..27 with second characters 0..35, giving 2
				// * 36 = 72 candidates.
				from_num = 26;
				to_num = 27;
				sub_from_num = 0;
				sub_to_num = 35;
			}
			// Both bounds are inclusive. The scan is row-major, so the lowest first character is
			// used up before the next one is tried.
			for (i = from_num; i <= to_num; i++)
			{
				for (j = sub_from_num; j <= sub_to_num; j++)
				{
					f_index_key = "" + Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] { i }, false, true, engine), true) + Convert.ToString(LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[] { j }, false, true, engine), true);
					// param_list is re-read on every candidate, so this always checks its current
					// contents.
					ll.obj = Convert.ToObject(param_list, engine);
					if (!Convert.ToBoolean(ll.Call(new object[] { f_index_key }, false, false, engine), true))
					{
						return f_index_key;
					}
				}
			}
			// Empty string means the range is exhausted, and callers must tell this apart from a
			// real key.
			return "";
		}

		/// <summary>
		/// Always returns true, and a_version_prefix is not read.
		/// </summary>
		public virtual bool pre_load(object a_version_prefix)
		{
			return true;
		}

		/// <summary>
		/// True if a_s_reg is referenced as %pr(reg) in script_text, or as an item code or a value
		/// in the frames of a block or a parameter.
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
			LateBinding ll = new LateBinding("indexOf");
			Relational op1 = new Relational((int)JSToken.GreaterThanEqual);
			LateBinding ll_2 = new LateBinding("Values");
			LateBinding ll_3 = new LateBinding("frames_list");
			LateBinding ll_4 = new LateBinding("length");
			Relational op2 = new Relational((int)JSToken.LessThan);
			LateBinding ll_5 = new LateBinding("items_list");
			LateBinding ll_6 = new LateBinding("length");
			Relational op3 = new Relational((int)JSToken.LessThan);
			LateBinding ll_7 = new LateBinding("items_list");
			LateBinding ll_8 = new LateBinding("code");
			Equality op4 = new Equality((int)JSToken.Equal);
			LateBinding ll_9 = new LateBinding("items_list");
			LateBinding ll_10 = new LateBinding("code");
			Equality op5 = new Equality((int)JSToken.NotEqual);
			LateBinding ll_11 = new LateBinding("items_list");
			LateBinding ll_12 = new LateBinding("value_type");
			Equality op6 = new Equality((int)JSToken.Equal);
			LateBinding ll_13 = new LateBinding("items_list");
			LateBinding ll_14 = new LateBinding("value");
			Equality op7 = new Equality((int)JSToken.Equal);
			LateBinding ll_15 = new LateBinding("Values");
			LateBinding ll_16 = new LateBinding("type");
			Equality op8 = new Equality((int)JSToken.NotEqual);
			LateBinding ll_17 = new LateBinding("frames_list");
			LateBinding ll_18 = new LateBinding("length");
			Relational op9 = new Relational((int)JSToken.LessThan);
			LateBinding ll_19 = new LateBinding("items_list");
			LateBinding ll_20 = new LateBinding("length");
			Relational op10 = new Relational((int)JSToken.LessThan);
			LateBinding ll_21 = new LateBinding("items_list");
			LateBinding ll_22 = new LateBinding("code");
			Equality op11 = new Equality((int)JSToken.Equal);
			LateBinding ll_23 = new LateBinding("items_list");
			LateBinding ll_24 = new LateBinding("code");
			Equality op12 = new Equality((int)JSToken.NotEqual);
			LateBinding ll_25 = new LateBinding("items_list");
			LateBinding ll_26 = new LateBinding("value_type");
			Equality op13 = new Equality((int)JSToken.Equal);
			LateBinding ll_27 = new LateBinding("items_list");
			LateBinding ll_28 = new LateBinding("value");
			Equality op14 = new Equality((int)JSToken.Equal);
			ll.obj = Convert.ToObject(script_text, engine);
			// Substring search, so a match anywhere in script_text counts, with no check on what
			// surrounds it.
			if (op1.EvaluateRelational(ll.Call(new object[] { "%pr(" + Convert.ToString(a_s_reg, true) + ")" }, false, false, engine), 0) >= 0)
			{
				bRet = true;
			}
			else
			{
				// First scan: each block's frames_list, where every frame holds an items_list.
				ll_2.obj = Convert.ToObject(block_list, engine);
				IEnumerator enum_enum = ForIn.JScriptGetEnumerator(Convert.ToForInObject(ll_2.GetNonMissingValue(), engine));
				while (enum_enum.MoveNext())
				{
					f_block_name = enum_enum.Current;
					ll_3.obj = Convert.ToObject(f_block_name, engine);
					f_frames_list = ll_3.GetNonMissingValue();
					i = 0;
					while (true)
					{
						ll_4.obj = Convert.ToObject(f_frames_list, engine);
						// The length is re-read on every pass, so it follows the list as it is at
						// that moment.
						if (!(op2.EvaluateRelational(i, ll_4.GetNonMissingValue()) < 0))
						{
							break;
						}
						j = 0;
						while (true)
						{
							ll_5.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							ll_6.obj = Convert.ToObject(ll_5.GetNonMissingValue(), engine);
							if (!(op3.EvaluateRelational(j, ll_6.GetNonMissingValue()) < 0))
							{
								break;
							}
							ll_7.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							ll_8.obj = Convert.ToObject(ll_7.Call(new object[] { j }, false, true, engine), engine);
							// JScript loose ==, so a numeric code can match a string register
							// after type conversion.
							if (op4.EvaluateEquality(ll_8.GetNonMissingValue(), a_s_reg))
							{
								return true;
							}
							ll_9.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
							ll_10.obj = Convert.ToObject(ll_9.Call(new object[] { j }, false, true, engine), engine);
							// The negated != means this branch runs only when the item's code ==
							// "text".
							if (!op5.EvaluateEquality(ll_10.GetNonMissingValue(), "text"))
							{
								ll_11.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								ll_12.obj = Convert.ToObject(ll_11.Call(new object[] { j }, false, true, engine), engine);
								// A text item counts as a reference only when its value_type == 2
								// and its value equals a_s_reg.
								if (op6.EvaluateEquality(ll_12.GetNonMissingValue(), 2))
								{
									ll_13.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
									ll_14.obj = Convert.ToObject(ll_13.Call(new object[] { j }, false, true, engine), engine);
									if (op7.EvaluateEquality(ll_14.GetNonMissingValue(), a_s_reg))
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
				// Second scan: parameters in param_list, applied only to entries whose type is not
				// "STRUCT". The match rules inside are the same as for blocks.
				ll_15.obj = Convert.ToObject(param_list, engine);
				IEnumerator enum_enum_2 = ForIn.JScriptGetEnumerator(Convert.ToForInObject(ll_15.GetNonMissingValue(), engine));
				while (enum_enum_2.MoveNext())
				{
					f_param_data = enum_enum_2.Current;
					ll_16.obj = Convert.ToObject(f_param_data, engine);
					if (op8.EvaluateEquality(ll_16.GetNonMissingValue(), "STRUCT"))
					{
						ll_17.obj = Convert.ToObject(f_param_data, engine);
						f_frames_list = ll_17.GetNonMissingValue();
						i = 0;
						while (true)
						{
							ll_18.obj = Convert.ToObject(f_frames_list, engine);
							if (!(op9.EvaluateRelational(i, ll_18.GetNonMissingValue()) < 0))
							{
								break;
							}
							j = 0;
							while (true)
							{
								ll_19.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								ll_20.obj = Convert.ToObject(ll_19.GetNonMissingValue(), engine);
								if (!(op10.EvaluateRelational(j, ll_20.GetNonMissingValue()) < 0))
								{
									break;
								}
								ll_21.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								ll_22.obj = Convert.ToObject(ll_21.Call(new object[] { j }, false, true, engine), engine);
								if (op11.EvaluateEquality(ll_22.GetNonMissingValue(), a_s_reg))
								{
									return true;
								}
								ll_23.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
								ll_24.obj = Convert.ToObject(ll_23.Call(new object[] { j }, false, true, engine), engine);
								if (!op12.EvaluateEquality(ll_24.GetNonMissingValue(), "text"))
								{
									ll_25.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
									ll_26.obj = Convert.ToObject(ll_25.Call(new object[] { j }, false, true, engine), engine);
									if (op13.EvaluateEquality(ll_26.GetNonMissingValue(), 2))
									{
										ll_27.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), f_frames_list, new object[] { i }, false, true, engine), engine);
										ll_28.obj = Convert.ToObject(ll_27.Call(new object[] { j }, false, true, engine), engine);
										if (op14.EvaluateEquality(ll_28.GetNonMissingValue(), a_s_reg))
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
				// False only after the script text and both frame scans have all failed to match.
				bRet = false;
			}
			return bRet;
		}
	}
}
