/*
 * Loads structure and command definitions from an option-file XML document into this object's
 * param_list and block_list, making every call on XML nodes and collections through JScript late
 * binding. Each structure or command node becomes a StructObject or CommandObject that gets this
 * object's script engine and is added under its id attribute. The entry is then read back from the
 * list by id, and load_cmd_definition_3009 fills its frames_list from the node's definition child.
 * Both loaders return false when the top-level query equals DBNull, and the command loader also
 * returns false on an unexpected child node.
 */
using System;
using Microsoft.JScript;


namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
    {
        /// <summary>
        /// Block group given to every user command, in place of the lookup in the global standard
        /// block list that plain commands use.
        /// </summary>
        private const int UserCommandBlockGroup = 7;

        /// <summary>
        /// Gets the engine through this object's INeedEngine implementation; it is handed to each
        /// new entry and to each late-bound value call.
        /// </summary>
        private Microsoft.JScript.Vsa.VsaEngine ScriptEngine()
        {
            return ((Microsoft.JScript.INeedEngine)(this)).GetEngine();
        }

        /// <summary>
        /// Calls callee as a function value with one argument; the loaders use it with a list and
        /// an id to reach the entry stored under that id.
        /// </summary>
        private object CallLateValue(object thisObject, object callee, object argument)
        {
            return Microsoft.JScript.LateBinding.CallValue(thisObject, callee, new object[]{argument}, false, false, ScriptEngine());
        }

        /// <summary>
        /// Uses JScript relational comparison, so the double index can be compared with a
        /// late-bound Count of any type; a result below zero means left is smaller.
        /// </summary>
        private bool IsLessThan(object left, object right)
        {
            return new Relational((int)JSToken.LessThan).EvaluateRelational(left, right) < 0;
        }

		public virtual bool load_structures_3009(object a_model_root)
		{
			bool ok;
			double index;
			object structures;
			object id;
			object name;
			object description;
			object descriptionNode;
			ok = true;
			structures = CallLateMember(a_model_root, "SelectNodes", "/pmp:option-file/pmp:structures/pmp:structure", OptfileObject.NamespaceManager);
			// A DBNull result sets ok to false, so the loop body never runs and the method returns
			// false.
			if (Microsoft.JScript.Equality.JScriptEquals(structures, System.DBNull.Value))
			{
				ok = false;
			}
			// description is reset for each structure, so one without a description node gets an
			// empty one.
			description = "";
			index = 0;
			while (IsLessThan(index, GetLateMember(structures, "Count")) && ok)
			{
				// Reset for each structure, so one without a description node gets an empty
				// description.
				description = "";
				object structure = GetLateItem(structures, index);
				id = CallLateMember(structure, "GetAttribute", "id");
				name = CallLateMember(structure, "GetAttribute", "name");
				name = correct_user_param_name(name);
				descriptionNode = CallLateMember(structure, "SelectSingleNode", "./pmp:description", OptfileObject.NamespaceManager);
				if (!Microsoft.JScript.Equality.JScriptEquals(descriptionNode, System.DBNull.Value))
				{
					description = GetLateMember(descriptionNode, "InnerText");
				}
				if (ok)
				{
					StructObject entry = new StructObject(name, description);
					((Microsoft.JScript.INeedEngine)(entry)).SetEngine(ScriptEngine());
					CallLateMember(this.param_list, "Add", id, entry);
				}
				if (ok)
				{
					// Reads frames_list from the entry stored under id and fills it from the
					// structure's definition child.
					object frames = GetLateMember(CallLateValue(this, this.param_list, id), "frames_list");
					load_cmd_definition_3009(frames, CallLateMember(structure, "SelectSingleNode", "./pmp:definition", OptfileObject.NamespaceManager));
				}
				index += 1;
			}
			return ok;
		}

		public virtual bool load_commands_3009(object a_model_root)
		{
			bool ok;
			double index;
			object commands;
			ok = true;
			commands = CallLateMember(a_model_root, "SelectSingleNode", "/pmp:option-file/pmp:commands", OptfileObject.NamespaceManager);
			if (Microsoft.JScript.Equality.JScriptEquals(commands, System.DBNull.Value))
			{
				ok = false;
			}
			index = 0;
			// ok is tested first, so when commands is DBNull its ChildNodes are never read.
			while (ok && IsLessThan(index, GetLateMember(GetLateMember(commands, "ChildNodes"), "Count")))
			{
				// Reset for each node: plain commands keep an empty name, and user commands keep
				// an empty advProc.
				object id = "";
				object commandName = "";
				object description = "";
				object advProc = "";
				object enabledText = "";
				bool isUserCommand = false;
				object node = GetLateMemberItem(commands, "ChildNodes", index);
				object nodeName = GetLateMember(node, "Name");
				if (Microsoft.JScript.Equality.JScriptEquals(nodeName, "pmp:command"))
				{
					isUserCommand = false;
					id = CallLateMember(node, "GetAttribute", "id");
					// A skipped command only advances the index and adds nothing to block_list.
					if (skip_command(id))
					{
						index += 1;
						continue;
					}
					advProc = CallLateMember(node, "GetAttribute", "advResponse");
					enabledText = CallLateMember(node, "GetAttribute", "enabled");
					if (!Microsoft.JScript.Equality.JScriptEquals(advProc, "") && Microsoft.JScript.Convert.ToNumber(CallLateMember(advProc, "indexOf", "()")) >= 0)
					{
						// Keeps only the text before the first "()", so "Foo()" becomes "Foo". A
						// name without "()" is kept whole.
						advProc = CallLateMember(advProc, "substr", 0, CallLateMember(advProc, "indexOf", "()"));
					}
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(nodeName, "pmp:user-command"))
				{
					isUserCommand = true;
					id = CallLateMember(node, "GetAttribute", "id");
					commandName = CallLateMember(node, "GetAttribute", "name");
					commandName = correct_user_command_name(commandName);
					enabledText = CallLateMember(node, "GetAttribute", "enabled");
				}
				else if (Microsoft.JScript.Equality.JScriptEquals(nodeName, "#text"))
				{
					index += 1;
					continue;
				}
				else
				{
					// Any other node type stops loading and returns false; commands added before
					// it stay in block_list.
					ok = false;
					break;
				}
				object descriptionNode = CallLateMember(node, "SelectSingleNode", "./pmp:description", OptfileObject.NamespaceManager);
				if (!Microsoft.JScript.Equality.JScriptEquals(descriptionNode, System.DBNull.Value))
				{
					description = GetLateMember(descriptionNode, "InnerText");
				}
				if (ok)
				{
					// Any value other than "false", including an empty or missing attribute, makes
					// the command active.
					bool enabled = !Microsoft.JScript.Equality.JScriptEquals(enabledText, "false");
					object flags = enabled ? CommandObject.CFLAG_ACTIVE : 0;
					object blockGroup;
					if (isUserCommand)
					{
						blockGroup = UserCommandBlockGroup;
					}
					else
					{
						StaticObject globalData = OptfileObject.s_global_data;
						blockGroup = GetLateMember(CallLateValue(globalData, globalData.block_list_std, id), "block_group");
					}
					CommandObject command = new CommandObject(commandName, flags, blockGroup, description);
					((Microsoft.JScript.INeedEngine)(command)).SetEngine(ScriptEngine());
					command.adv_proc = advProc;
					// ORs in CFLAG_USER for user commands; for plain commands the OR with 0 leaves
					// state unchanged.
					command.state = new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(command.state, isUserCommand ? CommandObject.CFLAG_USER : 0);
					CallLateMember(this.block_list, "Add", id, command);
				}
				if (ok)
				{
					// Looks the command up again by id and fills its frames_list from the node's
					// definition child.
					object frames = GetLateMember(CallLateValue(this, this.block_list, id), "frames_list");
					load_cmd_definition_3009(frames, CallLateMember(node, "SelectSingleNode", "./pmp:definition", OptfileObject.NamespaceManager));
				}
				index += 1;
			}
			return ok;
		}
    }
}
