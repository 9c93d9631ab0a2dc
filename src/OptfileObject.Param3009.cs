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
	object v_ref_val_1 = "";
	double v_ref_convert_14 = 10;
	double v_ref_convert_17 = 25;
	double v_ref_convert_20 = 0;
	double v_ref_convert_24 = 35;
	double v_ref_convert_30 = v_ref_convert_17;
	
	while(v_ref_convert_30>=v_ref_convert_14)
	{
		for(var v_ref_convert_21 = v_ref_convert_24; v_ref_convert_21>=v_ref_convert_20; v_ref_convert_21-=1)
		{
			var v_first_char = LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[]{v_ref_convert_30}, false, true, engine);
			var v_second_char = LateBinding.CallValue(s_global_data, s_global_data.AlphaNumeric, new object[]{v_ref_convert_21}, false, true, engine);
			// Plus gives string concatenation here, so the two chars join into a two-character id
			// rather than being added numerically.
			v_ref_val_1 = (new Plus()).EvaluatePlus(v_first_char, v_second_char).ToString();
			if(late_contains(a_dictionary, v_ref_val_1)==false && late_contains(param_list, v_ref_val_1)==false)
				return v_ref_val_1;
		}
		v_ref_convert_30-=1;
	}
	return "";
}
	
/// <summary>
/// Returns false if any step throws; a parameter already present in param_list is not added again,
/// but its init value, format, prefix and postfix are still overwritten.
/// </summary>
public virtual bool load_param_3009(object a_format, object a_node)
{
	var engine = ((Microsoft.JScript.INeedEngine) this).GetEngine();
	var v_return_value_3 = true;
	
	try
	{
		var v_is_user_param_5 = Equality.JScriptEquals(get_late_member(a_node, "Name"), "pmp:user-param");
		var v_param_id_4 = call_late_member(a_node, "GetAttribute", "id");
		object v_description_6 = "";
		var v_xml_node_7 = call_late_member(a_node, "SelectSingleNode", "./pmp:description", NamespaceManager);
		if(Equality.JScriptEquals(v_xml_node_7, System.DBNull.Value)==false)
			v_description_6 = get_late_member(v_xml_node_7, "InnerText");
		if(late_contains(param_list, v_param_id_4)==false)
		{
			// A standard id is copied from param_list_std only when the node is not a
			// pmp:user-param, so the entry never shares state with the standard table.
			if(late_contains(s_global_data.param_list_std, v_param_id_4) && !v_is_user_param_5)
			{
				var v_std_param = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[]{v_param_id_4}, false, false, engine);
				call_late_member(param_list, "Add", v_param_id_4, call_late_member(v_std_param, "copy"));
			}
			else
			{
				// A user parameter whose id clashes with a standard one is stored under a free id,
				// and the mapping is kept in param_replacements.
				if(late_contains(s_global_data.param_list_std, v_param_id_4))
				{
					// The id is already remapped, so it is not added a second time and the
					// remaining attributes are skipped.
					if(late_contains(param_replacements, v_param_id_4))
						return v_return_value_3;
					call_late_member(param_replacements, "Add", v_param_id_4, get_free_param_id_new(s_global_data.param_list_std));
					// From here on the replacement id is used, so every lookup below hits the
					// entry added just after.
					v_param_id_4 = LateBinding.CallValue(this, param_replacements, new object[]{v_param_id_4}, false, false, engine);
				}
				var v_param_9 = new ParamObject(call_late_member(a_node, "GetAttribute", "name"), "USER", call_late_member(a_node, "GetAttribute", "type"), false, 11, v_description_6);
				((Microsoft.JScript.INeedEngine) v_param_9).SetEngine(engine);
				call_late_member(param_list, "Add", v_param_id_4, v_param_9);
			}
		}
		var v_init_xml_node_8 = call_late_member(a_node, "SelectSingleNode", "./pmp:init-value", NamespaceManager);
		if(Equality.JScriptEquals(v_init_xml_node_8, System.DBNull.Value)==false)
		{
			var v_param_10 = lookup_param_by_id(v_param_id_4);
			// Bit 1 of state marks that an init value was read.
			set_late_member(v_param_10, "state", (new BitwiseBinary((int) JSToken.BitwiseOr)).EvaluateBitwiseBinary(get_late_member(v_param_10, "state"), 1));
			set_late_member(lookup_param_by_id(v_param_id_4), "init_data", get_late_member(v_init_xml_node_8, "InnerText"));
			set_late_member(lookup_param_by_id(v_param_id_4), "init_mode", call_late_member(a_node, "GetAttribute", "outputted"));
		}
		set_late_member(lookup_param_by_id(v_param_id_4), "format", a_format);
		set_late_member(lookup_param_by_id(v_param_id_4), "prefix", StaticObject.subst2symbols(call_late_member(a_node, "GetAttribute", "prefix")));
		set_late_member(lookup_param_by_id(v_param_id_4), "postfix", StaticObject.subst2symbols(call_late_member(a_node, "GetAttribute", "postfix")));
	}
	catch(System.Exception)
	{
		v_return_value_3=false;
	}
	return v_return_value_3;
}

private object lookup_param_by_id(object a_param_id)
{
	return LateBinding.CallValue(this, param_list, new object[]{a_param_id}, false, false, ((Microsoft.JScript.INeedEngine) this).GetEngine());
}

private object get_late_member(object a_target, string a_name)
{
	var v_binding = new LateBinding(a_name);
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
	return Microsoft.JScript.Convert.ToBoolean(call_late_member(a_collection, "Contains", a_key), true);
}
}
}
