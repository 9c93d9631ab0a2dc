/*
 * Reads the configuration section of an option file's XML model into fields of OptfileObject, one
 * group of settings at a time. Each group is found with an absolute XPath query sent through
 * JScript late binding to SelectSingleNode, with NamespaceManager resolving the pmp prefix. When
 * the element exists, its attributes are copied onto fields, and a few are converted to double or
 * Int32 on the way. A missing element leaves its fields as they were, except for the output
 * extension, which falls back to "tap". The file_version field, set before the call, picks which
 * element supplies the zero tool length setting, and the result tells whether a configuration
 * element was present at all.
 */
using Microsoft.JScript;
namespace OptfileConverter3018
{
	public partial class OptfileObject : Microsoft.JScript.INeedEngine
	{
		/// <summary>
		/// Every query path starts at the document root, so a_model_root only serves as the XPath
		/// context. Any node of the same document gives the same results. The pmp prefix in those
		/// paths resolves only if NamespaceManager already maps it when this method runs.
		/// </summary>
		public virtual bool load_config_3010(object a_model_root)
		{
			bool has_configuration;
			object node;
			// Starts true, and only the probe for the configuration element below can clear it.
			has_configuration = true;
			// Probes for the configuration element itself. A lookup that finds nothing is detected
			// by JScript equality against DBNull.Value, the same test used after every query
			// below. Failing this probe does not stop the method: the later lookups still run,
			// find nothing under the missing parent, and leave their fields untouched.
			if (Microsoft.JScript.Equality.JScriptEquals(new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), System.DBNull.Value))
			{
				has_configuration = false;
			}
			// Each block from here repeats one pattern: query one child element, test the result,
			// then read named attributes with GetAttribute through a fresh LateBinding bound to
			// the engine. The node variable is shared by all blocks, so each test must come right
			// after its own query, before the next query overwrites it.
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The value attribute is stored as returned, with no check that it is a usable
				// extension.
				this.output_ext = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			else
			{
				// Unlike every other setting, the extension is reset to a default when its element
				// is missing. A model without config-nc-file-extension therefore overwrites any
				// earlier value with "tap", even when the configuration element itself is absent.
				output_ext = "tap";
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-units", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// One element feeds two fields: the linear attribute goes to output_units and the
				// angular attribute goes to output_angle. Both are read only when config-units
				// exists, so the two fields always change together.
				this.output_units = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "linear" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.output_angle = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "angular" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-spline", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The spline setting is a single value attribute, copied without conversion.
				this.spline_output = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-number-formatting", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// decimalSeparator goes to config_DS and exponentLetter goes to config_EX. Both
				// keep the attribute values as returned, so any character checks are left to the
				// code that formats numbers with them.
				this.config_DS = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "decimalSeparator" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.config_EX = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "exponentLetter" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-separator", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The separator, trim-spaces and line-end elements each carry one value attribute,
				// copied as it stands into its field.
				this.config_separator = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				this.config_trim_spaces = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-line-end", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				this.config_ES = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// Arc tolerance uses two attributes of one element: mode goes to config_AL and
				// value goes to config_AT. The value stays unconverted, unlike the radii and feed
				// rates further down.
				this.config_AL = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "mode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.config_AT = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			// Uses JScript relational semantics, so a negative result means file_version is below
			// 3017. For example, a file_version of 3010 gives a negative result and picks
			// config-tool-length-comp. A file_version of 3017 or 3018 gives zero or a positive
			// result and picks config-use-zero-tool-length-in-kinematics.
			bool old_version = new Microsoft.JScript.Relational((int)JSToken.LessThan).EvaluateRelational(this.file_version, 3017) < 0;
			if (old_version)
			{
				// Files older than 3017 keep this setting under the config-tool-length-comp
				// element name.
				node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			else
			{
				node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-use-zero-tool-length-in-kinematics", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			// Whichever element was chosen, its value attribute lands in the same zero_tool_length
			// field. A file of version 3017 or later that still holds only the older element name
			// leaves the field unchanged.
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				this.zero_tool_length = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The workplane definition is a single value attribute stored in config_WM.
				this.config_WM = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "value" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-frame-number", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The four frame numbering attributes output, start, end and step are kept as raw
				// attribute values. Any numeric use of the start, end or step values needs a
				// conversion elsewhere.
				this.frame_number_out = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "output" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.frame_number_min = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "start" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.frame_number_max = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "end" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.frame_number_inc = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "step" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-arcs", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// origin, min and max of config-arcs fill the three arc angle fields unconverted,
				// all from one element.
				this.arc_angle_zero = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "origin" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.arc_angle_min = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "min" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.arc_angle_max = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "max" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-circular", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The three plane flags, quadrant and linSource are stored as raw attribute
				// values. Only the two radii in this block are converted to numbers.
				this.circle_arc_enable_xy = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "interpolation_xy" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.circle_arc_enable_xz = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "interpolation_xz" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.circle_arc_enable_yz = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "interpolation_yz" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.circle_quad_split = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "quadrant" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.circle_pmpost_lin = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "linSource" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				// maxRadius and minRadius pass through StaticObject.string_to_double, so
				// circle_max_radius and circle_min_radius hold its numeric results, while the
				// other circular fields keep strings or whatever GetAttribute returned.
				this.circle_max_radius = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "maxRadius" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
				this.circle_min_radius = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "minRadius" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-feedrates", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The three feed rate limits, min, maxRapid and maxCutting, are all converted with
				// StaticObject.string_to_double before they are stored.
				this.rate_min = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "min" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
				this.rate_max_rapid = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "maxRapid" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
				this.rate_max_feed = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "maxCutting" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
				// rate_external is set to an empty string whenever the feedrates element is
				// present. It is left unchanged when the element is absent, so its value depends
				// on this block running.
				rate_external = "";
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-multiaxis", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// The linearization attribute is copied into multiaxis_linearization unconverted.
				this.multiaxis_linearization = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "linearization" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// calculation and coefficient are stored as returned. The coefficient is not
				// turned into a number here, unlike the rates and distances in the retract block
				// below.
				this.multiaxis_recalc_mode = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "calculation" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.multiaxis_recalc_coef = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "coefficient" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
			{
				// source, linear and angular of the multiaxis tolerance element are kept as raw
				// attribute values, with no numeric conversion.
				this.tolerance_type = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "source" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.tolerance_linear = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "linear" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				this.tolerance_angular = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "angular" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			// Only this group is gated by has_configuration. When the configuration element is
			// missing, the query below is skipped, and the nine multiaxis retract and
			// reconfiguration fields keep whatever values they had before the call.
			if (has_configuration == true)
			{
				node = new Microsoft.JScript.LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-retract-reconfig", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value) == false)
				{
					// limitMode and reconfigMode stay as raw attribute values, while the remaining
					// seven attributes are converted to Int32 or double.
					this.multiaxis_angular_limits = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "limitMode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
					// minMode, retractRateMode and plungeRateMode go through
					// System.Convert.ToInt32. A string that does not parse as an integer, such as
					// "1.5" or an empty string, raises FormatException. Nothing here catches it,
					// so fields already set in this call keep their new values and the rest of the
					// block is skipped.
					this.multiaxis_min_rotation = System.Convert.ToInt32(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "minMode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					// rotateLimit, withdrawal and plungeDistPerc become doubles through
					// StaticObject.string_to_double, like the radii and feed rates above.
					this.multiaxis_rotations_limit = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "rotateLimit" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					this.multiaxis_reconfig_mode = new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "reconfigMode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
					this.multiaxis_withdrawal_distance = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "withdrawal" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					this.multiaxis_plunge_distance = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "plungeDistPerc" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					this.multiaxis_retract_rate_mode = System.Convert.ToInt32(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "retractRateMode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					// Each specific rate is read next to its Int32 mode, retractRate after
					// retractRateMode and plungeRate after plungeRateMode, so a rate and its mode
					// always come from the same element.
					this.multiaxis_retract_rate_specific = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "retractRate" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					this.multiaxis_plunge_rate_mode = System.Convert.ToInt32(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "plungeRateMode" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
					this.multiaxis_plunge_rate_specific = StaticObject.string_to_double(new Microsoft.JScript.LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(node, ((Microsoft.JScript.INeedEngine)this).GetEngine())).Call(new object[] { "plungeRate" }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
				}
			}
			// True whenever the configuration element exists, however many of its children were
			// found. False means the only field this call changed is output_ext, reset to "tap".
			return has_configuration;
		}
	}
}
