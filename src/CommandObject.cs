using System;
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	/// <summary>
	/// A command (block) of the option file. Its state is a bit set: CFLAG_USER marks a user command,
	/// CFLAG_ACTIVE an active one and CFLAG_DISALLOWED a disallowed one.
	/// </summary>
	[Serializable()]
	public class CommandObject : INeedEngine
	{
		public const int CFLAG_USER = 1;
		public const int CFLAG_ACTIVE = 2;
		public const int CFLAG_DISALLOWED = 4;
		public object name;
		public object description;
		public object state;
		public object block_group;
		public object adv_proc = "";
		public object disallowed_msg = "";
		/// <summary>
		/// A JScript array of CommandFrameObject.
		/// </summary>
		public object frames_list = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
		[NonSerialized()]
		private VsaEngine engine;

		//constructor method
		public CommandObject(object a_s_name, object a_n_state, object a_n_block_group, object a_s_desc)
		{
			name = a_s_name == null ? "" : Microsoft.JScript.Convert.ToString(a_s_name, true);
			state = System.Convert.ToInt32(a_n_state);
			block_group = System.Convert.ToInt32(a_n_block_group);
			description = a_s_desc == null ? "" : Microsoft.JScript.Convert.ToString(a_s_desc, true);
		}

		//instance methods
		public virtual void clear()
		{
			state = System.Convert.ToInt32(state) & -2;
			((IList)frames_list).Clear();
			description = "";
			adv_proc = "";
			disallowed_msg = "";
		}

		/// <summary>
		/// The copy holds the same frame objects in a list of its own.
		/// </summary>
		public virtual object copy()
		{
			CommandObject result = new CommandObject(name, state, block_group, description);
			((INeedEngine)result).SetEngine(((INeedEngine)this).GetEngine());
			result.adv_proc = adv_proc;
			result.disallowed_msg = disallowed_msg;
			foreach (object frame in (IList)frames_list)
				((IList)result.frames_list).Add(frame);
			return result;
		}

		/// <summary>
		/// Brings the frames in line after frames_list is replaced: links to codes that a frame no
		/// longer holds are dropped.
		/// </summary>
		public virtual void rebuild()
		{
			foreach (CommandFrameObject frame in (IList)frames_list)
				frame.clear_empty_links(null);
		}

		/// <summary>
		/// The state as the 3012 and later readers write it: "active", "disallowed" or "inactive".
		/// </summary>
		public virtual string get_str_state()
		{
			int flags = System.Convert.ToInt32(state);
			if ((flags & CFLAG_ACTIVE) != 0)
				return "active";
			return (flags & CFLAG_DISALLOWED) != 0 ? "disallowed" : "inactive";
		}

		Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
		{
			if (engine == null)
			{
				engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.CommandObject).TypeHandle);
			}
			return engine;
		}

		void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
		{
			engine = newEngine;
		}
	}
}
