/*
 * Infers value types for parameters through late-bound JScript calls. debug_types walks every item
 * in every frame of every block in block_list. For items whose value_type is 2 or 4, and whose
 * code and value give different reg_type results, it copies the value_type of a standard parameter
 * whose type has no "U". The copy goes onto the param_list entry of each side that is not
 * standard, or whose standard type starts with "U". It then marks USER and UGROUP parameters as
 * "s" when script_text holds a SetParam call naming them.
 */
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		public virtual bool debug_types()
		{
			// Nothing changes hint, so the method returns true.
			bool hint = true;
			object block = null;
			object param_name;
			object param_value;
			object value_type;
			object frames;
			object items;
			object item;
			object item_type;

			IEnumerator blocks = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(GetLateMember(this.block_list, "Values"), GetScriptEngine()));
			while (blocks.MoveNext())
			{
				block = blocks.Current;
				frames = GetLateMember(block, "frames_list");
				for (double ii_Frame = 0; IsLess(ii_Frame, GetLateMember(frames, "length")); ii_Frame += 1)
				{
					// The item count is read again from the frame on each test of the loop
					// condition.
					for (double ii_Item = 0; IsLess(ii_Item, GetLateMember(GetLateMember(GetLateItem(frames, ii_Frame), "items_list"), "length")); ii_Item += 1)
					{
						items = GetLateMember(GetLateItem(frames, ii_Frame), "items_list");
						item = GetLateItem(items, ii_Item);
						item_type = GetLateMember(item, "value_type");
						if (!IsEqual(item_type, 2) && !IsEqual(item_type, 4))
						{
							continue;
						}

						param_name = GetLateMember(item, "code");
						param_value = GetLateMember(item, "value");
						if (IsEqual(reg_type(param_name), reg_type(param_value)))
						{
							continue;
						}

						// When both sides are standard without "U", the value side wins because it
						// is assigned last. When neither qualifies, the empty string is written.
						value_type = "";
						if (StdParamContains(param_name) && IsLess(CallLateMember(GetLateMember(GetStdParam(param_name), "type"), "indexOf", "U"), 0))
						{
							value_type = GetLateMember(GetStdParam(param_name), "value_type");
						}
						if (StdParamContains(param_value) && IsLess(CallLateMember(GetLateMember(GetStdParam(param_value), "type"), "indexOf", "U"), 0))
						{
							value_type = GetLateMember(GetStdParam(param_value), "value_type");
						}
						// An indexOf result of 0 means the standard type begins with "U". A type
						// with "U" later on is neither a source nor a target.
						if (!StdParamContains(param_name) || IsEqual(CallLateMember(GetLateMember(GetStdParam(param_name), "type"), "indexOf", "U"), 0))
						{
							SetLateMember(GetParam(param_name), "value_type", value_type);
						}
						if (!StdParamContains(param_value) || IsEqual(CallLateMember(GetLateMember(GetStdParam(param_value), "type"), "indexOf", "U"), 0))
						{
							SetLateMember(GetParam(param_value), "value_type", value_type);
						}
					}
				}
			}

			param_name = null;
			IEnumerator keys = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(GetLateMember(this.param_list, "Keys"), GetScriptEngine()));
			while (keys.MoveNext())
			{
				param_name = keys.Current;
				if (IsEqual(GetLateMember(GetParam(param_name), "type"), "USER") || IsEqual(GetLateMember(GetParam(param_name), "type"), "UGROUP"))
				{
					// Both the plain name and the %pr(name)% form are searched. Only a match past
					// index 0 counts.
					if (IsGreater(CallLateMember(this.script_text, "indexOf", "SetParam(\"" + Microsoft.JScript.Convert.ToString(param_name, true) + "\",\""), 0)
						|| IsGreater(CallLateMember(this.script_text, "indexOf", "SetParam(\"%pr(" + Microsoft.JScript.Convert.ToString(param_name, true) + ")%\",\""), 0))
					{
						SetLateMember(GetParam(param_name), "value_type", "s");
					}
				}
			}
			return hint;
		}

		private VsaEngine GetScriptEngine()
		{
			return ((Microsoft.JScript.INeedEngine)this).GetEngine();
		}

		private object CallLateMember(object target, string name, object argument)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(name);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, GetScriptEngine());
			return binding.Call(new object[] { argument }, false, false, GetScriptEngine());
		}

		private object GetParam(object name)
		{
			// The list is called with the name as its argument, the JScript indexer form.
			return Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new object[] { name }, false, false, GetScriptEngine());
		}

		private object GetStdParam(object name)
		{
			return Microsoft.JScript.LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { name }, false, false, GetScriptEngine());
		}

		private bool StdParamContains(object name)
		{
			return Microsoft.JScript.Convert.ToBoolean(CallLateMember(s_global_data.param_list_std, "Contains", name), true);
		}

		private static bool IsEqual(object left, object right)
		{
			// This uses JScript loose equality (==), so 2 and "2" compare equal.
			return new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(left, right);
		}

		private static bool IsLess(object left, object right)
		{
			return new Microsoft.JScript.Relational((int)JSToken.LessThan).EvaluateRelational(left, right) < 0;
		}

		private static bool IsGreater(object left, object right)
		{
			return new Microsoft.JScript.Relational((int)JSToken.GreaterThan).EvaluateRelational(left, right) > 0;
		}
	}
}
