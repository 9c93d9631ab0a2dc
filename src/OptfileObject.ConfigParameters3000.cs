/*
 * Reads an option-file XML document into this object's settings through XPath queries that resolve
 * the pmp prefix with NamespaceManager. One method copies attributes of the child elements under
 * the configuration element into fields. The other builds one format per parameters/format element
 * and then hands each of that format's param and user-param children to load_param_3000. Both take
 * the document root as an object, cast it to XmlNode, and return true unless a required part is
 * missing or a parameter fails to load.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Microsoft.JScript;
using System.Windows.Forms;

namespace OptfileConverter3018
{
public partial class OptfileObject
{
	/// <summary>
	/// Each configuration child is optional. A missing one leaves its fields as they were, except
	/// the file extension, which falls back to "tap".
	/// </summary>
	public virtual bool load_config_3000(object a_model_root)
	{
		Boolean rv = true;
		XmlNode model_root = (XmlNode)a_model_root;
		
		//Some objects are required. If these are missing, the load reports a failure.
		
		//config
		var source_config_node = model_root.SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
		// A missing configuration element marks the load as failed, but reading goes on. Each
		// later query then finds nothing and leaves its fields untouched.
		if(source_config_node == null) rv = false;
		
		// The cast from XmlNode passes null through unchanged, so the null checks below still
		// cover an absent element.
		var source_nc_ext_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager);
		if(source_nc_ext_node != null)
		{
			// XmlElement.GetAttribute returns an empty string for an absent attribute, so a
			// present element without "value" sets the extension to "" rather than to "tap".
			output_ext = source_nc_ext_node.GetAttribute("value");
		}
		else
		{
			output_ext = "tap";
		}
		
		var source_units_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager);
		if(source_units_node != null)
		{
			// The linear and angular units come from the same element, so both are set together or
			// neither is.
			output_units = source_units_node.GetAttribute("linear");
		    output_angle = source_units_node.GetAttribute("angular");
	    }
		
		var source_spline_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager);
		if(source_spline_node != null)
		{
			spline_output = source_spline_node.GetAttribute("value");
		}
		
		var source_number_formatting_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager);
		if(source_number_formatting_node != null)
		{
			config_DS = source_number_formatting_node.GetAttribute("decimalSeparator");
		    config_EX = source_number_formatting_node.GetAttribute("exponentLetter");
		}
		
		var source_line_end_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager);
		if(source_line_end_node != null)
		{
			config_ES = source_line_end_node.GetAttribute("value");
		}
		
		var source_arc_tolerance_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager);
		if(source_arc_tolerance_node != null)
		{
			config_AL = source_arc_tolerance_node.GetAttribute("mode");
			config_AT = source_arc_tolerance_node.GetAttribute("value");
		}
		
		var source_tool_length_comp_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", NamespaceManager);
		if(source_tool_length_comp_node != null)
		{
			zero_tool_length = source_tool_length_comp_node.GetAttribute("value");
		}
		
		var source_wp_def_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager);
		if(source_wp_def_node != null)
		{
			config_WM = source_wp_def_node.GetAttribute("value");
		}
		
		var source_frame_no_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager);

		if(source_frame_no_node != null)
		{
			// All four frame-number settings are kept as raw attribute strings and are not parsed
			// here.
			frame_number_out = source_frame_no_node.GetAttribute("output");
			frame_number_min = source_frame_no_node.GetAttribute("start");
			frame_number_max = source_frame_no_node.GetAttribute("end");
			frame_number_inc = source_frame_no_node.GetAttribute("step");
		}
		
		var source_arcs_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager);
		if(source_arcs_node != null)
		{
			arc_angle_zero = source_arcs_node.GetAttribute("origin");
			arc_angle_min = source_arcs_node.GetAttribute("min");
			arc_angle_max = source_arcs_node.GetAttribute("max");
		}
		
		var source_circular_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager);
		if(source_circular_node != null)
		{
			// The single "interpolation" attribute feeds the xy, xz and yz plane flags alike, so
			// the three always receive the same value from this element.
			circle_arc_enable_xy = source_circular_node.GetAttribute("interpolation");
			circle_arc_enable_xz = source_circular_node.GetAttribute("interpolation");
			circle_arc_enable_yz = source_circular_node.GetAttribute("interpolation");
			circle_quad_split = source_circular_node.GetAttribute("quadrant");
			circle_pmpost_lin = source_circular_node.GetAttribute("linSource");
			// Only maxRadius is converted to a number in this block. The other circular settings
			// stay as strings.
			circle_max_radius = StaticObject.string_to_double(source_circular_node.GetAttribute("maxRadius"));
		}
		
		var source_feedrates_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager);
		if(source_feedrates_node != null)
		{
			rate_min = StaticObject.string_to_double(source_feedrates_node.GetAttribute("min"));
			rate_max_rapid = StaticObject.string_to_double(source_feedrates_node.GetAttribute("maxRapid"));
			rate_max_feed = StaticObject.string_to_double(source_feedrates_node.GetAttribute("maxCutting"));
			// The external rate is cleared whenever a feedrates element is present, whatever that
			// element holds.
			rate_external = "";
		}
		
		var source_multiaxis_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager);
		if(source_multiaxis_node != null)
		{
			multiaxis_linearization = source_multiaxis_node.GetAttribute("linearization");
		}
		
		var source_multiaxis_feedrate_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager);
		if(source_multiaxis_feedrate_node != null)
		{
			multiaxis_recalc_mode = source_multiaxis_feedrate_node.GetAttribute("calculation");
			multiaxis_recalc_coef = source_multiaxis_feedrate_node.GetAttribute("coefficient");
		}
		
		var source_multiaxis_tolerance_node = (XmlElement)model_root.SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager);
		if(source_multiaxis_tolerance_node != null)
		{
			tolerance_type = source_multiaxis_tolerance_node.GetAttribute("source");
			tolerance_linear = source_multiaxis_tolerance_node.GetAttribute("linear");
			tolerance_angular = source_multiaxis_tolerance_node.GetAttribute("angular");
		}
		
		return rv;
	}
	
	/// <summary>
	/// Formats are added to format_list keyed by their position among the format elements. A loop
	/// stops at the first format that has no name or no definition, and later formats are not read.
	/// That early stop still leaves the result true.
	/// </summary>
	public virtual bool load_parameters_3000(object a_model_root)
	{
	Boolean 	rv = true;
	string 		source_format_name;
	string		source_format_definition;
	string		source_format_description;
	XmlNode		model_root = (XmlNode)a_model_root;

	var source_format_list = model_root.SelectNodes("/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager);
	// rv also guards both loops, so it ends them once any parameter load returns false.
	if(source_format_list == null) rv = false;

	for(int i = 0; i < source_format_list.Count && rv; i = i + 1)
		{
		source_format_name = "";
		source_format_definition = "";
		source_format_description = "";

		source_format_name = ((XmlElement)source_format_list[i]).GetAttribute("name");
		// Break, not continue: with three formats where the second has no name, only the first is
		// loaded.
		if(source_format_name == "") break;

		// The name is corrected before use, so the stored format carries the corrected name rather
		// than the raw attribute.
		source_format_name = (string)correct_user_format_name(source_format_name);

		source_format_definition = ((XmlElement)source_format_list[i]).GetAttribute("definition");
		if(source_format_definition == "") break;

		var source_format_description_node = source_format_list[i].SelectSingleNode("./pmp:description", NamespaceManager);
		if(source_format_description_node != null)
		{
			// A description is taken only when the first child is a CDATA section. Plain text
			// content, or none, leaves the description empty.
			if(source_format_description_node.ChildNodes[0] != null && source_format_description_node.ChildNodes[0].Name == "#cdata-section")
			{
				source_format_description = source_format_description_node.ChildNodes[0].Value;
			}
		}

		// The format is built and stored before its parameters are read. load_param_3000 receives
		// the same index i as the key under which this format was stored.
		var format_argument = create_format_from_string_1700(source_format_name, source_format_definition);
		format_argument.description = source_format_description;
		((dynamic)format_list).Add(i, format_argument);

		// The union query returns param and user-param children in document order, so the two
		// kinds are loaded interleaved as they appear in the file.
		var source_format_param_array_list = source_format_list[i].SelectNodes("pmp:param | pmp:user-param", NamespaceManager);
		for(int j = 0; j < source_format_param_array_list.Count && rv; j = j + 1)
		    rv = load_param_3000(i, source_format_param_array_list[j]);
		}
		
	// For example, if the first parameter of the second format fails, the remaining parameters and
	// formats are skipped and false is returned.
	return rv;
    }
}
}
