/*
 * Reads two sections of a pmp option-file XML model into this object through JScript late binding,
 * so each node access, attribute read and comparison is resolved at run time with the object's
 * engine. The configuration loader runs load_config_3010 first and then adds the multi-axis Euler
 * convention from the work-plane definition node. The commands loader walks the children of the
 * commands node in document order. For each standard or user command it builds a CommandObject,
 * stores it in block_list under its id, and passes the command's frames list and definition node
 * to load_cmd_definition_3009.
 */
namespace OptfileConverter3018
{
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Returns true only when load_config_3010 succeeds and the config-wp-definition node
        /// exists. The 3010 load runs first, so a false from it skips the Euler lookup and leaves
        /// multiaxis_euler_convention unchanged.
        /// </summary>
        public virtual bool load_config_3011(object a_model_root)
        {
            bool result;
            object node;
            LateBinding configuration_select;
            LateBinding wp_definition_select;
            LateBinding euler_convention_get;
            result = true;
            configuration_select = new LateBinding("SelectSingleNode");
            configuration_select.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((INeedEngine) this).GetEngine());
            node = configuration_select.Call(new object[] { "/pmp:option-file/pmp:configuration", NamespaceManager }, false, false, ((INeedEngine) this).GetEngine());
            if (result)
            {
                result = this.load_config_3010(a_model_root);
            }
            if (result)
            {
                wp_definition_select = new LateBinding("SelectSingleNode");
                wp_definition_select.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((INeedEngine) this).GetEngine());
                node = wp_definition_select.Call(new object[] { "/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager }, false, false, ((INeedEngine) this).GetEngine());
                // A lookup result equal to DBNull under JScript equality counts as a missing node,
                // and that fails the load.
                if (Microsoft.JScript.Equality.JScriptEquals(node, System.DBNull.Value))
                {
                    result = false;
                }
                else
                {
                    euler_convention_get = new LateBinding("GetAttribute");
                    euler_convention_get.obj = Microsoft.JScript.Convert.ToObject(node, ((INeedEngine) this).GetEngine());
                    // Stores the eulerConvention attribute value as GetAttribute returns it, with
                    // no conversion.
                    this.multiaxis_euler_convention = euler_convention_get.Call(new object[] { "eulerConvention" }, false, false, ((INeedEngine) this).GetEngine());
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when the commands node is missing, or when a child element is not
        /// pmp:command, pmp:user-command or a text node. Commands added to block_list before such
        /// an element stay there. Standard commands that skip_command rejects are left out without
        /// failing the load.
        /// </summary>
        public virtual bool load_commands_3012(object a_model_root)
        {
            bool result;
            double index;
            object commandsNode;
            object childNode;
            object nodeName;
            object commandId;
            object commandName;
            object description;
            object descriptionNode;
            object advResponse;
            object advResponseEnd;
            object disallowedMessage;
            object stateText;
            object stateAttribute;
            object blockGroup;
            object framesList;
            object definitionNode;
            bool isUserCommand;
            double stateFlags;
            CommandObject command;
            VsaEngine engine;
            LateBinding binding;
            LateBinding countBinding;
            // These JScript operator objects apply loose, script-style comparisons and a numeric
            // bitwise OR to the late-bound values, instead of C# semantics.
            Relational relational = new Relational((int)JSToken.LessThan);
            Equality equal = new Equality((int)JSToken.Equal);
            Equality notEqual = new Equality((int)JSToken.NotEqual);
            BitwiseBinary userFlagOperator = new BitwiseBinary((int)JSToken.BitwiseOr);
            engine = ((INeedEngine) this).GetEngine();
            result = true;
            binding = new LateBinding("SelectSingleNode");
            binding.obj = Microsoft.JScript.Convert.ToObject(a_model_root, engine);
            commandsNode = binding.Call(new object[] { "/pmp:option-file/pmp:commands", NamespaceManager }, false, false, engine);
            if (Microsoft.JScript.Equality.JScriptEquals(commandsNode, System.DBNull.Value))
            {
                result = false;
            }
            // The loop runs only while result is true. A missing commands node therefore returns
            // false without any pass, and an unknown element ends the loop through break.
            for (index = 0; result; index++)
            {
                // Count is read again on every pass. EvaluateRelational gives a negative value
                // only while index is below it: with three child nodes, indices 0, 1 and 2 are
                // read and index 3 stops the loop.
                binding = new LateBinding("ChildNodes");
                binding.obj = Microsoft.JScript.Convert.ToObject(commandsNode, engine);
                countBinding = new LateBinding("Count");
                countBinding.obj = Microsoft.JScript.Convert.ToObject(binding.GetNonMissingValue(), engine);
                if (!(relational.EvaluateRelational(index, countBinding.GetNonMissingValue()) < 0))
                {
                    break;
                }
                // Per-command values are reset on each pass. A field that one element type never
                // reads, such as the name of a standard command or the advResponse of a user
                // command, is then empty instead of carried over from the previous child.
                commandId = "";
                commandName = "";
                description = "";
                advResponse = "";
                disallowedMessage = "";
                stateText = "";
                isUserCommand = false;

                binding = new LateBinding("ChildNodes");
                binding.obj = Microsoft.JScript.Convert.ToObject(commandsNode, engine);
                // The true brackets flag makes this an indexed read, ChildNodes[index], rather
                // than a method call.
                childNode = binding.Call(new object[] { index }, false, true, engine);
                binding = new LateBinding("Name");
                binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                nodeName = binding.GetNonMissingValue();

                // Name is compared with its pmp prefix included, so a match depends on the
                // document using that prefix.
                if (equal.EvaluateEquality(nodeName, "pmp:command"))
                {
                    isUserCommand = false;
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    commandId = binding.Call(new object[] { "id" }, false, false, engine);
                    // continue still runs index++, so a skipped command moves on to the next child
                    // and adds nothing to block_list.
                    if (this.skip_command(commandId))
                    {
                        continue;
                    }
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    advResponse = binding.Call(new object[] { "advResponse" }, false, false, engine);
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    stateAttribute = binding.Call(new object[] { "state" }, false, false, engine);
                    if (!notEqual.EvaluateEquality(stateAttribute, ""))
                    {
                        stateText = stateAttribute;
                    }
                    else
                    {
                        binding = new LateBinding("GetAttribute");
                        binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                        stateText = equal.EvaluateEquality(binding.Call(new object[] { "enabled" }, false, false, engine), "true") ? "active" : "inactive";
                    }
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    disallowedMessage = binding.Call(new object[] { "disallowedMessage" }, false, false, engine);
                    // Keeps only the text before the first "()", e.g. "onToolChange()" becomes
                    // "onToolChange". If "()" is absent, indexOf gives -1 and the name is kept
                    // whole.
                    if (!notEqual.EvaluateEquality(advResponse, ""))
                    {
                        binding = new LateBinding("indexOf");
                        binding.obj = Microsoft.JScript.Convert.ToObject(advResponse, engine);
                        advResponseEnd = binding.Call(new object[] { "()" }, false, false, engine);
                        binding = new LateBinding("substr");
                        binding.obj = Microsoft.JScript.Convert.ToObject(advResponse, engine);
                        if (Microsoft.JScript.Convert.ToNumber(advResponseEnd) >= 0)
                            advResponse = binding.Call(new object[] { 0, advResponseEnd }, false, false, engine);
                    }
                }
                else if (equal.EvaluateEquality(nodeName, "pmp:user-command"))
                {
                    // User commands bypass skip_command and never read advResponse. Their display
                    // name comes from the name attribute after correct_user_command_name.
                    isUserCommand = true;
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    commandId = binding.Call(new object[] { "id" }, false, false, engine);
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    commandName = binding.Call(new object[] { "name" }, false, false, engine);
                    commandName = this.correct_user_command_name(commandName);
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    stateAttribute = binding.Call(new object[] { "state" }, false, false, engine);
                    if (!notEqual.EvaluateEquality(stateAttribute, ""))
                    {
                        stateText = stateAttribute;
                    }
                    else
                    {
                        binding = new LateBinding("GetAttribute");
                        binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                        stateText = equal.EvaluateEquality(binding.Call(new object[] { "enabled" }, false, false, engine), "true") ? "active" : "inactive";
                    }
                    binding = new LateBinding("GetAttribute");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    disallowedMessage = binding.Call(new object[] { "disallowedMessage" }, false, false, engine);
                }
                else if (equal.EvaluateEquality(nodeName, "#text"))
                {
                    // Text children, such as whitespace between elements, produce no command.
                    continue;
                }
                else
                {
                    // Any other element type aborts the load, and the method returns false.
                    result = false;
                    break;
                }

                binding = new LateBinding("SelectSingleNode");
                binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                descriptionNode = binding.Call(new object[] { "./pmp:description", NamespaceManager }, false, false, engine);
                // Without a pmp:description child, the description stays empty.
                if (!Microsoft.JScript.Equality.JScriptEquals(descriptionNode, System.DBNull.Value))
                {
                    binding = new LateBinding("InnerText");
                    binding.obj = Microsoft.JScript.Convert.ToObject(descriptionNode, engine);
                    description = binding.GetNonMissingValue();
                }
                if (result)
                {
                    // Only active and disallowed map to flags. Any other state text, including
                    // inactive, leaves stateFlags at 0.
                    stateFlags = 0;
                    if (equal.EvaluateEquality(stateText, "active"))
                    {
                        stateFlags = CommandObject.CFLAG_ACTIVE;
                    }
                    else if (equal.EvaluateEquality(stateText, "disallowed"))
                    {
                        stateFlags = CommandObject.CFLAG_DISALLOWED;
                    }
                    if (isUserCommand)
                    {
                        // User commands share UserCommandBlockGroup. Standard commands copy
                        // block_group from the entry for the same id in
                        // s_global_data.block_list_std.
                        blockGroup = UserCommandBlockGroup;
                    }
                    else
                    {
                        binding = new LateBinding("block_group");
                        binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(s_global_data, s_global_data.block_list_std, new object[] { commandId }, false, false, engine), engine);
                        blockGroup = binding.GetNonMissingValue();
                    }
                    command = new CommandObject(commandName, stateFlags, blockGroup, description);
                    ((INeedEngine) command).SetEngine(engine);
                    command.adv_proc = advResponse;
                    // For user commands this ORs CFLAG_USER into command.state. For standard
                    // commands the OR with 0 leaves state unchanged.
                    command.state = userFlagOperator.EvaluateBitwiseBinary(command.state, isUserCommand ? CommandObject.CFLAG_USER : 0);
                    command.disallowed_msg = disallowedMessage;
                    binding = new LateBinding("Add");
                    binding.obj = Microsoft.JScript.Convert.ToObject(block_list, engine);
                    // The command is stored under commandId, which the next block uses to read the
                    // same entry back.
                    binding.Call(new object[] { commandId, command }, false, false, engine);
                }
                if (result)
                {
                    binding = new LateBinding("frames_list");
                    // Reads frames_list from the block_list entry just added for commandId. That
                    // list and the command's pmp:definition child are then passed to
                    // load_cmd_definition_3009.
                    binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, block_list, new object[] { commandId }, false, false, engine), engine);
                    framesList = binding.GetNonMissingValue();
                    binding = new LateBinding("SelectSingleNode");
                    binding.obj = Microsoft.JScript.Convert.ToObject(childNode, engine);
                    definitionNode = binding.Call(new object[] { "./pmp:definition", NamespaceManager }, false, false, engine);
                    this.load_cmd_definition_3009(framesList, definitionNode);
                }
            }
            return result;
        }
    }
}
