/*
 * Converts an XML document through an OptfileObject and fills in rotary axes on a kinematics
 * object, using JScript late binding for member access. The converter creates or reuses its
 * VsaEngine and passes it to the OptfileObject before loading, so both objects share one engine.
 * Convert then loads the source, saves, and returns the object's model. add_axis_to_kinematics
 * looks up an axis on the table or head of a kinematics object and writes its name, origin,
 * direction and angle limits.
 */
namespace OptfileConverter3018
{
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;
    using System;
    using System.Windows.Forms;
    using Convert = Microsoft.JScript.Convert;



    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Looks up the axis at kinematics.Table.Axes(name) or kinematics.Head.Axes(name),
        /// depending on a_place. It then writes the given values onto that axis through late-bound
        /// property sets. Coordinates and angles go through StaticObject.string_to_double before
        /// they are stored.
        /// </summary>
        public virtual void add_axis_to_kinematics(object a_kinematics, object a_name, object a_place, object a_origin_x, object a_origin_y, object a_origin_z, object a_vector_x, object a_vector_y, object a_vector_z, object a_min_angle, object a_max_angle, object a_b_first)
        {
            object axis, axis_name;
            double direction_sign;
            Equality table_equality = new Equality((int)JSToken.Equal);
            LateBinding table_binding = new LateBinding("Table");
            LateBinding table_axes_binding = new LateBinding("Axes");
            Equality spindle_equality = new Equality((int)JSToken.Equal);
            LateBinding head_binding = new LateBinding("Head");
            LateBinding head_axes_binding = new LateBinding("Axes");
            LateBinding name_binding = new LateBinding("Name");
            LateBinding origin_binding = new LateBinding("Origin");
            LateBinding direction_binding = new LateBinding("Direction");
            LateBinding min_value_binding = new LateBinding("MinValue");
            LateBinding max_value_binding = new LateBinding("MaxValue");
            LateBinding is_unlimited_binding = new LateBinding("IsUnlimited");
            // DBNull marks that no axis has been found yet. It stays that way when a_place is
            // neither "TABLE" nor "SPINDLE".
            axis = System.DBNull.Value;
            // A flag that converts to false selects axis "B", and anything else selects "A". For
            // example, false gives "B" and true gives "A".
            axis_name = !Convert.ToBoolean(a_b_first, true) ? "B" : "A";
            direction_sign = 1;
            // Only table axes get the sign flip. For example, a vector of (0, 0, 1) is stored as
            // the direction (0, 0, -1).
            if (table_equality.EvaluateEquality(a_place, "TABLE"))
            {
                direction_sign = -1;
                // The chain is resolved in steps: the Table member of the kinematics, then its
                // Axes, which is called with the axis name.
                table_binding.obj = Convert.ToObject(a_kinematics, ((INeedEngine)this).GetEngine());
                table_axes_binding.obj = Convert.ToObject(table_binding.GetNonMissingValue(), ((INeedEngine)this).GetEngine());
                axis = table_axes_binding.Call(new object[] { axis_name }, false, true, ((INeedEngine)this).GetEngine());
            }
            else
            {
                // Spindle axes are read from Head.Axes and keep direction_sign at 1, so their
                // vector is stored unchanged.
                if (spindle_equality.EvaluateEquality(a_place, "SPINDLE"))
                {
                    head_binding.obj = Convert.ToObject(a_kinematics, ((INeedEngine)this).GetEngine());
                    head_axes_binding.obj = Convert.ToObject(head_binding.GetNonMissingValue(), ((INeedEngine)this).GetEngine());
                    axis = head_axes_binding.Call(new object[] { axis_name }, false, true, ((INeedEngine)this).GetEngine());
                }
            }
            // When no place matched, nothing is written and the method returns without any effect.
            if (Equality.JScriptEquals(axis, System.DBNull.Value))
            {
            }
            else
            {
                name_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                name_binding.SetValue(a_name);
                origin_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                origin_binding.SetValue(new Delcam.Postprocessor.Dom.Fundamental.Point3D(StaticObject.string_to_double(a_origin_x), StaticObject.string_to_double(a_origin_y), StaticObject.string_to_double(a_origin_z)));
                direction_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                direction_binding.SetValue(new Delcam.Postprocessor.Dom.Fundamental.Point3D(direction_sign * StaticObject.string_to_double(a_vector_x), direction_sign * StaticObject.string_to_double(a_vector_y), direction_sign * StaticObject.string_to_double(a_vector_z)));
                min_value_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                min_value_binding.SetValue(StaticObject.string_to_double(a_min_angle));
                max_value_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                max_value_binding.SetValue(StaticObject.string_to_double(a_max_angle));
                // IsUnlimited is always set to false, so the axis is bounded by the MinValue and
                // MaxValue written just above.
                is_unlimited_binding.obj = Convert.ToObject(axis, ((INeedEngine)this).GetEngine());
                is_unlimited_binding.SetValue(false);
            }
        }
        /// <summary>
        /// Creates an engine for this type only when none has been set. Convert normally supplies
        /// one through SetEngine first.
        /// </summary>
        VsaEngine INeedEngine.GetEngine()
        {
            if ((this.engine == null))
            {
                this.engine = VsaEngine.CreateEngineWithType(typeof(OptfileObject).TypeHandle);
            }
            return this.engine;
        }
        void INeedEngine.SetEngine(VsaEngine newEngine)
        {
            this.engine = newEngine;
        }
        private VsaEngine GetEngine()
        {
            return ((INeedEngine)this).GetEngine();
        }
    }
    
    [Serializable()]
    public class domOptfileConverter3018 : INeedEngine
    {
        /// <summary>
        /// The engine is not serialized, so it is null after deserialization, and GetEngine then
        /// builds a new one.
        /// </summary>
        [NonSerialized()]
        private VsaEngine engine;
        static domOptfileConverter3018()
        {
        }
        private void initialize_fields()
        {
        }
        /// <summary>
        /// Returns null when load reports failure. Otherwise save runs before model is read, so the
        /// returned document reflects the saved state.
        /// </summary>
        public virtual System.Xml.XmlDocument Convert(System.Xml.XmlDocument a_source)
        {
            OptfileObject optfile = new OptfileObject();
            ((INeedEngine)optfile).SetEngine(((INeedEngine)this).GetEngine());
            System.Xml.XmlDocument result;
            if (!optfile.load(a_source))
            {
                result = null;
            }
            else
            {
                optfile.save();
                // The cast assumes that model holds an XmlDocument after save.
                result = (System.Xml.XmlDocument)optfile.model;
            }
            return result;
        }
        public domOptfileConverter3018()
        {
            this.initialize_fields();
        }
        VsaEngine INeedEngine.GetEngine()
        {
            if ((this.engine == null))
            {
                this.engine = VsaEngine.CreateEngineWithType(typeof(domOptfileConverter3018).TypeHandle);
            }
            return this.engine;
        }
        void INeedEngine.SetEngine(VsaEngine newEngine)
        {
            this.engine = newEngine;
        }
    }
}
