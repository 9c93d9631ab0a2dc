using System;
using System.Collections.Generic;

namespace OptfileConverter3018
{
    /// <summary>
    /// Defines class for parser optfile objects.
    /// </summary>
    public partial class OptfileObject
    {
        #region Multiaxis procedures

        /// <summary>
        /// Processes feedrate definition command DefRatesAttributes.
        /// </summary>
        /// <param name="a_text">Command text.</param>
        public virtual bool pmpCore_DefRatesAttributes_1_7_0(dynamic a_text)
        {
            dynamic match;

            match = StaticObject.DefRatesAttributesPattern.Match(a_text);

            // On a failed match no field is changed, so values from earlier commands stay in place
            // and the caller sees false.
            if (!match.Success) return false;

            // Only the three limits are converted to numbers; the fourth group is kept as raw
            // text.
            rate_min = StaticObject.string_to_double(match.Groups[1].Value);
            rate_max_rapid = StaticObject.string_to_double(match.Groups[2].Value);
            rate_max_feed = StaticObject.string_to_double(match.Groups[3].Value);
            rate_external = match.Groups[4].Value;

            return true;
        }

        /// <summary>
        /// Processes command DefMultiaxisConfig.
        /// </summary>
        /// <param name="a_text">Command text.</param>
        public virtual bool pmpCore_DefMultiaxisConfig_1_7_0(dynamic a_text)
        {
            dynamic match;

            match = StaticObject.DefMultiaxisConfigPattern.Match(a_text);

            if (!match.Success) return false;

            // Group 1 of this pattern is not read; only groups 2 and 3 are stored.
            multiaxis_pref = match.Groups[2].Value;
            multiaxis_linearization = match.Groups[3].Value;

            return true;
        }

        /// <summary>
        /// Processes command Multiaxis_SetFeedrateMode.
        /// </summary>
        /// <param name="a_text">Command text.</param>
        public virtual bool pmpMultiaxis_SetFeedrateMode_1_7_0(dynamic a_text)
        {
            dynamic match;

            match = StaticObject.SetFeedrateModePattern.Match(a_text);

            if (!match.Success) return false;

            // Mode and coefficient are kept as text exactly as matched.
            multiaxis_recalc_mode = match.Groups[1].Value;
            multiaxis_recalc_coef = match.Groups[2].Value;

            return true;
        }

        /// <summary>
        /// Processes command DefMxsTolerances.
        /// </summary>
        /// <param name="a_text">String containing command definition.</param>
        /// <returns>True if string is processed and false in otherwise.</returns>
        public virtual bool pmpCore_DefMxsTolerances_1_7_0(dynamic a_text)
        {
            dynamic match;

            match = StaticObject.DefMxsTolerancesPattern.Match(a_text);

            if (!match.Success) return false;


            // The tolerances are kept as the matched text, with no numeric conversion or range
            // check.
            tolerance_type = match.Groups[1].Value;
            tolerance_linear = match.Groups[2].Value;
            tolerance_angular = match.Groups[3].Value;

            return true;
        }

        /// <summary>
        /// Processes command Multiaxis_SetSecondaryTiltedAxis.
        /// </summary>
        /// <param name="a_text">String containing command definition.</param>
        /// <returns>True if string is processed and false in otherwise.</returns>
        public virtual bool pmpMultiaxis_SetSecondaryTiltedAxis_1_9_0(dynamic a_text)
        {
            dynamic match;

            match = StaticObject.SetSecondaryTiltedAxisPattern.Match(a_text);

            if (!match.Success) return false;

            // All nine values are stored as matched text; the vector, origin and angle limits are
            // not converted or checked here.
            secondary_vector_x = match.Groups[1].Value;
            secondary_vector_y = match.Groups[2].Value;
            secondary_vector_z = match.Groups[3].Value;
            secondary_place = match.Groups[4].Value;
            secondary_origin_x = match.Groups[5].Value;
            secondary_origin_y = match.Groups[6].Value;
            secondary_origin_z = match.Groups[7].Value;
            secondary_min_angle = match.Groups[8].Value;
            secondary_max_angle = match.Groups[9].Value;

            return true;
        }

        /// <summary>
        /// Defines structure.
        /// </summary>
        /// <param name="a_text">Command text.</param>
        /// <returns>True if command text is processed and false in otherwise.</returns>
        public virtual bool pmpCore_DefineStruct_1_8_0(dynamic a_text)
        {
            dynamic match;
            dynamic name;
            StructObject structure;

            match = StaticObject.DefineStructPattern.Match(a_text);
            
            if (!match.Success) return false;

            name = match.Groups[1].Value;
            // The structure is created with empty constructor values; only its frame list is
            // filled from the command text.
            structure = new StructObject("", "");
            structure.frames_list = create_frame_list_from_string_1700(match.Groups[2].Value);
            // Adding to param_list under a name it already holds fails rather than replacing the
            // earlier structure, so each structure name can be defined only once.
            ((dynamic)param_list).Add(name, structure);

            return true;
        }

        #endregion

        #region Service procedures

        /// <summary>
        /// Provides unique name for user command.
        /// </summary>
        /// <param name="a_name">Initial command name.</param>
        /// <returns>Name of command.</returns>
        public virtual dynamic correct_user_command_name(dynamic a_name)
        {
            while (command_name_exists(a_name)) a_name = Convert.ToString(a_name) + "*";

            // The name is returned unchanged when it is not taken already; otherwise it gets one
            // '*' per clash, so "Cmd" becomes "Cmd*" or "Cmd**".
            return a_name;
        }

        /// <summary>
        /// Creates frame list from string.
        /// </summary>
        /// <param name="a_definition">Definition items separated by '|'.</param>
        /// <returns>Frame list whose first frame holds the items built from the definition.</returns>
        public virtual Microsoft.JScript.ArrayObject create_frame_list_from_string_1700(dynamic a_definition)
        {
            Microsoft.JScript.ArrayObject list = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
            // Empty segments are skipped, so "a||b" or a trailing '|' adds no empty item; an empty
            // definition still yields one frame with no items.
            dynamic items = Convert.ToString(a_definition).Split('|');
            // Every item goes into this single frame, so the returned list always holds exactly
            // one frame, even when the definition has no items.
            ((System.Collections.IList)list).Add(new CommandFrameObject());
            for (int i = 0; i<items.Length; i++)
                if(Convert.ToString(items[i])!="")
                    ((System.Collections.IList)((CommandFrameObject)list[0]).items_list).Add(create_command_item_from_string_1700(items[i]));

            return list;
        }

        /// <summary>
        /// Creates command from its definition.
        /// </summary>
        /// <param name="a_definition">Command definition.</param>
        /// <returns>CommandObject object.</returns>
        public virtual CommandObject create_command_from_string_1700(dynamic a_name, dynamic a_definition, dynamic a_advanced, dynamic a_description, dynamic a_state)
        {
            CommandObject command = new CommandObject(a_name, a_state, 0, a_description);
            command.adv_proc = a_advanced;
            command.frames_list = create_frame_list_from_string_1700(a_definition);
            // Rebuild runs only after the frame list is assigned, so it sees the items parsed from
            // the definition.
            command.rebuild();

            return command;
        }

        #endregion
    }
}
