/*
 * Reads the commands section of an option-file XML model through JScript late binding. For each
 * command or user-command element it builds a CommandObject, adds it to block_list under its id,
 * and then passes that element's definition node to load_cmd_definition_3014 together with the
 * command's frames_list. Two static helpers wrap LateBinding for property reads and method calls.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using JSConvert = Microsoft.JScript.Convert;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace OptfileConverter3018 {
public partial class OptfileObject : INeedEngine {
/// <summary>
/// Returns false when the commands node is missing or an unexpected child element is met, and
/// loading stops at that point.
/// </summary>
public virtual Boolean load_commands_3014(Object a_model_root) {
VsaEngine engine = ((INeedEngine)this).GetEngine();
Boolean result;
result = true;
Object commands_node;
commands_node = late_call(a_model_root, "SelectSingleNode", false, engine, "/pmp:option-file/pmp:commands", NamespaceManager);
if(Equality.JScriptEquals(commands_node, System.DBNull.Value)) result = false;
double i;
// Count is read again on every pass. The result test comes first, so ChildNodes is never read from
// a missing commands node.
for( i = 0; result && i < JSConvert.ToNumber(late_get(late_get(commands_node, "ChildNodes", engine), "Count", engine)); i++ ) {
Object cmd_id = "";
Object cmd_name = "";
Object cmd_description = "";
Object cmd_adv = "";
Object cmd_state = "";
Object cmd_msg = "";
Boolean is_user_command = false;
// Passing true for brackets indexes ChildNodes with i instead of calling it as a method.
Object cmd_node = late_call(commands_node, "ChildNodes", true, engine, i);
if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "pmp:command") ) {
is_user_command = false;
cmd_id = late_call(cmd_node, "GetAttribute", false, engine, "id");
// A skipped command is neither registered nor given its definition.
if( skip_command( cmd_id ) ) continue;
cmd_adv = late_call(cmd_node, "GetAttribute", false, engine, "advResponse");
cmd_state = late_call(cmd_node, "GetAttribute", false, engine, "state");
cmd_msg = late_call(cmd_node, "GetAttribute", false, engine, "disallowedMessage");
} else if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "pmp:user-command") ) {
is_user_command = true;
cmd_id = late_call(cmd_node, "GetAttribute", false, engine, "id");
cmd_name = late_call(cmd_node, "GetAttribute", false, engine, "name");
// Only user commands get a name; standard commands keep their initial name value.
cmd_name = correct_user_command_name( cmd_name );
cmd_adv = late_call(cmd_node, "GetAttribute", false, engine, "advResponse");
cmd_state = late_call(cmd_node, "GetAttribute", false, engine, "state");
cmd_msg = late_call(cmd_node, "GetAttribute", false, engine, "disallowedMessage");
} else if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "#text") ) {
continue;
} else {
result = false;
break;
}
Object description_node;
description_node = late_call(cmd_node, "SelectSingleNode", false, engine, "./pmp:description", NamespaceManager);
if(!Equality.JScriptEquals(description_node, System.DBNull.Value))
cmd_description = late_get(description_node, "InnerText", engine);
if( result ) {
double state_flags;
state_flags = 0;
// Any state value other than active or disallowed leaves the flags at zero.
if(Equality.JScriptEquals(cmd_state, "active")) {
state_flags = CommandObject.CFLAG_ACTIVE;
} else if(Equality.JScriptEquals(cmd_state, "disallowed")) {
state_flags = CommandObject.CFLAG_DISALLOWED;
}
Object block_group;
if(is_user_command) {
block_group = UserCommandBlockGroup;
} else {
// Standard commands take their block group from the block_list_std entry in the global data, keyed
// by the same id.
block_group = late_get(LateBinding.CallValue(s_global_data, s_global_data.block_list_std, new Object[] {cmd_id}, false, false, engine), "block_group", engine);
}
CommandObject cmd = new CommandObject(cmd_name, state_flags, block_group, cmd_description);
((INeedEngine)cmd).SetEngine(engine);
cmd.adv_proc = cmd_adv;
// The state set by the constructor is converted to an integer so that the user flag can be ORed
// in.
cmd.state = JSConvert.ToInt32(cmd.state) | (is_user_command ? CommandObject.CFLAG_USER : 0);
cmd.disallowed_msg = cmd_msg;
late_call(block_list, "Add", false, engine, cmd_id, cmd);
}
if(result) {
// This lookup reads back the entry added just above, so it must come after the Add.
Object frames = late_get(LateBinding.CallValue(this, block_list, new Object[] {cmd_id}, false, false, engine), "frames_list", engine);
load_cmd_definition_3014(frames, late_call(cmd_node, "SelectSingleNode", false, engine, "./pmp:definition", NamespaceManager));
}
}
return result;
}

private static Object late_get(Object target, String member, VsaEngine engine) {
LateBinding binding = new LateBinding(member);
binding.obj = JSConvert.ToObject(target, engine);
return binding.GetNonMissingValue();
}

private static Object late_call(Object target, String member, Boolean brackets, VsaEngine engine, params Object[] args) {
LateBinding binding = new LateBinding(member);
binding.obj = JSConvert.ToObject(target, engine);
return binding.Call(args, false, brackets, engine);
}
}

}
