/*
 * Reads an option-file XML document into this object's fields and reports whether the load worked.
 * load first calls clear, which resets every field and empties the lists, then looks for a version
 * node in one of two layouts: an option-file header, or an XSL stylesheet if no header is found.
 * The version text is turned into a four-digit integer and checked against
 * s_global_data.revision_data. Only after that check passes does a chain of loaders run, each one
 * only if the one before it succeeded. The chain includes a loader chosen by version and ends with
 * load_epilogue. All member access goes through JScript LateBinding on the engine from GetEngine.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Microsoft.JScript;
using Convert = Microsoft.JScript.Convert;

namespace OptfileConverter3018{
public partial class OptfileObject: INeedEngine {

/// <summary>
/// Throws a JScript error when neither layout has a version node. Returns false when the version is
/// not listed in revision_data, otherwise the result of the loader chain.
/// </summary>
public virtual bool load( System.Xml.XmlDocument a_model ){
	bool loaded= true;
	object versionText= "0000";
	object versionNode;
	bool result;
	object root;
	LateBinding name_table;
	LateBinding select_node;
	LateBinding document_element;
	LateBinding select_stylesheet_node;
	LateBinding stylesheet_root;
	LateBinding get_pmpost;
	LateBinding get_pmpost_value;
	LateBinding binding;
	LateBinding substr;
	LateBinding substr_three;
	this.GetEngine();
	// The separator regex is built once and cached in the static
	// ImportScope.VersionSeparatorPattern. It matches a dot or a comma. The third Construct
	// argument turns on the global flag, so replace removes every separator, not just the first.
	if (ImportScope.VersionSeparatorPattern== null)
	{
		ImportScope.VersionSeparatorPattern = ((RegExpObject)this.GetEngine().GetOriginalRegExpConstructor().
			Construct("[\\.\\,]", false, true, false));
	}
	// clear must run before model is assigned, because it resets file_version, post_version and
	// the lists that the loaders fill.
	clear();
	model= a_model;
	name_table = new LateBinding("NameTable");
	name_table.obj = Convert.ToObject(model, this.GetEngine());
	// The namespace manager shares the document's name table. The pmp prefix is registered here so
	// the header query can resolve it.
	NamespaceManager = new System.Xml.XmlNamespaceManager((System.Xml.XmlNameTable)name_table.GetNonMissingValue());
	NamespaceManager.AddNamespace( "pmp", "urn:dorvitro" );
	select_node = new LateBinding("SelectSingleNode");
	document_element = new LateBinding("DocumentElement");
	document_element.obj = Convert.ToObject(model, this.GetEngine());
	select_node.obj = Convert.ToObject(document_element.GetNonMissingValue(), this.GetEngine());
	versionNode= select_node.Call(new object[] {
		"/pmp:option-file/pmp:header/pmp:version[@value]",
		NamespaceManager
	}, false, false, this.GetEngine());
	// A null result from SelectSingleNode counts as not found. The stylesheet prefixes are
	// registered only on this fallback path.
	if (Equality.JScriptEquals(versionNode, System.DBNull.Value))
	{
		NamespaceManager.AddNamespace( "xsl", "http://www.w3.org/1999/XSL/Transform" );
		NamespaceManager.AddNamespace( "oe", "http://www.dorvitro.ru" );
		NamespaceManager.AddNamespace( "aux", "http://www.dorvitro.ru" );
		NamespaceManager.AddNamespace( "msxsl", "urn:schemas-microsoft-com:xslt" );
		NamespaceManager.AddNamespace( "pmpCore", "urn:pmpost-service-object" );
		NamespaceManager.AddNamespace( "pmpMultiaxis", "urn:pmpost-multiaxis-object" );
		select_stylesheet_node = new LateBinding("SelectSingleNode");
		stylesheet_root = new LateBinding("DocumentElement");
		stylesheet_root.obj = Convert.ToObject(model, this.GetEngine());
		select_stylesheet_node.obj = Convert.ToObject(stylesheet_root.GetNonMissingValue(), this.GetEngine());
		versionNode =select_stylesheet_node.Call(new object[] {
			"/xsl:stylesheet/oe:version[@value]",
			NamespaceManager
		}, false, false, this.GetEngine());
	}
	if (Equality.JScriptEquals(versionNode, System.DBNull.Value))
	{
		throw Throw.JScriptThrow(1);
	}
	else
	{
		binding = new LateBinding("GetAttribute");
		binding.obj = Convert.ToObject(versionNode, this.GetEngine());
		versionText= binding.Call(new object[] {
			"value"
		}, false, false, this.GetEngine());
		// Strips the separators, so "3.0.18" becomes "3018" and "2.4.0" becomes "240".
		binding = new LateBinding("replace");
		binding.obj = Convert.ToObject(versionText, this.GetEngine());
		versionText= binding.Call(new object[] {
			ImportScope.VersionSeparatorPattern
			, ""
		}, false, false, this.GetEngine());
		substr = new LateBinding("substr");
		substr.obj = Convert.ToObject(versionText, this.GetEngine());
		// Values below 2500 are rebuilt as the first three digits plus "0". For example "240"
		// becomes "2400" and "2.5.1" becomes "2510". Values of 2500 or more are kept whole. If the
		// first four characters are not numeric, System.Convert.ToInt32 throws.
		if ((System.Convert.ToInt32( substr.Call(new object[] {
			0
			, 4
		}, false, false, this.GetEngine()) )) < 2500)
		{
			substr_three = new LateBinding("substr");
			substr_three.obj = Convert.ToObject(versionText, this.GetEngine());
			versionText= ((Convert.ToString( substr_three.Call(new object[] {
				0
				, 3
			}, false, false, this.GetEngine()) , true)) + "0");
		}
		// The whole normalized string is converted, not just its first four characters.
		file_version= (System.Convert.ToInt32( versionText ));
		get_pmpost = new LateBinding("GetAttribute");
		get_pmpost.obj = Convert.ToObject(versionNode, this.GetEngine());
		// A missing or empty pmpost attribute leaves post_version at the same default that clear
		// sets.
		if ((System.String.IsNullOrEmpty( ((Convert.ToString( get_pmpost.Call(new object[] {
			"pmpost"
		}, false, false, this.GetEngine()) , true))) )))
		{
			post_version= "3,57,5,198";
		}
		else
		{
			get_pmpost_value = new LateBinding("GetAttribute");
			get_pmpost_value.obj = Convert.ToObject(versionNode, this.GetEngine());
			post_version= get_pmpost_value.Call(new object[] {
				"pmpost"
			}, false, false, this.GetEngine());
		}
		binding = new LateBinding("Contains");
		binding.obj = Convert.ToObject(s_global_data.revision_data, this.GetEngine());
		// An unlisted version returns false before any loader runs. The fields are then left in
		// their cleared state.
		if (!(Convert.ToBoolean( binding.Call(new object[] {
			file_version
		}, false, false, this.GetEngine()) , true)))
		{
			result= false;
		}
		else
		{
			binding = new LateBinding("url");
			binding.obj = Convert.ToObject(model, this.GetEngine());
			// file_name comes from the document's url property, so a document built in memory may
			// give an empty name.
			file_name= binding.GetNonMissingValue();
			binding = new LateBinding("DocumentElement");
			binding.obj = Convert.ToObject(model, this.GetEngine());
			root= binding.GetNonMissingValue();
			// Each step runs only while loaded is still true, so the first failure skips every
			// later loader.
			if (loaded)
			{
				// load_prologue reads file_version, so it must come after the version parsing
				// above.
				loaded= load_prologue();
			}
			if (loaded)
			{
				loaded= load_history(root);
			}
			if (loaded)
			{
				loaded= load_config_acc(root);
			}
			if (loaded)
			{
				loaded= load_config_drill(root);
			}
			if (loaded)
			{
				// Several versions share one loader, for example 3014 through 3018 all use
				// load_3014. A version that is in revision_data but has no case here skips the
				// version loader. loaded stays true and the chain goes on to kinematics.
				switch(Convert.ToInt32(file_version))
				{
					case 1700:
					{
						loaded= load_1700(root);
					}
					break;
					case 1710:
					{
						loaded= load_1710(root);
					}
					break;
					case 1720:
					case 1730:
					{
						loaded= load_1720(root);
					}
					break;
					case 1800:
					case 1810:
					{
						loaded= load_1800(root);
					}
					break;
					case 1900:
					case 2000:
					case 2100:
					case 2110:
					case 2200:
					case 2300:
					case 2310:
					case 2400:
					{
						loaded= load_1900(root);
					}
					break;
					case 2500:
					case 2510:
					case 2511:
					{
						loaded= load_2500(root);
					}
					break;
					case 2512:
					{
						loaded= load_2512(root);
					}
					break;
					case 3000:
					case 3001:
					{
						loaded= load_3000(root);
					}
					break;
					case 3002:
					{
						loaded= load_3002(root);
					}
					break;
					case 3003:
					case 3004:
					{
						loaded= load_3003(root);
					}
					break;
					case 3005:
					case 3006:
					{
						loaded= load_3005(root);
					}
					break;
					case 3007:
					case 3008:
					{
						loaded= load_3007(root);
					}
					break;
					case 3009:
					{
						loaded= load_3009(root);
					}
					break;
					case 3010:
					{
						loaded= load_3010(root);
					}
					break;
					case 3011:
					{
						loaded= load_3011(root);
					}
					break;
					case 3012:
					case 3013:
					{
						loaded= load_3012(root);
					}
					break;
					case 3014:
					case 3015:
					case 3016:
					case 3017:
					case 3018:
					{
						loaded= load_3014(root);
					}
					break;
				}
			}
			if (loaded)
			{
				loaded= load_config_kinematics(root);
			}
			if (loaded)
			{
				loaded= load_epilogue();
			}
			// Runs whether or not the loader chain succeeded, but only once the version check has
			// passed.
			replace_old_script_functions();
			result= loaded;
		}
	}
	return result;
}

/// <summary>
/// Resets every field to its default. param_list, block_list, format_list and history_revision are
/// emptied in place rather than replaced, so outside references to them stay valid. debugger_msg
/// and param_replacements get new empty instances.
/// </summary>
public virtual void clear(){
	LateBinding revision_length;
	LateBinding clear_params;
	LateBinding clear_blocks;
	LateBinding clear_formats;
	file_name= "";
	file_version= 0;
	post_version= "3,57,5,198";
	output_units= "MM";
	output_angle= "DEG";
	history_created_date= new System.DateTime(2003, 1, 1, 0, 0, 0, (System.DateTimeKind.Utc));
	history_lm_date= new System.DateTime(2003, 1, 1, 0, 0, 0, (System.DateTimeKind.Utc));
	history_author= "";
	history_customer= "";
	history_machine_tool= "";
	history_machine_tool_model= "";
	history_controller= "";
	history_controller_model= "";
	history_special_note= "";
	history_notes= "";
	// Setting length to 0 empties the history_revision array in place, as for any JScript array.
	revision_length = new LateBinding("length");
	revision_length.obj = Convert.ToObject(history_revision, this.GetEngine());
	revision_length.SetValue( 0 );
	script_lang= "";
	script_text= "";
	config_DS= "";
	config_EX= "";
	config_ES= "";
	config_AT= 0;
	config_AL= 0;
	config_WM= "";
	config_separator= "";
	config_trim_spaces= "";
	frame_number_min= 0;
	frame_number_max= 0;
	frame_number_inc= 0;
	frame_number_out= 0;
	arc_angle_zero= 0;
	arc_angle_min= 0;
	arc_angle_max= 0;
	circle_arc_enable_xy= 0;
	circle_arc_enable_xz= 0;
	circle_arc_enable_yz= 0;
	circle_quad_split= 0;
	circle_pmpost_lin= 0;
	circle_max_radius= 0;
	circle_min_radius= 0;
	rate_min= 0;
	rate_max_rapid= 0;
	rate_max_feed= 0;
	rate_external= 0;
	drill_clear_plane_origin= 0;
	drill_clear_plane_negative= false;
	drill_first_depth_origin= 0;
	drill_first_depth_negative= false;
	drill_hole_top_origin= 0;
	drill_hole_top_negative= false;
	drill_peck_depth_negative= false;
	drill_total_depth_origin= 0;
	drill_total_depth_negative= false;
	drill_retract_2nd_height_origin= 0;
	drill_retract_2nd_height_negative= false;
	multiaxis_drill_enable= "OFF";
	multiaxis_drill_avoid_acc= "ON";
	mtd_type= 0;
	mtd_path= "";
	mtd_data= "";
	multiaxis_pref= 0;
	multiaxis_linearization= 0;
	multiaxis_recalc_mode= 0;
	multiaxis_recalc_coef= 0;
	acc_enable= 0;
	acc_preset= "acc_preset_3axis";
	acc_cfg_3axis= "acc_cfg_3axis_fff";
	acc_cfg_3plus2= "acc_cfg_3plus2_fff";
	acc_cfg_multiaxis= "acc_cfg_multiaxis_fff";
	multiaxis_angular_limits= "stop_program";
	multiaxis_min_rotation= 0;
	multiaxis_rotations_limit= 3;
	multiaxis_reconfig_mode= "simple";
	multiaxis_withdrawal_distance= 100;
	multiaxis_plunge_distance= 10;
	multiaxis_retract_rate_mode= 0;
	multiaxis_retract_rate_specific= 1;
	multiaxis_plunge_rate_mode= 0;
	multiaxis_plunge_rate_specific= 1;
	tolerance_type= 0;
	tolerance_linear= 0;
	tolerance_angular= 0;
	clear_params = new LateBinding("Clear");
	clear_params.obj = Convert.ToObject(param_list, this.GetEngine());
	clear_params.Call(new object[] {
	}, false, false, this.GetEngine());
	clear_blocks = new LateBinding("Clear");
	clear_blocks.obj = Convert.ToObject(block_list, this.GetEngine());
	clear_blocks.Call(new object[] {
	}, false, false, this.GetEngine());
	clear_formats = new LateBinding("Clear");
	clear_formats.obj = Convert.ToObject(format_list, this.GetEngine());
	clear_formats.Call(new object[] {
	}, false, false, this.GetEngine());
	// A new empty JScript array literal replaces debugger_msg rather than truncating the old one.
	debugger_msg= Globals.ConstructArrayLiteral(new object[] {
	});
	debugger_err= 0;
	param_replacements= new System.Collections.SortedList();
}

/// <summary>
/// Calls pre_load with the parsed file_version, then add_dummy_list. It returns false on the first
/// one that fails and skips add_dummy_list if pre_load fails.
/// </summary>
public virtual bool load_prologue(){
	bool result;
		if (!(pre_load( file_version )))
		{
			result= false;
		}
		else
		{
			if (!(add_dummy_list()))
			{
				result= false;
			}
			else
			{
				result= true;
			}
		}
	return result;
}
} //end class OptfileObject
} //end namespace OptfileConverter3018
