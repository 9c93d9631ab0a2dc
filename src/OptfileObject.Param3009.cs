/*
 * Loads one parameter node into param_list and fills in its fields, through late-bound JScript
 * calls such as GetAttribute and SelectSingleNode on the node. A standard id on a non-user node is
 * filled from s_global_data.param_list_std. Otherwise a new USER ParamObject is built. If a user
 * node reuses a standard id, it gets a free id recorded in param_replacements. Init data, format,
 * prefix and postfix are then written to the entry under the final id.
 */
namespace OptfileConverter3018
{
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
/// <summary>
/// Returns the first two-character id in neither a_dictionary nor param_list, so two renamed
/// parameters never share an id, or "" when every pair is taken. Scans
/// from the highest AlphaNumeric indices down: first char from 25 to 10, second from 35 to 0.
/// </summary>
public virtual object get_free_param_id_new(object a_dictionary)
{
	var engine = ((Microsoft.JScript.INeedEngine) this).GetEngine();
	object id = "";
	double from_num = 10;
	double to_num = 25;
	double sub_from_num = 0;
	double sub_to_num = 35;
	double i = to_num;
	
	while(i>=from_num)
	{
		for(var j = sub_to_num; j>=sub_from_num; j-=1)
		{
			var first_char = LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[]{i}, false, true, engine);
			var second_char = LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[]{j}, false, true, engine);
			// The first candidate joins AlphaNumeric(25) and AlphaNumeric(35), the next joins 25
			// and 34, and index 24 is reached only after 25 and 0.
			id = (new Plus()).EvaluatePlus(first_char, second_char).ToString();
			if(late_contains(a_dictionary, id)==false && late_contains(param_list, id)==false)
				return id;
		}
		i-=1;
	}
	return "";
}
	
public virtual bool load_param_3009(object a_format, object a_node)
{
	var engine = ((Microsoft.JScript.INeedEngine) this).GetEngine();
	var result = true;
	
	try
	{
		// Only a node named exactly "pmp:user-param" counts as a user parameter, even if its id
		// matches a standard one.
		var is_user_param = Equality.JScriptEquals(get_late_member(a_node, "Name"), "pmp:user-param");
		var param_id = call_late_member(a_node, "GetAttribute", "id");
		object description = "";
		var description_node = call_late_member(a_node, "SelectSingleNode", "./pmp:description", NamespaceManager);
		// A DBNull.Value result is treated as no match, so description stays "".
		if(Equality.JScriptEquals(description_node, System.DBNull.Value)==false)
			description = get_late_member(description_node, "InnerText");
		// An id already in param_list creates nothing new, but the steps below still overwrite
		// that entry's init, format, prefix and postfix.
		if(late_contains(param_list, param_id)==false)
		{
			if(late_contains(s_global_data.param_list_std, param_id) && !is_user_param)
			{
				var std_param = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{param_id}, false, false, engine);
				// Adds what the standard entry's copy member returns, not the entry itself.
				call_late_member(param_list, "Add", param_id, call_late_member(std_param, "copy"));
			}
			else
			{
				// Reached here only by a user node whose id collides with a standard id, which
				// must be renamed.
				if(late_contains(s_global_data.param_list_std, param_id))
				{
					// A second node with the same colliding id returns true at once and sets no
					// fields.
					if(late_contains(param_replacements, param_id))
						return result;
					call_late_member(param_replacements, "Add", param_id, get_free_param_id_new(s_global_data.param_list_std));
					// From here on param_id is the replacement, so every lookup below uses it.
					param_id = LateBinding.CallValue(this, param_replacements, new object[]{param_id}, false, false, engine);
				}
				var param = new ParamObject(call_late_member(a_node, "GetAttribute", "name"), "USER", call_late_member(a_node, "GetAttribute", "type"), false, 11, description);
				((Microsoft.JScript.INeedEngine) param).SetEngine(engine);
				call_late_member(param_list, "Add", param_id, param);
			}
		}
		var init_node = call_late_member(a_node, "SelectSingleNode", "./pmp:init-value", NamespaceManager);
		if(Equality.JScriptEquals(init_node, System.DBNull.Value)==false)
		{
			var init_param = lookup_param_by_id(param_id);
			// ORs PFLAG_INIT into state, which keeps the flags already set.
			set_late_member(init_param, "state", (new BitwiseBinary((int) JSToken.BitwiseOr)).EvaluateBitwiseBinary(get_late_member(init_param, "state"), ParamObject.PFLAG_INIT));
			set_late_member(lookup_param_by_id(param_id), "init_data", get_late_member(init_node, "InnerText"));
			set_late_member(lookup_param_by_id(param_id), "init_mode", call_late_member(a_node, "GetAttribute", "outputted"));
		}
		set_late_member(lookup_param_by_id(param_id), "format", a_format);
		set_late_member(lookup_param_by_id(param_id), "prefix", StaticObject.subst2symbols(call_late_member(a_node, "GetAttribute", "prefix")));
		set_late_member(lookup_param_by_id(param_id), "postfix", StaticObject.subst2symbols(call_late_member(a_node, "GetAttribute", "postfix")));
	}
	catch(System.Exception)
	{
		// Fields written before the exception stay written.
		result=false;
	}
	return result;
}

/// <summary>
/// Indexes param_list by id through late binding.
/// </summary>
private object lookup_param_by_id(object a_param_id)
{
	return LateBinding.CallValue(this, param_list, new object[]{a_param_id}, false, false, ((Microsoft.JScript.INeedEngine) this).GetEngine());
}

private object get_late_member(object a_target, string a_name)
{
	var v_binding = new LateBinding(a_name);
	// Wraps the target as a JScript object so the member can be looked up by name.
	v_binding.obj = Microsoft.JScript.Convert.ToObject(a_target, ((Microsoft.JScript.INeedEngine) this).GetEngine());
	return v_binding.GetNonMissingValue();
}

private void set_late_member(object a_target, string a_name, object a_value)
{
	var v_binding = new LateBinding(a_name);
	v_binding.obj = Microsoft.JScript.Convert.ToObject(a_target, ((Microsoft.JScript.INeedEngine) this).GetEngine());
	v_binding.SetValue(a_value);
}

private object call_late_member(object a_target, string a_name, params object[] a_arguments)
{
	var engine = ((Microsoft.JScript.INeedEngine) this).GetEngine();
	var v_binding = new LateBinding(a_name);
	v_binding.obj = Microsoft.JScript.Convert.ToObject(a_target, engine);
	return v_binding.Call(a_arguments, false, false, engine);
}

private bool late_contains(object a_collection, object a_key)
{
	// Converts whatever Contains returns to a bool.
	return Microsoft.JScript.Convert.ToBoolean(call_late_member(a_collection, "Contains", a_key), true);
}
}
}
