/*
 * Converts one command record into XML elements on a shared model and answers lookups about
 * parameter registers, checking a local parameter list before a global one held in s_global_data.
 * Every property read, method call, comparison and bitwise test goes through OptfileLateBinding,
 * which applies JScript late-bound semantics using the engine returned by GetEngine. save_command
 * creates its element, appends it to the given root, then fills attributes and children and hands
 * the frames to save_cmd_definition. param_exists and reg_type both treat global parameters whose
 * type is USER or UGROUP differently from other globals.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using JSConvert = Microsoft.JScript.Convert;

namespace OptfileConverter3018
{
	public partial class OptfileObject : INeedEngine
	{
		/// <summary>
		/// Writes at most one element under a_root_node. The command counts as a user command when
		/// its id is absent from the global block list, or when the block found there has the
		/// CFLAG_USER bit set in its state. Otherwise it is a standard command, and may be skipped
		/// entirely.
		/// </summary>
		public virtual void save_command( object a_cmd_id, object a_command, object a_root_node ) 
		{
			VsaEngine engine = ((INeedEngine) this).GetEngine();
			object cmd = System.DBNull.Value;
			bool user_command = false;
		
			if ( !JSConvert.ToBoolean(
				OptfileLateBinding.Call( s_global_data.block_list_std, "Contains", engine, a_cmd_id ), true ) )
			{
				user_command = true;
			}
			else
			{
				// The global block list is called as a function with the id, and the result is
				// used as the block.
				object block = OptfileLateBinding.Invoke( s_global_data, s_global_data.block_list_std, engine, a_cmd_id );
				if ( JSConvert.ToBoolean( OptfileLateBinding.BitwiseAnd( OptfileLateBinding.Get( block, "state", engine ), CommandObject.CFLAG_USER ), true ) )
				{
					user_command = true;
				}
			}

			if ( user_command )
			{
				// User commands also carry a name attribute, which standard commands never get.
				cmd = OptfileLateBinding.Call( model, "CreateElement", engine, "pmp:user-command", "urn:dorvitro" );
				OptfileLateBinding.Call( cmd, "SetAttribute", engine, "name", OptfileLateBinding.Get( a_command, "name", engine ) );
			}
			else if ( !( OptfileLateBinding.Equal( OptfileLateBinding.Get( a_command, "adv_proc", engine ), "" ) &&
				OptfileLateBinding.Equal( OptfileLateBinding.Get( a_command, "description", engine ), "" ) &&
				!OptfileLateBinding.Equal( OptfileLateBinding.BitwiseAnd( OptfileLateBinding.Get( a_command, "state", engine ), CommandObject.CFLAG_ACTIVE ), CommandObject.CFLAG_ACTIVE ) &&
				!OptfileLateBinding.Equal( OptfileLateBinding.BitwiseAnd( OptfileLateBinding.Get( a_command, "state", engine ), CommandObject.CFLAG_DISALLOWED ), CommandObject.CFLAG_DISALLOWED ) &&
				!OptfileLateBinding.GreaterThan( OptfileLateBinding.Get( OptfileLateBinding.Get( a_command, "frames_list", engine ), "length", engine ), 1 ) &&
				!OptfileLateBinding.GreaterThan( OptfileLateBinding.Get( OptfileLateBinding.Get( OptfileLateBinding.Item( a_command, "frames_list", 0, engine ), "items_list", engine ), "length", engine ), 0 ) ) )
			{
				// A standard command is skipped only when all of these hold: it has no advanced
				// procedure and no description, state bits 2 and 4 are clear, it has at most one
				// frame, and that first frame has no items. If any one fails, it is written as a
				// pmp:command.
				cmd = OptfileLateBinding.Call( model, "CreateElement", engine, "pmp:command", "urn:dorvitro" );
			}
			// DBNull.Value marks that no element was created, so a skipped standard command adds
			// nothing to the tree.
			if ( !Equality.JScriptEquals( cmd, System.DBNull.Value ) )
			{
				// The element is attached to the root before it is filled, so later attribute and
				// child calls change a node that is already in the document.
				OptfileLateBinding.Call( a_root_node, "AppendChild", engine, cmd );
			
				if ( OptfileLateBinding.NotEqual( OptfileLateBinding.Get( a_command, "adv_proc", engine ), "" ) )
				{
					OptfileLateBinding.Call( cmd, "SetAttribute", engine, "advResponse", OptfileLateBinding.Get( a_command, "adv_proc", engine ) );
				}
				OptfileLateBinding.Call( cmd, "SetAttribute", engine, "id", a_cmd_id );
				// When a_command is a CommandObject, get_str_state is called directly. Any other
				// object is reached through a late-bound call by name.
				OptfileLateBinding.Call( cmd, "SetAttribute", engine, "state", (a_command is CommandObject ? ((CommandObject) a_command).get_str_state() :  
							OptfileLateBinding.Call( a_command, "get_str_state", engine )) );
				if ( OptfileLateBinding.NotEqual( OptfileLateBinding.Get( a_command, "disallowed_msg", engine ), "" ) )
				{
					OptfileLateBinding.Call( cmd, "SetAttribute", engine, "disallowedMessage", OptfileLateBinding.Get( a_command, "disallowed_msg", engine ) );
				}
				if ( OptfileLateBinding.NotEqual( OptfileLateBinding.Get( a_command, "description", engine ), "" ) )
				{
					// The description goes into a CDATA section inside pmp:description, so its
					// text is stored without XML escaping.
					object desc = OptfileLateBinding.Call( cmd, "AppendChild", engine, OptfileLateBinding.Call( model, "CreateElement", engine, "pmp:description", "urn:dorvitro" ) );
					OptfileLateBinding.Call( desc, "AppendChild", engine, OptfileLateBinding.Call( model, "CreateCDataSection", engine, OptfileLateBinding.Get( a_command, "description", engine ) ) );
				}
				// Every written command gets a pmp:definition child, even when no frames are
				// present; save_cmd_definition fills it from frames_list.
				object def = OptfileLateBinding.Call( cmd, "AppendChild", engine, OptfileLateBinding.Call( model, "CreateElement", engine, "pmp:definition", "urn:dorvitro" ) );
				this.save_cmd_definition( OptfileLateBinding.Get( a_command, "frames_list", engine ), def );
			}
		}

		// ----------------------------------------------------------------------
		// 	Check if the parameter exists, global or local.
		//	This is rather sloppy at the moment since we can not check if the local
		//	param is valid from a system point of view.
		// ----------------------------------------------------------------------
		public virtual bool param_exists( object a_s_reg ) 
		{
			VsaEngine engine = ((INeedEngine) this).GetEngine();
			// The USER|UGROUP regex is built on first use and stored in a static field, so all
			// instances share it. The pattern is unanchored: a type such as "XUSERY" also matches.
			if ( ImportScope.UserTypePattern == null )
			{
				ImportScope.UserTypePattern = (RegExpObject) engine.GetOriginalRegExpConstructor().Construct( "USER|UGROUP", false, false, false );
			}
			bool retval = false;

			// A name in the local list counts as existing right away, with no check on its type.
			if (  !JSConvert.ToBoolean(		// local
				OptfileLateBinding.Call( param_list, "Contains", engine, a_s_reg ), true ) )
			{
				if ( JSConvert.ToBoolean(
					OptfileLateBinding.Call( s_global_data.param_list_std, "Contains", engine, a_s_reg ), true ) )	// global
				{
					object param = OptfileLateBinding.Invoke( s_global_data, s_global_data.param_list_std, engine, a_s_reg );
		        	// JScript match yields null, seen here as DBNull.Value, when nothing matches.
		        	// So a global parameter counts only when its type contains neither USER nor
		        	// UGROUP.
		        	if (Equality.JScriptEquals( OptfileLateBinding.Call( OptfileLateBinding.Get( param, "type", engine ), "match", engine, ImportScope.UserTypePattern ), System.DBNull.Value ))
					{
						retval = true;
					}
				}
			}
			else
			{
				retval = true;
			}
			return retval;
		}


// ----------------------------------------------------------------------
// 	Get the parameters type.
// ----------------------------------------------------------------------
		public virtual object reg_type( object a_reg ) 
		{
			VsaEngine engine = ((INeedEngine) this).GetEngine();
			// "unknown" is returned when the register is in neither list, or when it is a global
			// that fails the type test below.
			object retval = "unknown";

			if ( JSConvert.ToBoolean(
				OptfileLateBinding.Call( param_list, "Contains", engine, a_reg ), true ) )
			{
				// The local list is called as a function with this object as its this value, and
				// value_type is read from the result.
				retval = OptfileLateBinding.Get( OptfileLateBinding.Invoke( this, param_list, engine, a_reg ), "value_type", engine );
			}
			else			//The a_reg is most probably a global one
			{
				if (  JSConvert.ToBoolean
					( OptfileLateBinding.Call( s_global_data.param_list_std, "Contains", engine, a_reg ), true ) )
				{
					// Unlike param_exists, this test compares the type to the exact strings USER
					// and UGROUP. value_type is read only when both NotEqual checks return true.
					if (OptfileLateBinding.NotEqual( OptfileLateBinding.Get( OptfileLateBinding.Invoke( s_global_data, s_global_data.param_list_std, engine, a_reg ), "type", engine ), "USER") &&
						OptfileLateBinding.NotEqual( OptfileLateBinding.Get( OptfileLateBinding.Invoke( s_global_data, s_global_data.param_list_std, engine, a_reg ), "type", engine ), "UGROUP"))
					{
						retval = OptfileLateBinding.Get( OptfileLateBinding.Invoke( s_global_data, s_global_data.param_list_std, engine, a_reg ), "value_type", engine );
					}
				}
			}
			return retval;
		}


	}

	/// <summary>
	/// Thin wrappers over the JScript runtime, so C# code gets script semantics for member access,
	/// calls, indexing and operators. Each call builds a new LateBinding or operator object.
	/// </summary>
	internal static class OptfileLateBinding
	{
		public static object Get( object a_obj, string a_name, VsaEngine a_engine )
		{
			LateBinding binding = new LateBinding( a_name );
			// ToObject wraps primitive values, such as strings, in script objects so their members
			// (for example length) can be looked up.
			binding.obj = JSConvert.ToObject( a_obj, a_engine );
			return binding.GetNonMissingValue();
		}

		public static object Call( object a_obj, string a_name, VsaEngine a_engine, params object[] a_args )
		{
			LateBinding binding = new LateBinding( a_name );
			binding.obj = JSConvert.ToObject( a_obj, a_engine );
			return binding.Call( a_args, false, false, a_engine );
		}

		public static object Item( object a_obj, string a_name, object a_index, VsaEngine a_engine )
		{
			LateBinding binding = new LateBinding( a_name );
			binding.obj = JSConvert.ToObject( a_obj, a_engine );
			// The third Call argument selects bracket access, so Item(cmd, "frames_list", 0) reads
			// cmd.frames_list[0].
			return binding.Call( new object[] { a_index }, false, true, a_engine );
		}

		public static object Invoke( object a_this, object a_func, VsaEngine a_engine, params object[] a_args )
		{
			// Calls the value a_func itself as a function with a_this as its this, rather than
			// looking up a member by name.
			return LateBinding.CallValue( a_this, a_func, a_args, false, false, a_engine );
		}

		public static object BitwiseAnd( object a_left, object a_right )
		{
			// Uses the JScript & operator, which converts both operands to 32-bit integers. For
			// example, a state of 6 with a flag of 4 gives 4.
			return new BitwiseBinary( (int) JSToken.BitwiseAnd ).EvaluateBitwiseBinary( a_left, a_right );
		}

		public static bool Equal( object a_left, object a_right )
		{
			// Loose JScript ==, so operands of different types are coerced before they are
			// compared.
			return new Equality( (int) JSToken.Equal ).EvaluateEquality( a_left, a_right );
		}

		public static bool NotEqual( object a_left, object a_right )
		{
			return !new Equality( (int) JSToken.NotEqual ).EvaluateEquality( a_left, a_right );
		}

		public static bool GreaterThan( object a_left, object a_right )
		{
			// EvaluateRelational returns a number, and a result above zero is taken as true.
			return new Relational( (int) JSToken.GreaterThan ).EvaluateRelational( a_left, a_right ) > 0;
		}
	}
}
