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
/// Reads every command under /pmp:option-file/pmp:commands into block_list and loads its
/// definition; returns false if the section is missing or holds an element that is neither a
/// command nor a user command, stopping at that element.
/// </summary>
public virtual Boolean load_commands_3014(Object a_model_root) {
VsaEngine engine = ((INeedEngine)this).GetEngine();
Boolean rt_b;
rt_b = true;
Object cmd_nl;
cmd_nl = late_call(a_model_root, "SelectSingleNode", false, engine, "/pmp:option-file/pmp:commands", NamespaceManager);
// A DBNull result is treated as a missing commands section, so the loop never runs.
if(Equality.JScriptEquals(cmd_nl, System.DBNull.Value)) rt_b = false;
double i;
for( i = 0; rt_b && i < JSConvert.ToNumber(late_get(late_get(cmd_nl, "ChildNodes", engine), "Count", engine)); i++ ) {
Object cmd_id = "";
Object cmd_n = "";
Object cmd_d = "";
Object cmd_adv = "";
Object cmd_s = "";
Object cmd_msg = "";
Boolean rs = false;
Object cmd_node = late_call(cmd_nl, "ChildNodes", true, engine, i);
// Standard commands keep an empty name and take their block group from block_list_std; user
// commands read and correct a name and use block 7.
if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "pmp:command") ) {
rs = false;
cmd_id = late_call(cmd_node, "GetAttribute", false, engine, "id");
// Skipped commands are neither registered nor have their definition loaded.
if( skip_command( cmd_id ) ) continue;
cmd_adv = late_call(cmd_node, "GetAttribute", false, engine, "advResponse");
cmd_s = late_call(cmd_node, "GetAttribute", false, engine, "state");
cmd_msg = late_call(cmd_node, "GetAttribute", false, engine, "disallowedMessage");
} else if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "pmp:user-command") ) {
rs = true;
cmd_id = late_call(cmd_node, "GetAttribute", false, engine, "id");
cmd_n = late_call(cmd_node, "GetAttribute", false, engine, "name");
cmd_n = correct_user_command_name( cmd_n );
cmd_adv = late_call(cmd_node, "GetAttribute", false, engine, "advResponse");
cmd_s = late_call(cmd_node, "GetAttribute", false, engine, "state");
cmd_msg = late_call(cmd_node, "GetAttribute", false, engine, "disallowedMessage");
} else if( Equality.JScriptEquals(late_get(cmd_node, "Name", engine), "#text") ) {
continue;
} else {
rt_b = false;
break;
}
Object c_nl;
c_nl = late_call(cmd_node, "SelectSingleNode", false, engine, "./pmp:description", NamespaceManager);
if(!Equality.JScriptEquals(c_nl, System.DBNull.Value))
cmd_d = late_get(c_nl, "InnerText", engine);
if( rt_b ) {
double cmd_active;
cmd_active = 0;
// Any state other than active or disallowed leaves the command at 0.
if(Equality.JScriptEquals(cmd_s, "active")) {
cmd_active = 2;
} else if(Equality.JScriptEquals(cmd_s, "disallowed")) {
cmd_active = 4;
}
Object cmd_block;
if(rs) {
cmd_block = 7;
} else {
cmd_block = late_get(LateBinding.CallValue(s_global_data, s_global_data.block_list_std, new Object[] {cmd_id}, false, false, engine), "block_group", engine);
}
CommandObject cmd = new CommandObject(cmd_n, cmd_active, cmd_block, cmd_d);
((INeedEngine)cmd).SetEngine(engine);
cmd.adv_proc = cmd_adv;
// Bit 1 marks a user-defined command in the state flags.
cmd.state = JSConvert.ToInt32(cmd.state) | (rs ? 1 : 0);
cmd.disallowed_msg = cmd_msg;
late_call(block_list, "Add", false, engine, cmd_id, cmd);
}
if(rt_b) {
// Looks the command up again by id, so the id must already be registered in block_list.
Object _d = late_get(LateBinding.CallValue(this, block_list, new Object[] {cmd_id}, false, false, engine), "frames_list", engine);
load_cmd_definition_3014(_d, late_call(cmd_node, "SelectSingleNode", false, engine, "./pmp:definition", NamespaceManager));
}
}
return rt_b;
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
