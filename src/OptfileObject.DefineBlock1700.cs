/*
 * Reads block definitions from option-file text into block_list and rewrites advance scripts into
 * a form without the core object setup. pmpCore_DefineBlock_1_7_0 tries two regex patterns in
 * turn; a match either refreshes an existing block entry or adds a new one, and in both cases the
 * block ends up flagged active. convert_script_to_1800 runs a fixed chain of regex replacements
 * over the script text.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.JScript;
using System.Windows.Forms;
namespace OptfileConverter3018
{
	public partial class OptfileObject : INeedEngine
	{
		/// <summary>
		/// Read block information from text.
		/// </summary>
		public virtual bool pmpCore_DefineBlock_1_7_0(dynamic a_text)
		{
			bool result = true;
			System.Object command=null,command_params=null,command_adv;
			// The three-group pattern, which carries the advance-procedure text, is tried before
			// the plain pattern.
			dynamic match = ((dynamic)StaticObject.DefineBlockWithCallPattern).Match(a_text);
			if(match.Success)
			{
				command=match.Groups[1].Value;
				command_params=match.Groups[2].Value;
				command_adv=match.Groups[3].Value;
				// A skipped command still returns true, so the caller sees success although
				// block_list is untouched.
				if(skip_command(command))
				{
					return result;
				}
				// An existing entry is updated in place: its frames are rebuilt, and OR-ing in
				// CFLAG_ACTIVE keeps any other state bits it already had.
				if(((dynamic)block_list).Contains(command))
				{
					((dynamic)block_list)[command].frames_list = create_frame_list_from_string_1700(command_params);
					((dynamic)block_list)[command].rebuild();
					((dynamic)block_list)[command].adv_proc = command_adv;
					((dynamic)block_list)[command].state = Microsoft.JScript.Convert.ToInt32(((dynamic)block_list)[command].state) | CommandObject.CFLAG_ACTIVE;
				}
				else
				{
					((dynamic)block_list).Add(command,create_command_from_string_1700("",command_params,command_adv,"",CommandObject.CFLAG_ACTIVE));
				}
				return result;
			}
			// The DefineBlockPattern form has no third group, so an existing entry's adv_proc is left unchanged.
			match = ((dynamic)StaticObject.DefineBlockPattern).Match(a_text);
			// False is returned only when neither pattern matches.
			if(match.Success)
			{
				command=match.Groups[1].Value;
				command_params=match.Groups[2].Value;
				if(skip_command(command))
				{
					return result;
				}
				if(((dynamic)block_list).Contains(command))
				{
					((dynamic)block_list)[command].frames_list = create_frame_list_from_string_1700(command_params);
					((dynamic)block_list)[command].rebuild();
					((dynamic)block_list)[command].state = Microsoft.JScript.Convert.ToInt32(((dynamic)block_list)[command].state) | CommandObject.CFLAG_ACTIVE;
				}
				else
				{
					((dynamic)block_list).Add(command,create_command_from_string_1700("",command_params,"","",CommandObject.CFLAG_ACTIVE));
				}
			}
			else return false;
			return result;
		}
		/// <summary>
		/// Remove some unusable languages against 3.0.1.8 advance script.
		/// </summary>
		public virtual System.Object convert_script_to_1800(System.Object a_s_script)
		{
			string script = System.Convert.ToString(a_s_script);
			// A count of 1 removes only the first "var core;".
			script = new Regex("var\\s+core\\;").Replace(script,"",1);
			script = new Regex("\\s*function\\s+init\\(pid\\)\\s*\\{").Replace(script,"");
			script = new Regex("\\s*core\\=new\\s+ActiveXObject\\(pid\\)\\;").Replace(script,"");
			script = new Regex("\\s*return\\s*\\(core\\!\\=null\\)\\;\\s*\\}").Replace(script,"");
			script = new Regex("core\\.ReadNodeParams\\(node\\);",RegexOptions.Multiline).Replace(script,"");
			// Innermost first: the first "core.FinishProgram();" is removed, then "(node)" becomes
			// "()", then ParseBlock is renamed, so "ParseBlock(node)" ends up as
			// "ParseBlockRaw()".
			script = new Regex("ParseBlock",RegexOptions.Multiline).Replace(new Regex("\\(node\\)",RegexOptions.Multiline).Replace(new Regex(Regex.Escape("core.FinishProgram();")).Replace(script,"",1),"()"),"ParseBlockRaw");
			return script;
		}
	}
}
