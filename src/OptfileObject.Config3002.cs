/*
 * Reads machine output settings from an option-file XML model into fields of OptfileObject. Every
 * XML call goes by name through JScript late binding instead of typed members. load_config_3002
 * looks up a fixed set of elements under /pmp:option-file/pmp:configuration with the shared
 * NamespaceManager, and copies an element's attributes into fields only when that element is
 * found. load_config_3003 runs that pass and then reads the circular element again to add a
 * minimum radius. Every lookup and attribute read goes through call_late_bound, which uses the
 * engine returned by GetEngine, and get_last_error reports no error text.
 */
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
    {
        /// <summary>
        /// Calls the member named a_name on a_target with a_args through a JScript LateBinding, so
        /// the model root and the nodes it returns need only expose SelectSingleNode and
        /// GetAttribute by name. The target is converted with the engine from GetEngine, and that
        /// same engine is handed to Call.
        /// </summary>
        private object call_late_bound(object a_target, string a_name, params object[] a_args) {
            Microsoft.JScript.LateBinding binding = new Microsoft.JScript.LateBinding(a_name);
            binding.obj = Microsoft.JScript.Convert.ToObject(a_target, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            return binding.Call(a_args, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
        }

        /// <summary>
        /// Returns false only when the configuration element itself is absent, but reading still
        /// goes on in that case. With no configuration element every later lookup under it is
        /// absent too, so only output_ext changes (to "tap") and all other fields keep whatever
        /// values they held before.
        /// </summary>
        public virtual bool load_config_3002(object a_model_root) {
            bool _result = true;
            // A result that equals DBNull.Value under JScript equality is treated as no matching
            // node. The same test guards every element read below.
            if (Microsoft.JScript.Equality.JScriptEquals(this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager), System.DBNull.Value))
            {
                _result = false;
            }
            // The same absence test decides, one element at a time, whether its fields are
            // overwritten.
            object extension_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-nc-file-extension", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(extension_node, System.DBNull.Value))
            {
                // The attribute value is stored as GetAttribute returns it, with no conversion.
                this.output_ext = this.call_late_bound(extension_node, "GetAttribute", "value");
            } else
            {
                // The extension is the only setting in this method with a fallback. Every other
                // setting stays unchanged when its element is missing.
                this.output_ext = "tap";
            }
            object units_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-units", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(units_node, System.DBNull.Value))
            {
                // Linear and angular units come from the same element, so both are set or neither
                // is.
                this.output_units = this.call_late_bound(units_node, "GetAttribute", "linear");
                this.output_angle = this.call_late_bound(units_node, "GetAttribute", "angular");
            }
            object spline_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-spline", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(spline_node, System.DBNull.Value))
            {
                this.spline_output = this.call_late_bound(spline_node, "GetAttribute", "value");
            }
            object number_format_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-number-formatting", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(number_format_node, System.DBNull.Value))
            {
                // The decimal separator and the exponent letter are read together from one
                // number-formatting element.
                this.config_DS = this.call_late_bound(number_format_node, "GetAttribute", "decimalSeparator");
                this.config_EX = this.call_late_bound(number_format_node, "GetAttribute", "exponentLetter");
            }
            object line_end_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-line-end", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(line_end_node, System.DBNull.Value))
            {
                this.config_ES = this.call_late_bound(line_end_node, "GetAttribute", "value");
            }
            object arc_tolerance_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-arc-tolerance", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(arc_tolerance_node, System.DBNull.Value))
            {
                // Arc tolerance mode and value share one element and are stored unconverted.
                this.config_AL = this.call_late_bound(arc_tolerance_node, "GetAttribute", "mode");
                this.config_AT = this.call_late_bound(arc_tolerance_node, "GetAttribute", "value");
            }
            object tool_length_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-tool-length-comp", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(tool_length_node, System.DBNull.Value))
            {
                this.zero_tool_length = this.call_late_bound(tool_length_node, "GetAttribute", "value");
            }
            object wp_definition_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-wp-definition", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(wp_definition_node, System.DBNull.Value))
            {
                this.config_WM = this.call_late_bound(wp_definition_node, "GetAttribute", "value");
            }
            object frame_number_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-frame-number", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(frame_number_node, System.DBNull.Value))
            {
                // The four frame-number attributes are stored as returned, without numeric
                // conversion, unlike the radius and feed rates further down.
                this.frame_number_out = this.call_late_bound(frame_number_node, "GetAttribute", "output");
                this.frame_number_min = this.call_late_bound(frame_number_node, "GetAttribute", "start");
                this.frame_number_max = this.call_late_bound(frame_number_node, "GetAttribute", "end");
                this.frame_number_inc = this.call_late_bound(frame_number_node, "GetAttribute", "step");
            }
            object arcs_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-arcs", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(arcs_node, System.DBNull.Value))
            {
                // Origin, minimum and maximum arc angles all come from one element and are kept as
                // returned values.
                this.arc_angle_zero = this.call_late_bound(arcs_node, "GetAttribute", "origin");
                this.arc_angle_min = this.call_late_bound(arcs_node, "GetAttribute", "min");
                this.arc_angle_max = this.call_late_bound(arcs_node, "GetAttribute", "max");
            }
            object circular_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-circular", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(circular_node, System.DBNull.Value))
            {
                // All three plane flags read the same interpolation attribute, so XY, XZ and YZ
                // arcs always receive the same setting.
                this.circle_arc_enable_xy = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_arc_enable_xz = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_arc_enable_yz = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_quad_split = this.call_late_bound(circular_node, "GetAttribute", "quadrant");
                this.circle_pmpost_lin = this.call_late_bound(circular_node, "GetAttribute", "linSource");
                // maxRadius is the only circular attribute converted to a number, through
                // StaticObject.string_to_double.
                this.circle_max_radius = StaticObject.string_to_double(this.call_late_bound(circular_node, "GetAttribute", "maxRadius"));
            }
            object feedrates_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-feedrates", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(feedrates_node, System.DBNull.Value))
            {
                // All three feed rates go through StaticObject.string_to_double.
                this.rate_min = StaticObject.string_to_double(this.call_late_bound(feedrates_node, "GetAttribute", "min"));
                this.rate_max_rapid = StaticObject.string_to_double(this.call_late_bound(feedrates_node, "GetAttribute", "maxRapid"));
                this.rate_max_feed = StaticObject.string_to_double(this.call_late_bound(feedrates_node, "GetAttribute", "maxCutting"));
                // rate_external is cleared to an empty string only when the feedrates element
                // exists. Otherwise it keeps its earlier value.
                this.rate_external = "";
            }
            object multiaxis_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(multiaxis_node, System.DBNull.Value))
            {
                this.multiaxis_linearization = this.call_late_bound(multiaxis_node, "GetAttribute", "linearization");
            }
            object multiaxis_feedrate_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-feedrate", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(multiaxis_feedrate_node, System.DBNull.Value))
            {
                // The recalculation mode and coefficient are stored as returned, without
                // conversion.
                this.multiaxis_recalc_mode = this.call_late_bound(multiaxis_feedrate_node, "GetAttribute", "calculation");
                this.multiaxis_recalc_coef = this.call_late_bound(multiaxis_feedrate_node, "GetAttribute", "coefficient");
            }
            object multiaxis_tolerance_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-multiaxis-tolerance", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(multiaxis_tolerance_node, System.DBNull.Value))
            {
                // Tolerance source, linear and angular values are read together from one element.
                this.tolerance_type = this.call_late_bound(multiaxis_tolerance_node, "GetAttribute", "source");
                this.tolerance_linear = this.call_late_bound(multiaxis_tolerance_node, "GetAttribute", "linear");
                this.tolerance_angular = this.call_late_bound(multiaxis_tolerance_node, "GetAttribute", "angular");
            }
            return _result;
        }

        /// <summary>
        /// Builds on load_config_3002. If the configuration element is missing it returns false
        /// without calling 3002. Otherwise it returns whatever 3002 returned.
        /// </summary>
        public virtual bool load_config_3003(object a_model_root) {
            bool _result = true;
            if (Microsoft.JScript.Equality.JScriptEquals(this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager), System.DBNull.Value))
            {
                _result = false;
            }
            // This guard keeps load_config_3002 from running at all when no configuration element
            // exists.
            if (_result == true)
            {
                _result = this.load_config_3002(a_model_root);
            }
            // This lookup runs whether or not load_config_3002 ran. For example, with a
            // configuration element and a circular element present, 3002 sets six circle fields,
            // this block sets the same six again from the same attributes and adds
            // circle_min_radius, and the method returns true.
            object circular_node = this.call_late_bound(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:configuration/pmp:config-circular", OptfileObject.NamespaceManager);
            if (!Microsoft.JScript.Equality.JScriptEquals(circular_node, System.DBNull.Value))
            {
                this.circle_arc_enable_xy = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_arc_enable_xz = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_arc_enable_yz = this.call_late_bound(circular_node, "GetAttribute", "interpolation");
                this.circle_quad_split = this.call_late_bound(circular_node, "GetAttribute", "quadrant");
                this.circle_pmpost_lin = this.call_late_bound(circular_node, "GetAttribute", "linSource");
                this.circle_max_radius = StaticObject.string_to_double(this.call_late_bound(circular_node, "GetAttribute", "maxRadius"));
                // minRadius is the one setting this method adds beyond load_config_3002. It is
                // converted to a double like maxRadius.
                this.circle_min_radius = StaticObject.string_to_double(this.call_late_bound(circular_node, "GetAttribute", "minRadius"));
            }
            return _result;
        }

        /// <summary>
        /// Always returns an empty string, whatever the outcome of any earlier load call.
        /// </summary>
        public virtual string get_last_error() {
            return "";
        }
    }
}
