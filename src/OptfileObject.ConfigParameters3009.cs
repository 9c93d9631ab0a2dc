/*
 * Reads the configuration and format-parameter sections of a 3009 option-file XML document into
 * this object's state. load_config_3009 requires a configuration element, hands the shared
 * settings to load_config_3005, then copies the retract-reconfig attributes into the multiaxis
 * fields. load_parameters_3009 adds one FormatObject to format_list for each format element, keyed
 * by its zero-based position. It then passes each definition child, with that same key, to
 * load_param_3009, load_axis_param_3009 or load_group_3009. The XPath queries use the pmp prefix,
 * so NamespaceManager must bind it before either method runs.
 */
using System;
using System.Xml;

namespace OptfileConverter3018
{

	public partial class OptfileObject
	{

		/// <summary>
		/// Returns false only when the configuration element is absent or load_config_3005 fails; a
		/// missing config-retract-reconfig element is not an error and leaves the multiaxis fields
		/// as they were.
		/// </summary>
		public virtual bool load_config_3009(object a_model_root)
		{
			bool return_value = true;
			object n_configuration;
			//Get <configuration>
			n_configuration = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
			if (n_configuration == null) {
				return_value = false;
			}
			//Load configuration parameters
			if (return_value) {
				return_value = load_config_3005(a_model_root);
			}
			//Get <retract-reconfig>
			if (return_value) {
				XmlElement n_reconfig;
				n_reconfig = ((XmlElement)((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", NamespaceManager));
				//Store retract-reconfig attributes
				if (n_reconfig != null) {
					this.multiaxis_angular_limits = (n_reconfig.GetAttribute("limitMode"));
					// GetAttribute yields an empty string for an absent attribute, which
					// Convert.ToInt32 rejects with a FormatException, so the three mode attributes
					// must be present once the element exists; the double fields go through
					// StaticObject.string_to_double instead.
					this.multiaxis_min_rotation = (Convert.ToInt32(n_reconfig.GetAttribute("minMode")));
					this.multiaxis_rotations_limit = (StaticObject.string_to_double(n_reconfig.GetAttribute("rotateLimit")));
					this.multiaxis_reconfig_mode = (n_reconfig.GetAttribute("reconfigMode"));
					this.multiaxis_withdrawal_distance = (StaticObject.string_to_double(n_reconfig.GetAttribute("withdrawal")));
					this.multiaxis_plunge_distance = (StaticObject.string_to_double(n_reconfig.GetAttribute("plungeDistPerc")));
					this.multiaxis_retract_rate_mode = (Convert.ToInt32(n_reconfig.GetAttribute("retractRateMode")));
					this.multiaxis_retract_rate_specific = (StaticObject.string_to_double(n_reconfig.GetAttribute("retractRate")));
					this.multiaxis_plunge_rate_mode = (Convert.ToInt32(n_reconfig.GetAttribute("plungeRateMode")));
					this.multiaxis_plunge_rate_specific = (StaticObject.string_to_double(n_reconfig.GetAttribute("plungeRate")));
				}
			}
			return return_value;
		}
		public virtual bool load_parameters_3009(object a_model_root)
		{
			bool return_value = true;
			int n_cnt = 0;
			XmlNodeList n_parameters_list;
			string my_name = string.Empty, my_description = string.Empty;
			XmlNode n_block;
			//Get <parameters>
			n_parameters_list = ((XmlNode)a_model_root).SelectNodes("/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager);
			if (n_parameters_list == null) {
				return_value = false;
			}
			//NOTE 3009 does not define <group> elements at this level
			//Load parameters
			for (n_cnt = 0; n_cnt <= n_parameters_list.Count - 1 && return_value; n_cnt += 1) {
				// Resetting both strings keeps one format's description from carrying into the
				// next when the optional description element is absent.
				my_name = "";
				my_description = "";
				// An absent name attribute yields an empty string rather than an exception.
				my_name = ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("name");  //Name is required
				n_block = ((XmlElement)n_parameters_list[n_cnt]).SelectSingleNode("./pmp:description", NamespaceManager);
				//Note optional element
				if (n_block != null) {
					my_description = n_block.InnerText;
				}
				//Create format object
				((dynamic)format_list).Add(n_cnt, new FormatObject(my_name, my_description, ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("outputToTape"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("dependency"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("incremental"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("sign"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("leadZeros"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("trailZeros"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("intZero"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("decZero"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("exponent"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("widthMode"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("width"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("decSep"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("mZeroString"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("mDecPlaces"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("mScale"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("iZeroString"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("iDecPlaces"), ((XmlElement)n_parameters_list[n_cnt]).GetAttribute("iScale")));
				//Process parameter definition elements
				XmlNodeList n_definitions;
				int n_definition_cnt = 0;
				// Each branch of the union selects children of this format element, so the nodes
				// come back in document order, and each is handled with the format's key n_cnt so
				// it attaches to the format just added.
				n_definitions = ((XmlElement)n_parameters_list[n_cnt]).SelectNodes("./pmp:param | pmp:user-param | pmp:group | pmp:user-group", NamespaceManager);
				for (n_definition_cnt = 0; return_value && (n_definition_cnt <= n_definitions.Count - 1); n_definition_cnt += 1) {
					// The match is on the prefixed name, so the document must use the literal pmp
					// prefix; a node that matches none of the four names is skipped.
					if (n_definitions[n_definition_cnt].Name == "pmp:param") {
						// Only pmp:param is checked for axes: with neither attribute present, both
						// read as empty and the plain loader is used; an attribute such as
						// axis="X" routes it to load_axis_param_3009.
						if (((XmlElement)n_definitions[n_definition_cnt]).GetAttribute("axis") == "" && ((XmlElement)n_definitions[n_definition_cnt]).GetAttribute("wp-axis") == "") {
							return_value = load_param_3009(n_cnt, n_definitions[n_definition_cnt]);
						} else {
							//Axis or work plane axis defined
							return_value = load_axis_param_3009(n_cnt, n_definitions[n_definition_cnt]);
						}
					} else if (n_definitions[n_definition_cnt].Name == "pmp:group") {
						// Plain and user groups share the same loader.
						return_value = load_group_3009(n_cnt, n_definitions[n_definition_cnt]);
					} else if (n_definitions[n_definition_cnt].Name == "pmp:user-param") {
						return_value = load_param_3009(n_cnt, n_definitions[n_definition_cnt]);
					} else if (n_definitions[n_definition_cnt].Name == "pmp:user-group") {
						return_value = load_group_3009(n_cnt, n_definitions[n_definition_cnt]);
					}
				}
			}
			// Formats added before a failing loader stay in format_list even when this returns
			// false.
			return return_value;
		}
	}
}
