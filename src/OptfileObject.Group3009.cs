/*
 * Reads one group element of a parameter file into this object's param_list through JScript late
 * binding. load_group_3009 reads the node's attributes and description, makes sure param_list
 * holds an entry for the id, then writes each group-value child into that entry's state_names and
 * state_values arrays and records any init value. The private helpers wrap LateBinding reads,
 * writes and calls, so the method can work on untyped XML and script objects. Any exception turns
 * the result into false and leaves whatever was already changed in place.
 */
using System;
namespace OptfileConverter3018
{
	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		public virtual bool load_group_3009(object a_format, object a_node)
		{
			// The operators are built once so each comparison below follows JScript's loose
			// equality and ordering rules.
			Microsoft.JScript.Equality equal = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
			Microsoft.JScript.Equality notEqual = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
			Microsoft.JScript.Relational lessThan = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
			Microsoft.JScript.BitwiseBinary bitwiseOr = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
			bool result = true;
			try
			{
				Microsoft.JScript.Vsa.VsaEngine engine = ((Microsoft.JScript.INeedEngine)this).GetEngine();
				object id = CallMember(engine, a_node, "GetAttribute", "id");
				object name = CallMember(engine, a_node, "GetAttribute", "name");
				// prefix and postfix pass through subst2symbols before they are stored on the
				// entry at the end.
				object prefix = StaticObject.subst2symbols(CallMember(engine, a_node, "GetAttribute", "prefix"));
				object postfix = StaticObject.subst2symbols(CallMember(engine, a_node, "GetAttribute", "postfix"));
				object description = "";
				object outputted = CallMember(engine, a_node, "GetAttribute", "outputted");
				// With no name attribute, the name comes from the standard list when the id is
				// known there; otherwise it stays empty.
				if (equal.EvaluateEquality(name, ""))
				{
					if (Microsoft.JScript.Convert.ToBoolean(CallMember(engine, s_global_data.param_list_std, "Contains", id), true))
					{
						name = GetMember(engine, GetEntry(engine, s_global_data, s_global_data.param_list_std, id), "name");
					}
				}
				else
				{
					name = correct_user_param_name(name);
				}
				object descriptionNode = CallMember(engine, a_node, "SelectSingleNode", "./pmp:description", NamespaceManager);
				// The description stays empty when no description child is found.
				if (!Microsoft.JScript.Equality.JScriptEquals(descriptionNode, System.DBNull.Value))
				{
					description = GetMember(engine, descriptionNode, "InnerText");
				}
				// A standard group is copied, so the per-file changes made below never touch the
				// shared entry in s_global_data.param_list_std.
				// A group already in param_list is not added again; it is filled below.
				if (Microsoft.JScript.Convert.ToBoolean(CallMember(engine, param_list, "Contains", id), true))
				{
				}
				else if (Microsoft.JScript.Convert.ToBoolean(CallMember(engine, s_global_data.param_list_std, "Contains", id), true)
					&& equal.EvaluateEquality(GetMember(engine, GetEntry(engine, s_global_data, s_global_data.param_list_std, id), "type"), "GROUP"))
				{
					CallMember(engine, param_list, "Add", id, CallMember(engine, GetEntry(engine, s_global_data, s_global_data.param_list_std, id), "copy"));
				}
				else
				{
					ParamGroupObject group = new ParamGroupObject(name, "UGROUP", false, 11, description);
					((Microsoft.JScript.INeedEngine)group).SetEngine(engine);
					CallMember(engine, param_list, "Add", id, group);
				}
				// Read back from param_list so all three branches above lead to the same entry
				// object.
				object entry = GetEntry(engine, this, param_list, id);
				object valueNodes = CallMember(engine, a_node, "SelectNodes", "./pmp:group-value", NamespaceManager);
				if (!Microsoft.JScript.Equality.JScriptEquals(valueNodes, System.DBNull.Value))
				{
					double i = 0;
					while (lessThan.EvaluateRelational(i, GetMember(engine, valueNodes, "Count")) < 0)
					{
						// stateIndex starts at the array length, so a state not yet named is
						// appended. For example, with state_names ["OFF","ON"], state "ON" gives
						// index 1 and overwrites its value, while "AUTO" keeps index 2 and grows
						// both arrays. The scan does not stop early, so with duplicate names the
						// last match wins.
						object stateIndex = GetMember(engine, GetMember(engine, entry, "state_names"), "length");
						double j = 0;
						while (lessThan.EvaluateRelational(j, stateIndex) < 0)
						{
							if (equal.EvaluateEquality(GetMemberItem(engine, entry, "state_names", j), CallMember(engine, GetItem(engine, valueNodes, i), "GetAttribute", "state")))
							{
								stateIndex = j;
							}
							j += 1;
						}
						Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(GetMember(engine, entry, "state_names"), new object[] { stateIndex }, CallMember(engine, GetItem(engine, valueNodes, i), "GetAttribute", "state"));
						Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(GetMember(engine, entry, "state_values"), new object[] { stateIndex }, GetMember(engine, GetItem(engine, valueNodes, i), "InnerText"));
						// JScript's != form: EvaluateEquality answers the equality and the result is
						// negated, so the block runs when the init attribute is set.
						if (!notEqual.EvaluateEquality(CallMember(engine, GetItem(engine, valueNodes, i), "GetAttribute", "init"), ""))
						{
							// The OR keeps the entry's other flags. When several values carry
							// init, the last one sets init_data and init_mode.
							SetMember(engine, entry, "state", bitwiseOr.EvaluateBitwiseBinary(GetMember(engine, entry, "state"), ParamObject.PFLAG_INIT));
							SetMember(engine, entry, "init_data", CallMember(engine, GetItem(engine, valueNodes, i), "GetAttribute", "state"));
							SetMember(engine, entry, "init_mode", outputted);
						}
						i += 1;
					}
				}
				// These are set even for an entry that already existed, so they replace values
				// from an earlier load.
				SetMember(engine, GetEntry(engine, this, param_list, id), "format", a_format);
				SetMember(engine, GetEntry(engine, this, param_list, id), "prefix", prefix);
				SetMember(engine, GetEntry(engine, this, param_list, id), "postfix", postfix);
			}
			catch (System.Exception)
			{
				// The exception is swallowed; callers see only the false result.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A new binding is made on every call, and the target is converted to a script object
		/// before the named member is invoked with the arguments.
		/// </summary>
		private static object CallMember(Microsoft.JScript.Vsa.VsaEngine engine, object target, string member, params object[] arguments)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
			return binding.Call(arguments, false, false, engine);
		}

		/// <summary>
		/// Reads a property value by name, as in node.InnerText.
		/// </summary>
		private static object GetMember(Microsoft.JScript.Vsa.VsaEngine engine, object target, string member)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
			return binding.GetNonMissingValue();
		}

		private static void SetMember(Microsoft.JScript.Vsa.VsaEngine engine, object target, string member, object value)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
			binding.SetValue(value);
		}

		/// <summary>
		/// The true brackets flag indexes the member instead of calling it, as in
		/// entry.state_names[j].
		/// </summary>
		private static object GetMemberItem(Microsoft.JScript.Vsa.VsaEngine engine, object target, string member, object index)
		{
			Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(member);
			binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
			return binding.Call(new object[] { index }, false, true, engine);
		}

		/// <summary>
		/// Calls the list value with the key as its only argument and owner as this, the form used
		/// to look up param_list(id).
		/// </summary>
		private static object GetEntry(Microsoft.JScript.Vsa.VsaEngine engine, object owner, object list, object key)
		{
			return Microsoft.JScript.LateBinding.CallValue(owner, list, new object[] { key }, false, false, engine);
		}

		private static object GetItem(Microsoft.JScript.Vsa.VsaEngine engine, object collection, object index)
		{
			// The default this object of the engine's top scope serves as this, and the true
			// brackets flag indexes the collection, as in nodes[i].
			object thisObject = ((Microsoft.JScript.IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject();
			return Microsoft.JScript.LateBinding.CallValue(thisObject, collection, new object[] { index }, false, true, engine);
		}
	}
}
