/*
 * Reads the commands and script sections of an option file through JScript late binding.
 * load_command_3000 walks the children of /pmp:option-file/pmp:commands, turns each pmp:command or
 * pmp:user-command element into a CommandObject via create_command_from_string_1700, and adds it
 * to block_list. load_script_3000 stores the language attribute and the text of the first matching
 * script element. Every XML member access goes through the three late-bound helpers at the end.
 * These helpers share the engine from GetEngine, and NamespaceManager resolves the pmp prefix in
 * each query.
 */
namespace OptfileConverter3018
{
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;

    public partial class OptfileObject : INeedEngine
    {
        public virtual bool load_command_3000(object a_model_root)
        {
            bool success;
            // A double, because the index is compared and passed on as a JScript number.
            double index;
            object commands;
            object child;
            object id;
            object name;
            object definition;
            object description;
            object advResponse;
            object enabled;
            bool isUserCommand;
            CommandObject command;
            // JScript operator objects, so comparisons and the bitwise OR on late-bound values
            // follow loose JScript semantics.
            Relational lessThan = new Relational((int)JSToken.LessThan);
            Equality equal = new Equality((int)JSToken.Equal);
            Equality notEqual = new Equality((int)JSToken.NotEqual);
            BitwiseBinary bitwiseOr = new BitwiseBinary((int)JSToken.BitwiseOr);
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            success = true;
            // A missing node comes back as DBNull; in that case success stays false and the loop
            // below never runs.
            commands = this.call_late_method(a_model_root, "SelectSingleNode", engine, "/pmp:option-file/pmp:commands", NamespaceManager);
            if (Equality.JScriptEquals(commands, System.DBNull.Value))
            {
                success = false;
            }
            isUserCommand = false;
            // success is tested first, so ChildNodes is never read from a missing commands node;
            // Count is read again on each pass.
            for (index = 0.0; success && (lessThan.EvaluateRelational(index, this.get_late_property(this.get_late_property(commands, "ChildNodes", engine), "Count", engine)) < 0); index++)
            {
                // All six values are reset for each child, so a pmp:command keeps an empty name
                // and a pmp:user-command keeps an empty advResponse.
                id = "";
                name = "";
                definition = "";
                description = "";
                advResponse = "";
                enabled = "";
                child = this.get_late_item(commands, "ChildNodes", index, engine);
                if (equal.EvaluateEquality(this.get_late_property(child, "Name", engine), "pmp:command"))
                {
                    isUserCommand = false;
                    id = this.call_late_method(child, "GetAttribute", engine, "id");
                    // Commands that skip_command rejects are left out without changing success.
                    if (this.skip_command(id))
                    {
                        continue;
                    }
                    advResponse = this.call_late_method(child, "GetAttribute", engine, "advResponse");
                    enabled = this.call_late_method(child, "GetAttribute", engine, "enabled");
                    if (!notEqual.EvaluateEquality(advResponse, "") && Microsoft.JScript.Convert.ToNumber(this.call_late_method(advResponse, "indexOf", engine, "()")) >= 0)
                    {
                        advResponse = this.call_late_method(advResponse, "substr", engine, 0, this.call_late_method(advResponse, "indexOf", engine, "()"));
                    }
                }
                else if (equal.EvaluateEquality(this.get_late_property(child, "Name", engine), "pmp:user-command"))
                {
                    isUserCommand = true;
                    id = this.call_late_method(child, "GetAttribute", engine, "id");
                    name = this.call_late_method(child, "GetAttribute", engine, "name");
                    name = this.correct_user_command_name(name);
                    enabled = this.call_late_method(child, "GetAttribute", engine, "enabled");
                }
                else if (equal.EvaluateEquality(this.get_late_property(child, "Name", engine), "#text"))
                {
                    // Text nodes between elements, such as whitespace, are ignored.
                    continue;
                }
                else
                {
                    // Any other child, such as a #comment node, aborts the whole load with false;
                    // commands already added stay in block_list.
                    success = false;
                    break;
                }
                // Definition and description come from CDATA inside their child elements and stay
                // empty when those elements are absent.
                definition = this.read_cdata_value(this.call_late_method(child, "SelectSingleNode", engine, "./pmp:definition", NamespaceManager), definition, engine);
                description = this.read_cdata_value(this.call_late_method(child, "SelectSingleNode", engine, "./pmp:description", NamespaceManager), description, engine);
                if (success)
                {
                    // An enabled attribute of exactly "false" gives state 0. An attribute that is
                    // missing or holds any other value gives 2 (active), as in the 3009 reader.
                    command = this.create_command_from_string_1700(name, definition, advResponse, description, equal.EvaluateEquality(enabled, "false") ? 0 : CommandObject.CFLAG_ACTIVE);
                    if (isUserCommand)
                    {
                        // Bit 1 marks user commands. For an enabled user command, 2 | 1 gives
                        // state 3.
                        command.state = bitwiseOr.EvaluateBitwiseBinary(command.state, CommandObject.CFLAG_USER);
                    }
                    // block_list is keyed by the id attribute.
                    this.call_late_method(this.block_list, "Add", engine, id, command);
                }
            }
            // True only when the commands node exists and no unknown child was found.
            return success;
        }

        public virtual bool load_script_3000(object a_model_root)
        {
            object scriptNode;
            bool result;
            LateBinding selectNode = new LateBinding("SelectSingleNode");
            LateBinding getAttribute = new LateBinding("GetAttribute");
            LateBinding innerText = new LateBinding("InnerText");
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            selectNode.obj = Convert.ToObject(a_model_root, engine);
            // The [@language] predicate means a script element without a language attribute counts
            // as absent.
            scriptNode = selectNode.Call(new object[] { "/pmp:option-file/pmp:script[@language]", NamespaceManager }, false, false, engine);
            if (Equality.JScriptEquals(scriptNode, System.DBNull.Value))
            {
                result = false;
            }
            else
            {
                getAttribute.obj = Convert.ToObject(scriptNode, engine);
                // script_lang and script_text are set only when the node is found; otherwise they
                // keep their earlier values.
                this.script_lang = getAttribute.Call(new object[] { "language" }, false, false, engine);
                innerText.obj = Convert.ToObject(scriptNode, engine);
                this.script_text = innerText.GetNonMissingValue();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the Value of the last #cdata-section child of a_section, or a_default when
        /// a_section is DBNull or has no such child; with two CDATA sections the second wins,
        /// because the loop does not stop at the first match.
        /// </summary>
        private object read_cdata_value(object a_section, object a_default, VsaEngine a_engine)
        {
            object result = a_default;
            if (!Equality.JScriptEquals(a_section, System.DBNull.Value))
            {
                Relational lessThan = new Relational((int)JSToken.LessThan);
                Equality equal = new Equality((int)JSToken.Equal);
                for (double index = 0.0; lessThan.EvaluateRelational(index, this.get_late_property(this.get_late_property(a_section, "ChildNodes", a_engine), "Count", a_engine)) < 0; index++)
                {
                    object node = this.get_late_item(a_section, "ChildNodes", index, a_engine);
                    if (equal.EvaluateEquality(this.get_late_property(node, "Name", a_engine), "#cdata-section"))
                    {
                        result = this.get_late_property(node, "Value", a_engine);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads property a_name of a_target by late binding, as used here for ChildNodes, Count,
        /// Name and Value.
        /// </summary>
        private object get_late_property(object a_target, string a_name, VsaEngine a_engine)
        {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Convert.ToObject(a_target, a_engine);
            return binding.GetNonMissingValue();
        }

        /// <summary>
        /// Indexes the a_name member of a_target with a_index, as in ChildNodes[index].
        /// </summary>
        private object get_late_item(object a_target, string a_name, object a_index, VsaEngine a_engine)
        {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Convert.ToObject(a_target, a_engine);
            // The true third argument to Call selects bracket indexing instead of a method call.
            return binding.Call(new object[] { a_index }, false, true, a_engine);
        }

        /// <summary>
        /// Calls method a_name on a_target with a_args; the two false flags make it a plain call,
        /// not construction or indexing.
        /// </summary>
        private object call_late_method(object a_target, string a_name, VsaEngine a_engine, params object[] a_args)
        {
            LateBinding binding = new LateBinding(a_name);
            binding.obj = Convert.ToObject(a_target, a_engine);
            return binding.Call(a_args, false, false, a_engine);
        }
    }
}
