/*
 * Writes the option file's in-memory settings into the XmlDocument held in model. It reloads an
 * empty template and then fills in attributes of fixed template nodes, which it finds with
 * pmp-prefixed XPath queries. save() works through the header, configuration, parameters,
 * structures, commands and script sections in order. The format, parameter and block collections
 * are late-bound JScript values, so they are read through three helpers that use the JScript
 * engine obtained via INeedEngine. GetMember reads a named property, GetItem indexes or calls a
 * value, and GetForInEnumerator enumerates a value the way for...in does.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018 {
	public partial class OptfileObject : INeedEngine
	{
		/// <summary>
		/// Builds the whole document in place and returns result, which the shown body sets only to
		/// true. Every XPath below must match a node in the template: a miss yields null, the cast
		/// keeps null, and the next SetAttribute throws a NullReferenceException.
		/// </summary>
		public virtual System.Boolean save()
		{
			System.Boolean result = true;

			// The cast throws if model is not an XmlDocument. The following LoadXml replaces the
			// entire document, so every call starts from the empty template and discards what an
			// earlier save wrote.
			XmlDocument model = (XmlDocument)this.model;
			// Page 0 - General data about optfile
			model.LoadXml(s_global_data.EmptyOptfileXML);
			
			XmlNode rootNode = model.DocumentElement;
			// The pmp prefix in these paths is resolved through NamespaceManager; without it the
			// prefixed XPath queries cannot be evaluated.
			XmlElement node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version", NamespaceManager);
			// string.Join<char> treats the converted string as a sequence of characters, so a
			// file_version of "3018" is written as "3,0,1,8". A null from ToXmlText makes Join
			// throw.
			node.SetAttribute("value", "" + string.Join<char>(",", ToXmlText(file_version)) );
			node.SetAttribute("pmpost", ToXmlText(post_version));

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:header/pmp:history", NamespaceManager);
			// The JScript date value is coerced to System.DateTime, and the cast unboxes it before
			// StaticObject turns it into a timestamp string.
			node.SetAttribute("created", ToXmlText(StaticObject.datetime2timestamp( (System.DateTime)Microsoft.JScript.Convert.Coerce2( history_created_date, TypeCode.DateTime, false))));
			node.SetAttribute("lm",      ToXmlText(StaticObject.datetime2timestamp( (System.DateTime)Microsoft.JScript.Convert.Coerce2( history_lm_date, TypeCode.DateTime, false))));
			node.SetAttribute("author",   ToXmlText(history_author));
			node.SetAttribute("customer", ToXmlText(history_customer));
			node.SetAttribute("mtool",    ToXmlText(history_machine_tool));
			node.SetAttribute("mtoolmodel", ToXmlText(history_machine_tool_model));
			node.SetAttribute("controller", ToXmlText(history_controller));
			node.SetAttribute("csoft", ToXmlText(history_controller_model));
			node.SetAttribute("spnote", ToXmlText(history_special_note));
			
			// JScriptEquals uses loose JScript equality, so empty notes produce no notes element,
			// and a numeric 0, which also equals "", is skipped as well.
			if ( !Equality.JScriptEquals(history_notes, "") ) {
				// Elements created here take an explicit namespace URI rather than going through
				// NamespaceManager.
				XmlNode history_notes_node = model.CreateElement("pmp:notes", "urn:dorvitro");
				history_notes_node.AppendChild( model.CreateCDataSection(ToXmlText(history_notes)) );
				// The notes element is appended before the revision loop runs, so in the output it
				// comes ahead of every revision element.
				node.AppendChild(history_notes_node);
			}

			// History revisions
			for (double i = 0; i < Microsoft.JScript.Convert.ToNumber(GetMember(history_revision, "length")); i++) {
				// node still refers to the history element here, so each revision becomes its
				// child. The counter is a double because JScript indexes are numbers, and length
				// is read again through late binding on every pass.
				XmlElement revision_node = (XmlElement)node.AppendChild( model.CreateElement("pmp:revision", "urn:dorvitro") );
				// GetItem with brackets set to true indexes like history_revision[i]. Each entry
				// is expected to expose date, author and text members.
				revision_node.SetAttribute("date", ToXmlText(GetMember(GetItem(history_revision, i, true), "date")));
				revision_node.SetAttribute("author", ToXmlText(GetMember(GetItem(history_revision, i, true), "author")));
				// The revision text goes into a CDATA child rather than an attribute, as the notes
				// do above.
				revision_node.AppendChild( model.CreateCDataSection(ToXmlText(GetMember(GetItem(history_revision, i, true), "text"))) );
			}
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager);
			node.SetAttribute("value", ToXmlText(output_ext));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager);
			node.SetAttribute("decimalSeparator",  ToXmlText(config_DS));
			node.SetAttribute("exponentLetter",    ToXmlText(config_EX));

			// Page 1 - Configure optfile parameters
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager);
			// These two values share one element: mode holds config_AL and value holds config_AT.
			node.SetAttribute("mode",  ToXmlText(config_AL));
			node.SetAttribute("value", ToXmlText(config_AT));

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager);
			node.SetAttribute("value", ToXmlText(config_WM));
			node.SetAttribute("eulerConvention", ToXmlText(multiaxis_euler_convention));
		
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-separator", NamespaceManager);
			node.SetAttribute("value",     ToXmlText(config_separator));
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", NamespaceManager);
			node.SetAttribute("value",     ToXmlText(config_trim_spaces));
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager);
			node.SetAttribute("value",     ToXmlText(config_ES));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager);
			node.SetAttribute("linear",    ToXmlText(output_units));
			node.SetAttribute("angular",   ToXmlText(output_angle) );
		
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager);
			node.SetAttribute("value",     ToXmlText(spline_output));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager);
			node.SetAttribute("output",    ToXmlText(frame_number_out));
			node.SetAttribute("start",     ToXmlText(frame_number_min));
			node.SetAttribute("end",       ToXmlText(frame_number_max));
			node.SetAttribute("step",      ToXmlText(frame_number_inc));

			// Page 2 - Arcs and circular interpolation
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager);
			node.SetAttribute("origin",    ToXmlText(arc_angle_zero));
			node.SetAttribute("min",       ToXmlText(arc_angle_min));
			node.SetAttribute("max",       ToXmlText(arc_angle_max));

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager);
			node.SetAttribute("interpolation_xy",  ToXmlText(circle_arc_enable_xy));
			node.SetAttribute("interpolation_xz",  ToXmlText(circle_arc_enable_xz));
			node.SetAttribute("interpolation_yz",  ToXmlText(circle_arc_enable_yz));
			node.SetAttribute("quadrant",          ToXmlText(circle_quad_split));
			node.SetAttribute("linSource",         ToXmlText(circle_pmpost_lin));
			node.SetAttribute("minRadius",         ToXmlText(circle_min_radius));
			node.SetAttribute("maxRadius",         ToXmlText(circle_max_radius));

			// Page 3 - Feedrates
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager);
			node.SetAttribute("min",               ToXmlText(rate_min));
			node.SetAttribute("maxRapid",          ToXmlText(rate_max_rapid));
			node.SetAttribute("maxCutting",        ToXmlText(rate_max_feed));

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager);
			node.SetAttribute("linearization",     ToXmlText(multiaxis_linearization));
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager);
			node.SetAttribute("calculation",       ToXmlText(multiaxis_recalc_mode));
			node.SetAttribute("coefficient",       ToXmlText(multiaxis_recalc_coef));
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-drilling", NamespaceManager);
			node.SetAttribute("mxsDrillEnable",    ToXmlText(multiaxis_drill_enable));
			node.SetAttribute("mxsDrillAvoidACC",  ToXmlText(multiaxis_drill_avoid_acc));
		
			// Page 4 - Tool definition and axis control
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-type", NamespaceManager);
			node.SetAttribute("value",             ToXmlText(mtd_type));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics", NamespaceManager);
			node.SetAttribute("value",             ToXmlText(zero_tool_length));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-path", NamespaceManager);
			node.SetAttribute("value",             ToXmlText(mtd_path));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-mtd-listing", NamespaceManager);
			// The listing goes through format_mtd_xml_string instead of ToXmlText. Prefixing it
			// with "" makes a null result an empty string rather than null.
			node.SetAttribute("value",             "" + format_mtd_xml_string( mtd_data ) );

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager); 
			node.SetAttribute("source",            ToXmlText(tolerance_type));
			node.SetAttribute("linear",            ToXmlText(tolerance_linear));
			node.SetAttribute("angular",           ToXmlText(tolerance_angular));
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-clear-plane", NamespaceManager);
			node.SetAttribute("origin",            ToXmlText(drill_clear_plane_origin));
			// Each negative flag is reduced to "0" or "1" by JScript truthiness instead of
			// ToXmlText. For example, 0 or an empty string gives "0", and a non-empty string gives
			// "1".
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_clear_plane_negative, true)  == false) ? "0" : "1");

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-first-depth", NamespaceManager);
			node.SetAttribute("origin",            ToXmlText(drill_first_depth_origin));
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_first_depth_negative, true)  == false) ? "0" : "1");

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-hole-top", NamespaceManager);
			node.SetAttribute("origin",            ToXmlText(drill_hole_top_origin));
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_hole_top_negative, true)     == false) ? "0" : "1");
			
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-peck-depth", NamespaceManager);
			// The peck-depth element carries only the negative flag; no origin is written for it.
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_peck_depth_negative, true)   == false) ? "0" : "1");

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-total-depth", NamespaceManager);
			node.SetAttribute("origin",            ToXmlText(drill_total_depth_origin));
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_total_depth_negative, true)  == false) ? "0" : "1");

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-drill-retract-2nd-height", NamespaceManager);
			node.SetAttribute("origin",            ToXmlText(drill_retract_2nd_height_origin));
			node.SetAttribute("negative",         (Microsoft.JScript.Convert.ToBoolean(drill_retract_2nd_height_negative, true) == false) ? "0" : "1");

			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-automatic-coordinate-control", NamespaceManager);
			node.SetAttribute("accEnable",         ToXmlText(acc_enable));
			node.SetAttribute("accPreset",         ToXmlText(acc_preset));
			node.SetAttribute("cfg3axis",          ToXmlText(acc_cfg_3axis));
			node.SetAttribute("cfg3plus2",         ToXmlText(acc_cfg_3plus2));
			node.SetAttribute("cfgMultiaxis",      ToXmlText(acc_cfg_multiaxis));

			// Page 5 - Axis reconfiguration
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", NamespaceManager);
			node.SetAttribute("limitMode",         ToXmlText(multiaxis_angular_limits));
			node.SetAttribute("minMode",           ToXmlText(multiaxis_min_rotation));
			node.SetAttribute("rotateLimit",       ToXmlText(multiaxis_rotations_limit));
			node.SetAttribute("reconfigMode",      ToXmlText(multiaxis_reconfig_mode));
			node.SetAttribute("withdrawal",        ToXmlText(multiaxis_withdrawal_distance));
			node.SetAttribute("plungeDistPerc",    ToXmlText(multiaxis_plunge_distance));
			node.SetAttribute("retractRateMode",   ToXmlText(multiaxis_retract_rate_mode));
			node.SetAttribute("retractRate",       ToXmlText(multiaxis_retract_rate_specific));
			node.SetAttribute("plungeRateMode",    ToXmlText(multiaxis_plunge_rate_mode));
			node.SetAttribute("plungeRate",        ToXmlText(multiaxis_plunge_rate_specific));
			
			// Parameters - General, for Editor
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:parameters", NamespaceManager);
			object item;
			
			// Each value of format_list is passed, together with the parameters element, to
			// save_formats. Elements come out in the collection's enumeration order.
			IEnumerator formats = GetForInEnumerator(GetMember(format_list, "Values"));
			while (formats.MoveNext()) { item = formats.Current; save_formats(item, node); }
			
			// Structures - General, for Editor
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:structures", NamespaceManager);

			object param_code;
			object param;
			// The loop walks the keys of param_list and looks up each entry by key so that both
			// the code and the entry are available.
			IEnumerator params_keys = GetForInEnumerator(GetMember(param_list, "Keys"));
			while (params_keys.MoveNext()) {
				param_code = params_keys.Current;
				param = GetItem(param_list, param_code, false);
				// Entries whose type loosely equals "STRUCT" are written under the structures
				// element. All other entries go to save_param, which is given no target node.
				if ( Equality.JScriptEquals(GetMember(param, "type"), "STRUCT") )
				{
					save_structure(param_code,param,node);
				}
				else {
					save_param(param_code,param);
				}
			}
			
			// Commands - General, for Editor
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:commands", NamespaceManager);
			
			object block;
			IEnumerator blocks = GetForInEnumerator(GetMember(block_list, "Keys"));
			// Each key of block_list and its entry, fetched call-style with brackets false, are
			// passed with the commands element to save_command.
			while (blocks.MoveNext()) { block = blocks.Current; save_command(block, GetItem(block_list, block, false), node); }
			
			// Custom code - General, for Editor
			node = (XmlElement)rootNode.SelectSingleNode("/pmp:option-file/pmp:script[@language]", NamespaceManager);
			// The XPath only matches a script element that already has a language attribute in the
			// template. That attribute is overwritten here.
			node.SetAttribute("language", ToXmlText(script_lang));
			// The script element's existing first child receives the script text, so the template
			// must provide one. Setting Value replaces that child's content rather than adding a
			// node.
			node.FirstChild.Value = ToXmlText(script_text);

			return result;
		} // save()

		/// <summary>
		/// Keeps null as null so callers can detect it. Any other value goes through JScript string
		/// conversion; for example, the number 1.5 becomes "1.5" and true becomes "true".
		/// </summary>
		private static string ToXmlText(object value)
		{
			return value == null ? null : Microsoft.JScript.Convert.ToString(value, true);
		}

		/// <summary>
		/// Reads one named property with JScript late binding. ToObject first wraps primitives as
		/// JScript objects, so members such as length resolve on strings and arrays as well as on
		/// objects.
		/// </summary>
		private object GetMember(object target, string name)
		{
			// The engine is fetched through the explicit INeedEngine implementation on every call
			// instead of being cached.
			VsaEngine engine = ((INeedEngine)this).GetEngine();
			LateBinding binding = new LateBinding(name, Microsoft.JScript.Convert.ToObject(target, engine));
			return binding.GetNonMissingValue();
		}

		/// <summary>
		/// Reads collection[key] when brackets is true and performs call-style access when it is
		/// false. construct is always false, and this is passed as the this-object.
		/// </summary>
		private object GetItem(object collection, object key, bool brackets)
		{
			return LateBinding.CallValue(this, collection, new object[] { key }, false, brackets, ((INeedEngine)this).GetEngine());
		}

		/// <summary>
		/// Follows JScript for...in rules, so what gets enumerated depends on the collection's
		/// type. save() passes the Keys or Values members of its collections so that the enumerator
		/// yields those items.
		/// </summary>
		private IEnumerator GetForInEnumerator(object collection)
		{
			return ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(collection, ((INeedEngine)this).GetEngine()));
		}
	} // class
} // namespace
