/*
 * Holds one parameter group record made of loosely typed JScript values: bit flags in state, text
 * fields, and the parallel state_names/state_values arrays. The constructor resets every field to
 * its default. It then turns name, type and description into strings through late-bound JScript
 * toString calls and sets the read-only bit from the status argument. clear() drops the init bit
 * and per-use settings but keeps the first states_std_number state slots. copy() builds an
 * independent record that shares this object's script engine, which GetEngine creates on first
 * use.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	
	[Serializable()]	
	public class ParamGroupObject : Microsoft.JScript.INeedEngine
	{

		/// <summary>
		/// Bit flags from the ParamObject PFLAG_ constants; it starts at 0, so a read-only
		/// construction leaves it at exactly 16.
		/// </summary>
		public object state;
		public object name;
		public object type;
		public object value_type;
		public object description;
		public object prefix;
		public object postfix;
		public object format;
		public object param_group;
		public object init_data;
		public object init_mode;
		/// <summary>
		/// Number of leading entries in state_names and state_values that clear() keeps; it is 0 by
		/// default, so clear() then empties both arrays.
		/// </summary>
		public object states_std_number;
		public object state_names;
		public object state_values;
		/// <summary>
		/// Not serialized, so a deserialized object starts with no engine and GetEngine creates a
		/// fresh one.
		/// </summary>
		[NonSerialized()]
		private VsaEngine engine;

		//constructor method
		public ParamGroupObject(object a_s_name, object a_s_type, object a_status, object a_i_param_group, object a_desc)
			: base()
		{
			// Runs first so that every field, including state and the two empty arrays, has a
			// value before the steps below read it or OR into it.
			initFields();
			Microsoft.JScript.LateBinding name_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.LateBinding type_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.Equality equality = new Microsoft.JScript.Equality((int)JSToken.Equal);
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseOr);
			Microsoft.JScript.LateBinding desc_to_string = new Microsoft.JScript.LateBinding("toString");
			name_to_string.obj = Microsoft.JScript.Convert.ToObject(a_s_name, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			name = name_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			type_to_string.obj = Microsoft.JScript.Convert.ToObject(a_s_type, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			type = type_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// Uses loose JScript equality, so a status that compares equal to true, such as 1,
			// also marks the group read-only.
			if (equality.EvaluateEquality(a_status, true))
			{
				state = binary.EvaluateBitwiseBinary(state, ParamObject.PFLAG_READONLY);
			}
			object descValue;
			// Only an undefined description falls back to an empty string; any other value is
			// converted with its own toString.
			if (!string.Equals(Microsoft.JScript.Typeof.JScriptTypeof(a_desc), "undefined"))
			{
				desc_to_string.obj = Microsoft.JScript.Convert.ToObject(a_desc, ((Microsoft.JScript.INeedEngine)this).GetEngine());
				descValue = desc_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			}
			else
			{
				descValue = "";
			}
			description = descValue;
			param_group = a_i_param_group;
		}

		//field initialization method
		private void initFields()
		{
			state = 0;
			name = "";
			type = "";
			value_type = "s";
			description = "";
			prefix = "";
			postfix = "";
			format = 0;
			param_group = 0;
			init_data = System.DBNull.Value;
			init_mode = 0;
			states_std_number = 0;
			state_names = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
			state_values = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
		}

		//instance methods
		public virtual void clear()
		{
			double index;
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseAnd);
			Microsoft.JScript.LateBinding names_length = new Microsoft.JScript.LateBinding("length");
			Microsoft.JScript.LateBinding values_length = new Microsoft.JScript.LateBinding("length");
			Microsoft.JScript.Relational relational = new Microsoft.JScript.Relational((int)JSToken.LessThan);
			// ANDing with -2 clears only bit 0 (PFLAG_INIT) and keeps every other flag; for
			// example, a state of 17 becomes 16.
			state = binary.EvaluateBitwiseBinary(state, -2);
			prefix = "";
			postfix = "";
			format = 0;
			init_data = System.DBNull.Value;
			init_mode = 0;
			// Assigning length on a JScript array resizes it, so both arrays end up with exactly
			// states_std_number entries and anything beyond that is dropped.
			names_length.obj = Microsoft.JScript.Convert.ToObject(state_names, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			names_length.SetValue(states_std_number);
			values_length.obj = Microsoft.JScript.Convert.ToObject(state_values, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			values_length.SetValue(states_std_number);
			index = 0;
			// Blanks each kept value slot and leaves the matching names in place.
			while (relational.EvaluateRelational(index, states_std_number) < 0)
			{
				Microsoft.JScript.LateBinding.SetIndexedPropertyValueStatic(state_values, new object[] { index }, "");
				index += 1;
			}
		}

		public virtual ParamGroupObject copy()
		{
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseAnd);
			Microsoft.JScript.LateBinding prefix_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.LateBinding postfix_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.LateBinding names_slice = new Microsoft.JScript.LateBinding("slice");
			Microsoft.JScript.LateBinding values_slice = new Microsoft.JScript.LateBinding("slice");
			// The read-only argument is taken from state & 16, although the full state is copied
			// over it just below. Constructing also gives the clone its own engine, which
			// SetEngine then replaces with this object's engine.
			ParamGroupObject clone = new ParamGroupObject(name, type, !Microsoft.JScript.Convert.ToBoolean(binary.EvaluateBitwiseBinary(state, ParamObject.PFLAG_READONLY), true) ? false : true, param_group, description);
			((Microsoft.JScript.INeedEngine)clone).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
			// Copied as a 32-bit integer; format, init_mode and states_std_number are converted
			// the same way below.
			clone.state = System.Convert.ToInt32(state);
			clone.value_type = value_type;
			prefix_to_string.obj = Microsoft.JScript.Convert.ToObject(prefix, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			clone.prefix = prefix_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			postfix_to_string.obj = Microsoft.JScript.Convert.ToObject(postfix, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			clone.postfix = postfix_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			clone.format = System.Convert.ToInt32(format);
			// Assigned by reference, not duplicated.
			clone.init_data = init_data;
			clone.init_mode = System.Convert.ToInt32(init_mode);
			clone.states_std_number = System.Convert.ToInt32(states_std_number);
			names_slice.obj = Microsoft.JScript.Convert.ToObject(state_names, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// slice(0) returns a new array with the same elements, so a later resize or element
			// write on either object does not reach the other.
			clone.state_names = names_slice.Call(new object[] { 0 }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			values_slice.obj = Microsoft.JScript.Convert.ToObject(state_values, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			clone.state_values = values_slice.Call(new object[] { 0 }, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			return clone;
		}
		/// <summary>
		/// Creates an engine on the first call when none was set and reuses it afterwards; the
		/// constructor and every late-bound call depend on this.
		/// </summary>
		Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
		{
			if (engine == null)
			{
				engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.ParamGroupObject).TypeHandle);
			}
			return engine;
		}

		void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
		{
			engine = newEngine;
		}
	}
}
