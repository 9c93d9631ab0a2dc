/*
 * Holds one parameter record made of loosely typed JScript values and defines the PFLAG_ bit
 * constants used in its state field and by ParamGroupObject. The constructor turns name, type,
 * value type and description into strings through late-bound JScript toString calls, sets the
 * read-only flag from the status argument and resets the remaining fields. clear() drops the init
 * flag and per-use settings. copy() rebuilds the record through the constructor, then copies the
 * remaining fields unchanged and shares this object's script engine.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
	
	[Serializable()]
	public class ParamObject : INeedEngine
	{

		/// <summary>
		/// The only bit that clear() removes, using the mask -2.
		/// </summary>
		public const int PFLAG_INIT = 1;
		public const int PFLAG_READONLY = 16;
		public const int PFLAG_USER = 32;
		public const int PFLAG_COORD = 64;
		public const int PFLAG_GROUP = 256;
		public const int PFLAG_INNER = 512;
		public const int PFLAG_PARAM = 0;
		/// <summary>
		/// Sum of PFLAG_GROUP and PFLAG_USER (256 + 32).
		/// </summary>
		public const int PFLAG_USER_GROUP = 288;
		/// <summary>
		/// Sum of PFLAG_INNER, PFLAG_GROUP, PFLAG_COORD and PFLAG_USER (512 + 256 + 64 + 32);
		/// PFLAG_PARAM is 0, meaning none of these bits is set.
		/// </summary>
		public const int PFLAG_TYPE = 864;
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
		[NonSerialized()]
		private VsaEngine engine;

		//constructor method
		public ParamObject(object a_name, object a_type, object a_value_type, object a_status, object a_i_param_group, object a_desc)
			: base()
		{
			initFields();
			Microsoft.JScript.LateBinding name_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.LateBinding type_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.LateBinding value_type_to_string = new Microsoft.JScript.LateBinding("toString");
			Microsoft.JScript.Equality equality = new Microsoft.JScript.Equality((int)JSToken.Equal);
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseOr);
			Microsoft.JScript.LateBinding desc_to_string = new Microsoft.JScript.LateBinding("toString");
			state = 0;
			name_to_string.obj = Microsoft.JScript.Convert.ToObject(a_name, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			name = name_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			type_to_string.obj = Microsoft.JScript.Convert.ToObject(a_type, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			type = type_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			value_type_to_string.obj = Microsoft.JScript.Convert.ToObject(a_value_type, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			value_type = value_type_to_string.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
			// Uses loose JScript equality, so a status equal to true, such as 1, sets state to 16.
			if (equality.EvaluateEquality(a_status, true))
			{
				state = binary.EvaluateBitwiseBinary(state, PFLAG_READONLY);
			}
			object descValue;
			// An undefined description becomes an empty string; any other value goes through its
			// own toString.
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
			prefix = "";
			postfix = "";
			format = 0;
			param_group = a_i_param_group;
			init_data = System.DBNull.Value;
			init_mode = 0;
		}

		//field initialization method
		private void initFields()
		{
			state = 0;
			name = "";
			type = "";
			value_type = "";
			description = "";
			prefix = "";
			postfix = "";
			format = 0;
			param_group = 0;
			init_data = System.DBNull.Value;
			init_mode = 0;
		}

		//instance methods
		public virtual void clear()
		{
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseAnd);
			// Clears only bit 0, PFLAG_INIT; for example, a state of 17 becomes 16.
			state = binary.EvaluateBitwiseBinary(state, -2);
			prefix = "";
			postfix = "";
			format = 0;
			init_data = System.DBNull.Value;
			init_mode = 0;
		}

		public virtual ParamObject copy()
		{
			Microsoft.JScript.BitwiseBinary binary = new Microsoft.JScript.BitwiseBinary((int)JSToken.BitwiseAnd);
			// The constructor call re-stringifies name, type, value type and description and sets
			// the read-only bit, which the full state copied below then replaces.
			ParamObject clone = new ParamObject(name, type, value_type, !Microsoft.JScript.Convert.ToBoolean(binary.EvaluateBitwiseBinary(state, PFLAG_READONLY), true) ? false : true, param_group, description);
			((Microsoft.JScript.INeedEngine)clone).SetEngine(((Microsoft.JScript.INeedEngine)this).GetEngine());
			// Unlike ParamGroupObject.copy, these values are copied as they are, with no integer
			// or string conversion, and init_data is shared by reference.
			clone.state = state;
			clone.prefix = prefix;
			clone.postfix = postfix;
			clone.format = format;
			clone.init_data = init_data;
			clone.init_mode = init_mode;
			return clone;
		}
		/// <summary>
		/// Creates an engine when none has been set, including after deserialization, since the
		/// field is not serialized.
		/// </summary>
		Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
		{
			if (engine == null)
			{
				engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.ParamObject).TypeHandle);
			}
			return engine;
		}

		void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
		{
			engine = newEngine;
		}
	}
}
