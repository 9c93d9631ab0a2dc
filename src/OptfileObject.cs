/*
 * Holds the settings of an option file as loosely typed public fields, fills them with starting
 * values, and picks a kinematics loader that matches the file's version. The static constructor
 * runs once, before the type is first used, and builds a shared StaticObject wired to a JScript
 * engine. Each instance gets its starting values through InitializeDefaults in the constructor.
 * Callers then overwrite fields such as file_version before calling load_config_kinematics, which
 * reads file_version and passes the model root to one of three version-specific loaders.
 */
using System;
using System.Collections.Generic;
using Microsoft.JScript;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace OptfileConverter3018
{
    [Serializable]
    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Shared by every instance and set only by the static constructor; it holds the JScript
        /// engine created for this type.
        /// </summary>
        public static StaticObject s_global_data;

        /// <summary>
        /// Runs once before any instance or static member is used, so s_global_data already has its
        /// engine when instance code runs.
        /// </summary>
        static OptfileObject()
        {
            // Builds and configures the object in a local of the same name, so the shared static
            // field is assigned only after SetEngine has finished.
            StaticObject s_global_data = new StaticObject();
            ((INeedEngine)s_global_data).SetEngine(Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileObject).TypeHandle));
            // Stores the configured object in the static field, which the local above hid until
            // this point.
            OptfileObject.s_global_data = s_global_data;
        }

        /// <summary>
        /// Gives every field a starting value so that none is left null: empty strings for text, 0
        /// for numbers, and fixed values for extension, modes and presets. Callers rely on this
        /// state before loading real data, and file_version starting at 0 means
        /// load_config_kinematics returns false until a version is set.
        /// </summary>
        private void InitializeDefaults()
        {
            this.file_name = "";
            this.file_version = 0;
            this.post_version = "3,57,5,198";
            this.output_units = "MM";
            this.output_angle = "DEG";
            this.spline_output = 0;
            this.history_created_date = new DateTime(2003, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            this.history_lm_date = new DateTime(2003, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            this.history_author = "";
            this.history_customer = "";
            this.history_machine_tool = "";
            this.history_machine_tool_model = "";
            this.history_controller = "";
            this.history_controller_model = "";
            this.history_special_note = "";
            this.history_notes = "";
            // An empty JScript array rather than a .NET array, so script code that shares this
            // object can treat it as a native array.
            this.history_revision = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
            this.script_lang = "";
            this.script_text = "";
            this.output_ext = "tap";
            this.config_DS = "";
            this.config_EX = "";
            this.config_ES = "";
            this.config_AT = 0;
            this.config_AL = 0;
            this.config_WM = "";
            this.config_separator = "";
            this.config_trim_spaces = "";
            this.frame_number_min = 0;
            this.frame_number_max = 0;
            this.frame_number_inc = 0;
            this.frame_number_out = 0;
            this.arc_angle_zero = 0;
            this.arc_angle_min = 0;
            this.arc_angle_max = 0;
            this.circle_arc_enable_xy = 0;
            this.circle_arc_enable_xz = 0;
            this.circle_arc_enable_yz = 0;
            this.circle_quad_split = 0;
            this.circle_pmpost_lin = 0;
            this.circle_max_radius = 0;
            this.circle_min_radius = 0;
            this.rate_min = 0;
            this.rate_max_rapid = 0;
            this.rate_max_feed = 0;
            this.rate_external = 0;
            this.drill_clear_plane_origin = 0;
            this.drill_clear_plane_negative = false;
            this.drill_first_depth_origin = 0;
            this.drill_first_depth_negative = false;
            this.drill_hole_top_origin = 0;
            this.drill_hole_top_negative = false;
            this.drill_peck_depth_negative = false;
            this.drill_total_depth_origin = 0;
            this.drill_total_depth_negative = false;
            this.drill_retract_2nd_height_origin = 0;
            this.drill_retract_2nd_height_negative = false;
            this.multiaxis_drill_enable = "OFF";
            this.multiaxis_drill_avoid_acc = "ON";
            this.mtd_type = "";
            this.mtd_path = "";
            // DBNull.Value rather than null marks that no data has been loaded yet.
            this.mtd_data = System.DBNull.Value;
            this.multiaxis_pref = 0;
            this.multiaxis_linearization = 0;
            this.multiaxis_recalc_mode = 0;
            this.multiaxis_recalc_coef = 0;
            this.multiaxis_euler_convention = 0;
            this.acc_enable = 0;
            this.acc_preset = "acc_preset_3axis";
            this.acc_cfg_3axis = "acc_cfg_3axis_fff";
            this.acc_cfg_3plus2 = "acc_cfg_3plus2_fff";
            this.acc_cfg_multiaxis = "acc_cfg_multiaxis_fff";
            this.multiaxis_angular_limits = "stop_program";
            this.multiaxis_min_rotation = 0;
            this.multiaxis_rotations_limit = 3;
            this.multiaxis_reconfig_mode = "simple";
            this.multiaxis_withdrawal_distance = 100;
            this.multiaxis_plunge_distance = 10;
            this.multiaxis_retract_rate_mode = 0;
            this.multiaxis_retract_rate_specific = 1;
            this.multiaxis_plunge_rate_mode = 0;
            this.multiaxis_plunge_rate_specific = 1;
            this.tolerance_type = 0;
            this.tolerance_linear = 0;
            this.tolerance_angular = 0;
            // param_list, block_list, format_list and param_replacements are each a separate
            // SortedList, so entries stay ordered by key and a repeated key is rejected when added
            // with Add.
            this.param_list = new System.Collections.SortedList();
            this.block_list = new System.Collections.SortedList();
            this.format_list = new System.Collections.SortedList();
            // Starts as an empty JScript array, matching history_revision, so messages can be
            // appended from script code.
            this.debugger_msg = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
            this.debugger_err = 0;
            // Stays DBNull.Value until a model is assigned, in the same way as mtd_data.
            this.model = System.DBNull.Value;
            this.zero_tool_length = "";
            this.secondary_vector_x = "";
            this.secondary_vector_y = "";
            this.secondary_vector_z = "";
            this.secondary_place = "";
            this.secondary_origin_x = "";
            this.secondary_origin_y = "";
            this.secondary_origin_z = "";
            this.secondary_min_angle = "";
            this.secondary_max_angle = "";
            this.param_replacements = new System.Collections.SortedList();
        }

        /// <summary>
        /// Creates an instance filled with the starting values, ready for a loader to overwrite.
        /// </summary>
        public OptfileObject()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Each field is typed as object, so any value can be stored. Code that compares them goes
        /// through JScript operators, as load_config_kinematics does, instead of C# typed
        /// operators.
        /// </summary>
        public object file_name;
        public object file_version;
        public object post_version;
        public object output_units;
        public object output_angle;
        public object spline_output;
        public object history_created_date;
        public object history_lm_date;
        public object history_author;
        public object history_customer;
        public object history_machine_tool;
        public object history_machine_tool_model;
        public object history_controller;
        public object history_controller_model;
        public object history_special_note;
        public object history_notes;
        public object history_revision;
        public object script_lang;
        public object script_text;
        public object output_ext;
        public object config_DS;
        public object config_EX;
        public object config_ES;
        public object config_AT;
        public object config_AL;
        public object config_WM;
        public object config_separator;
        public object config_trim_spaces;
        public object frame_number_min;
        public object frame_number_max;
        public object frame_number_inc;
        public object frame_number_out;
        public object arc_angle_zero;
        public object arc_angle_min;
        public object arc_angle_max;
        public object circle_arc_enable_xy;
        public object circle_arc_enable_xz;
        public object circle_arc_enable_yz;
        public object circle_quad_split;
        public object circle_pmpost_lin;
        public object circle_max_radius;
        public object circle_min_radius;
        public object rate_min;
        public object rate_max_rapid;
        public object rate_max_feed;
        public object rate_external;
        public object drill_clear_plane_origin;
        public object drill_clear_plane_negative;
        public object drill_first_depth_origin;
        public object drill_first_depth_negative;
        public object drill_hole_top_origin;
        public object drill_hole_top_negative;
        public object drill_peck_depth_negative;
        public object drill_total_depth_origin;
        public object drill_total_depth_negative;
        public object drill_retract_2nd_height_origin;
        public object drill_retract_2nd_height_negative;
        public object multiaxis_drill_enable;
        public object multiaxis_drill_avoid_acc;
        public object mtd_type;
        public object mtd_path;
        public object mtd_data;
        public object multiaxis_pref;
        public object multiaxis_linearization;
        public object multiaxis_recalc_mode;
        public object multiaxis_recalc_coef;
        public object multiaxis_euler_convention;
        public object acc_enable;
        public object acc_preset;
        public object acc_cfg_3axis;
        public object acc_cfg_3plus2;
        public object acc_cfg_multiaxis;
        public object multiaxis_angular_limits;
        public object multiaxis_min_rotation;
        public object multiaxis_rotations_limit;
        public object multiaxis_reconfig_mode;
        public object multiaxis_withdrawal_distance;
        public object multiaxis_plunge_distance;
        public object multiaxis_retract_rate_mode;
        public object multiaxis_retract_rate_specific;
        public object multiaxis_plunge_rate_mode;
        public object multiaxis_plunge_rate_specific;
        public object tolerance_type;
        public object tolerance_linear;
        public object tolerance_angular;
        /// <summary>
        /// Declared as object but set to SortedList by InitializeDefaults, so callers must cast
        /// before using the list.
        /// </summary>
        public object param_list;
        public object block_list;
        public object format_list;
        public object debugger_msg;
        public object debugger_err;
        public object model;
        public object zero_tool_length;
        public object secondary_vector_x;
        public object secondary_vector_y;
        public object secondary_vector_z;
        public object secondary_place;
        public object secondary_origin_x;
        public object secondary_origin_y;
        public object secondary_origin_z;
        public object secondary_min_angle;
        public object secondary_max_angle;
        public object param_replacements;

        /// <summary>
        /// Static and shared; nothing in this class assigns it, so it remains null until other code
        /// sets it.
        /// </summary>
        public static XmlNamespaceManager NamespaceManager;

        /// <summary>
        /// Left out of serialization, so a deserialized instance has no engine until one is
        /// supplied again.
        /// </summary>
        [NonSerialized]
        private Microsoft.JScript.Vsa.VsaEngine engine;

        /// <summary>
        /// Chooses a kinematics loader from file_version and returns that loader's result, or false
        /// when no version range matches. The ranges are contiguous: from 1700 up to but not
        /// including 3000, then from 3000 up to but not including 3017, then 3017 and above.
        /// </summary>
        public virtual bool load_config_kinematics(object a_model_root)
        {
            bool result;
            // Uses JScript relational evaluation because file_version is an object, so a numeric
            // string is compared as a number. For example, 1700 and 2999 both pass this test,
            // while 3000 fails it.
            if (new Microsoft.JScript.Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(this.file_version, 1700) >= 0 && new Microsoft.JScript.Relational((int)JSToken.LessThan).EvaluateRelational(this.file_version, 3000) < 0)
            {
                // Handles versions from 1700 through 2999, for example 2500.
                result = this.load_config_kinematics_1700(a_model_root);
            }
            else if (new Microsoft.JScript.Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(this.file_version, 3000) >= 0 && new Microsoft.JScript.Relational((int)JSToken.LessThan).EvaluateRelational(this.file_version, 3017) < 0)
            {
                // Handles versions from 3000 through 3016, for example 3010.
                result = this.load_config_kinematics_3000(a_model_root);
            }
            else if (new Microsoft.JScript.Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(this.file_version, 3017) >= 0)
            {
                // Handles 3017 and every higher version, so newer files use the newest loader.
                result = this.load_config_kinematics_3017(a_model_root);
            }
            else
            {
                // Reached for versions below 1700, including the starting value 0, so no loader
                // runs and nothing is read from a_model_root.
                result = false;
            }
            return result;
        }
    }
}
