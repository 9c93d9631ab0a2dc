using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Microsoft.JScript;
using Convert = Microsoft.JScript.Convert;

namespace OptfileConverter3018{
public partial class OptfileObject: INeedEngine {

public virtual bool load( System.Xml.XmlDocument a_model ){
	bool loaded= true;
	object versionText= "0000";
	object versionNode;
	bool result;
	object root;
	LateBinding availableLanguages_time_check;
	LateBinding list;
	LateBinding documentElement_time_check;
	LateBinding list_time_check;
	LateBinding currentNavigator;
	LateBinding documentElement;
	LateBinding currentNavigator_time_check;
	LateBinding currentNavigator_time_check_time_check;
	LateBinding currentNavigator_time_check_time_check_time_check;
	LateBinding create;
	LateBinding substr;
	LateBinding substr_time_check;
	this.GetEngine();
	// The separator pattern is built once and cached in ImportScope. It matches every "." and ","
	// in the version text, not just the first.
	if (ImportScope.Pattern18== null)
	{
		ImportScope.Pattern18 = ((RegExpObject)this.GetEngine().GetOriginalRegExpConstructor().
			Construct("[\\.\\,]", false, true, false));
	}
	// Every setting goes back to its default before the new document is stored, so a failed or
	// partial load never keeps values from an earlier file.
	clear();
	model= a_model;
	availableLanguages_time_check = new LateBinding("NameTable");
	availableLanguages_time_check.obj = Convert.ToObject(model, this.GetEngine());
	// The namespace manager must share the document's own NameTable, or the prefixed XPath queries
	// below will not match.
	NamespaceManager = new System.Xml.XmlNamespaceManager((System.Xml.XmlNameTable)availableLanguages_time_check.GetNonMissingValue());
	NamespaceManager.AddNamespace( "pmp", "urn:dorvitro" );
	list = new LateBinding("SelectSingleNode");
	currentNavigator = list;
	documentElement_time_check = new LateBinding("DocumentElement");
	documentElement_time_check.obj = Convert.ToObject(model, this.GetEngine());
	currentNavigator.obj = Convert.ToObject(documentElement_time_check.GetNonMissingValue(), this.GetEngine());
	// The current layout is tried first: option-file/header/version, carrying a value attribute.
	versionNode= currentNavigator.Call(new object[] {
		"/pmp:option-file/pmp:header/pmp:version[@value]",
		NamespaceManager
	}, false, false, this.GetEngine());
	// With no match in the current layout, the older stylesheet layout is tried. Extra prefixes
	// are registered because later sections of that layout may use them.
	if (Equality.JScriptEquals(versionNode, System.DBNull.Value))
	{
		NamespaceManager.AddNamespace( "xsl", "http://www.w3.org/1999/XSL/Transform" );
		NamespaceManager.AddNamespace( "oe", "http://www.dorvitro.ru" );
		NamespaceManager.AddNamespace( "aux", "http://www.dorvitro.ru" );
		NamespaceManager.AddNamespace( "msxsl", "urn:schemas-microsoft-com:xslt" );
		NamespaceManager.AddNamespace( "pmpCore", "urn:pmpost-service-object" );
		NamespaceManager.AddNamespace( "pmpMultiaxis", "urn:pmpost-multiaxis-object" );
		list_time_check = new LateBinding("SelectSingleNode");
		currentNavigator_time_check = list_time_check;
		documentElement = new LateBinding("DocumentElement");
		documentElement.obj = Convert.ToObject(model, this.GetEngine());
		currentNavigator_time_check.obj = Convert.ToObject(documentElement.GetNonMissingValue(), this.GetEngine());
		versionNode =currentNavigator_time_check.Call(new object[] {
			"/xsl:stylesheet/oe:version[@value]",
			NamespaceManager
		}, false, false, this.GetEngine());
	}
	if (Equality.JScriptEquals(versionNode, System.DBNull.Value))
	{
		// A document with a version node in neither layout is rejected by throwing, not by
		// returning false.
		throw Throw.JScriptThrow(1);
	}
	else
	{
		create = new LateBinding("GetAttribute");
		create.obj = Convert.ToObject(versionNode, this.GetEngine());
		versionText= create.Call(new object[] {
			"value"
		}, false, false, this.GetEngine());
		availableLanguages_time_check = new LateBinding("replace");
		availableLanguages_time_check.obj = Convert.ToObject(versionText, this.GetEngine());
		versionText= availableLanguages_time_check.Call(new object[] {
			ImportScope.Pattern18
			, ""
		}, false, false, this.GetEngine());
		substr = new LateBinding("substr");
		substr.obj = Convert.ToObject(versionText, this.GetEngine());
		// Below 2500 the fourth digit is replaced with zero, e.g. "2115" becomes "2110". Minor
		// revisions then share one switch case. From 2500 on, all digits are kept.
		if ((System.Convert.ToInt32( substr.Call(new object[] {
			((int)0)
			, ((int)4)
		}, false, false, this.GetEngine()) )) < 2500)
		{
			substr_time_check = new LateBinding("substr");
			substr_time_check.obj = Convert.ToObject(versionText, this.GetEngine());
			versionText= ((Convert.ToString( substr_time_check.Call(new object[] {
				((int)0)
				, ((int)3)
			}, false, false, this.GetEngine()) , true)) + "0");
		}
		// The whole stripped text is parsed, so text with non-digits throws here.
		file_version= (System.Convert.ToInt32( versionText ));
		currentNavigator_time_check_time_check = new LateBinding("GetAttribute");
		currentNavigator_time_check_time_check.obj = Convert.ToObject(versionNode, this.GetEngine());
		// Without a pmpost attribute the post version keeps the same default that clear() sets.
		if ((System.String.IsNullOrEmpty( ((Convert.ToString( currentNavigator_time_check_time_check.Call(new object[] {
			"pmpost"
		}, false, false, this.GetEngine()) , true))) )))
		{
			post_version= "3,57,5,198";
		}
		else
		{
			currentNavigator_time_check_time_check_time_check = new LateBinding("GetAttribute");
			currentNavigator_time_check_time_check_time_check.obj = Convert.ToObject(versionNode, this.GetEngine());
			post_version= currentNavigator_time_check_time_check_time_check.Call(new object[] {
				"pmpost"
			}, false, false, this.GetEngine());
		}
		create = new LateBinding("Contains");
		create.obj = Convert.ToObject(s_global_data.revision_data, this.GetEngine());
		// An unlisted version returns false before any section is read. The object still holds the
		// defaults and the model set above.
		if (!(Convert.ToBoolean( create.Call(new object[] {
			file_version
		}, false, false, this.GetEngine()) , true)))
		{
			result= false;
		}
		else
		{
			create = new LateBinding("url");
			create.obj = Convert.ToObject(model, this.GetEngine());
			file_name= create.GetNonMissingValue();
			create = new LateBinding("DocumentElement");
			create.obj = Convert.ToObject(model, this.GetEngine());
			root= create.GetNonMissingValue();
			// Each step runs only if every earlier step succeeded, in this order: prologue,
			// history, acceleration, drilling, version section, kinematics, epilogue.
			if (loaded)
			{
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
				// A listed revision with no case here keeps loaded true and skips the
				// version-specific section.
				switch(Convert.ToInt32(file_version))
				{
					case 1700:
					{
						loaded= LoadDocumentV1700(root);
					}
					break;
					case 1710:
					{
						loaded= LoadDocumentV1710(root);
					}
					break;
					case 1720:
					case 1730:
					{
						loaded= LoadDocumentV1720(root);
					}
					break;
					case 1800:
					case 1810:
					{
						loaded= LoadDocumentV1800(root);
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
						loaded= LoadDocumentV1900(root);
					}
					break;
					case 2500:
					case 2510:
					case 2511:
					{
						loaded= ValidateDocumentV2500(root);
					}
					break;
					case 2512:
					{
						loaded= LoadOutputExtension(root);
					}
					break;
					case 3000:
					case 3001:
					{
						loaded= LoadDocumentV3000(root);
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
			// Old script functions are replaced even when loading failed part way.
			replace_old_script_functions();
			result= loaded;
		}
	}
	// A false result is possible only for an unlisted version or a failed step. A missing version
	// node throws instead.
	return result;
}

public virtual void clear(){
	LateBinding create;
	LateBinding create_time_check;
	LateBinding create_time_check_time_check;
	LateBinding length;
	file_name= "";
	file_version= 0;
	post_version= "3,57,5,198";
	output_units= "MM";
	output_angle= "DEG";
	// The default created and modified dates are the first of January 2003, at midnight UTC.
	history_created_date= new System.DateTime(((int)2.0030E+003), ((int)1), ((int)1), ((int)0), ((int)0), ((int)0), (System.DateTimeKind.Utc));
	history_lm_date= new System.DateTime(((int)2.0030E+003), ((int)1), ((int)1), ((int)0), ((int)0), ((int)0), (System.DateTimeKind.Utc));
	history_author= "";
	history_customer= "";
	history_machine_tool= "";
	history_machine_tool_model= "";
	history_controller= "";
	history_controller_model= "";
	history_special_note= "";
	history_notes= "";
	// Setting length to zero empties the existing history_revision array in place.
	create = new LateBinding("length");
	create.obj = Convert.ToObject(history_revision, this.GetEngine());
	create.SetValue( ((int)0) );
	script_lang= "";
	script_text= "";
	config_DS= "";
	config_EX= "";
	config_ES= "";
	config_AT= ((int)0);
	config_AL= ((int)0);
	config_WM= "";
	config_separator= "";
	config_trim_spaces= "";
	frame_number_min= ((int)0);
	frame_number_max= ((int)0);
	frame_number_inc= ((int)0);
	frame_number_out= ((int)0);
	arc_angle_zero= ((int)0);
	arc_angle_min= ((int)0);
	arc_angle_max= ((int)0);
	circle_arc_enable_xy= ((int)0);
	circle_arc_enable_xz= ((int)0);
	circle_arc_enable_yz= ((int)0);
	circle_quad_split= ((int)0);
	circle_pmpost_lin= ((int)0);
	circle_max_radius= ((int)0);
	circle_min_radius= ((int)0);
	rate_min= ((int)0);
	rate_max_rapid= ((int)0);
	rate_max_feed= ((int)0);
	rate_external= ((int)0);
	drill_clear_plane_origin= ((int)0);
	drill_clear_plane_negative= false;
	drill_first_depth_origin= ((int)0);
	drill_first_depth_negative= false;
	drill_hole_top_origin= ((int)0);
	drill_hole_top_negative= false;
	drill_peck_depth_negative= false;
	drill_total_depth_origin= ((int)0);
	drill_total_depth_negative= false;
	drill_retract_2nd_height_origin= ((int)0);
	drill_retract_2nd_height_negative= false;
	multiaxis_drill_enable= "OFF";
	multiaxis_drill_avoid_acc= "ON";
	mtd_type= ((int)0);
	mtd_path= "";
	mtd_data= "";
	multiaxis_pref= ((int)0);
	multiaxis_linearization= ((int)0);
	multiaxis_recalc_mode= ((int)0);
	multiaxis_recalc_coef= ((int)0);
	acc_enable= ((int)0);
	acc_preset= "acc_preset_3axis";
	acc_cfg_3axis= "acc_cfg_3axis_fff";
	acc_cfg_3plus2= "acc_cfg_3plus2_fff";
	acc_cfg_multiaxis= "acc_cfg_multiaxis_fff";
	multiaxis_angular_limits= "stop_program";
	multiaxis_min_rotation= ((int)0);
	multiaxis_rotations_limit= ((int)3);
	multiaxis_reconfig_mode= "simple";
	multiaxis_withdrawal_distance= ((int)100);
	multiaxis_plunge_distance= ((int)10);
	multiaxis_retract_rate_mode= ((int)0);
	multiaxis_retract_rate_specific= ((int)1);
	multiaxis_plunge_rate_mode= ((int)0);
	multiaxis_plunge_rate_specific= ((int)1);
	tolerance_type= ((int)0);
	tolerance_linear= ((int)0);
	tolerance_angular= ((int)0);
	// The parameter, block and format lists are emptied in place, not replaced.
	create_time_check = new LateBinding("Clear");
	create_time_check.obj = Convert.ToObject(param_list, this.GetEngine());
	create_time_check.Call(new object[] {
	}, false, false, this.GetEngine());
	create_time_check_time_check = new LateBinding("Clear");
	create_time_check_time_check.obj = Convert.ToObject(block_list, this.GetEngine());
	create_time_check_time_check.Call(new object[] {
	}, false, false, this.GetEngine());
	length = new LateBinding("Clear");
	length.obj = Convert.ToObject(format_list, this.GetEngine());
	length.Call(new object[] {
	}, false, false, this.GetEngine());
	debugger_msg= Globals.ConstructArrayLiteral(new object[] {
	});
	debugger_err= ((int)0);
	// A new SortedList replaces the old one, so references to the previous replacements are cut
	// off from this object.
	param_replacements= new System.Collections.SortedList();
}

/// <summary>
/// add_dummy_list runs only when pre_load accepts the file version.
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
