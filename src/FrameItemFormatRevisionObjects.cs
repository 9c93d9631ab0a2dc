/*
 * Holds the data objects for commands, formats and revisions: frames own a list of command items,
 * items carry typed fields plus a sorted table of links keyed by other items' codes, and formats
 * hold number-output settings. The link table is how items refer to each other, and
 * clear_empty_links keeps it consistent with the codes still present in a frame. The copy methods
 * build new instances field by field, coercing values to Int32 or string on the way. Each
 * engine-aware class creates its script engine lazily and does not serialize it, so a deserialized
 * object rebuilds it on the next GetEngine call.
 */
using System;
using System.Collections;

namespace OptfileConverter3018
{
    [Serializable]
    public class CommandFrameObject : Microsoft.JScript.INeedEngine
    {
        /// <summary>
        /// Holds a script array whose elements are cast to CommandItemObject by clear_empty_links,
        /// so any other element type makes that method throw InvalidCastException.
        /// </summary>
        public object items_list;
        public object description;

        public CommandFrameObject()
        {
            items_list = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
            description = "";
        }

        /// <summary>
        /// Works in two passes: first it collects the set of codes used by non-"text" items, then
        /// it drops every link whose key is not in that set. Example: items with codes "text", "G0"
        /// and "G1", where one item links {G0:1, X:2}; the set is {G0, G1}, so X is removed and G0
        /// stays.
        /// </summary>
        public virtual void clear_empty_links(object a_line_array)
        {
            // Used only as a set of keys, with DBNull.Value as a filler value; SortedList rejects
            // null keys, so an item whose code is null makes this method throw.
            SortedList present_codes = new SortedList();
            IList items = (IList)items_list;
            CommandItemObject item;
            int i;
            for (i = 0; i < items.Count; ++i)
            {
                item = (CommandItemObject)items[i];
                // Static object.Equals defers to the code's own Equals, so a string "text" matches
                // by value and links pointing at "text" are always removed in the second pass.
                if (Equals(item.code, "text"))
                    continue;
                // SortedList.Add throws on a duplicate key, so repeated codes across items must be
                // checked first.
                if (!present_codes.Contains(item.code))
                    present_codes.Add(item.code, DBNull.Value);
            }

            int j;
            for (j = 0; j < items.Count; ++j)
            {
                item = (CommandItemObject)items[j];
                IDictionary links = (IDictionary)item.links;
                // Iterates over a snapshot of the keys, because removing from the live SortedList
                // while enumerating its Keys would throw InvalidOperationException.
                foreach (object key in new ArrayList(links.Keys))
                {
                    if (present_codes.Contains(key))
                        continue;
                    links.Remove(key);
                }
            }
        }
        /// <summary>
        /// Not serialized, so it is null after deserialization until GetEngine or SetEngine sets it
        /// again.
        /// </summary>
        [NonSerialized()]
        private Microsoft.JScript.Vsa.VsaEngine engine;

        Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
        {
            if (engine == null)
            {
                engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.CommandFrameObject).TypeHandle);
            }
            return engine;
        }

        void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
        {
            engine = newEngine;
        }
    }

    [Serializable]
    public class CommandItemObject : Microsoft.JScript.INeedEngine
    {
        public const int CIT_TEXT = 0;
        public const int CIT_PARAM = 1;
        public const int CIT_CMD = 2;
        public const int CIT_STRUCT = 3;
        public const int CIT_TABLE = 4;
        /// <summary>
        /// New items default to a plain text entry, the kind clear_empty_links skips when it
        /// gathers codes.
        /// </summary>
        public object type = CIT_TEXT;
        public object code = "text";
        public object value_type = 0;
        public object value = "";
        public object output_to_tape = -1;
        public object dependency = -1;
        public object output_next = 0;
        public object @global = 0;
        public object long_block = 0;
        /// <summary>
        /// Each instance gets its own SortedList, so copy can fill result.links without touching
        /// the source's table.
        /// </summary>
        public object links = new SortedList();

        public CommandItemObject()
        {
        }

        /// <summary>
        /// Numeric fields pass through Convert.ToInt32, which rounds fractional doubles (2.5
        /// becomes 2) and throws on non-numeric strings, so a copy can differ from its source in
        /// type and value.
        /// </summary>
        public virtual CommandItemObject copy()
        {
            CommandItemObject result = new CommandItemObject();
            result.type = Convert.ToInt32(type);
            result.code = Microsoft.JScript.Convert.ToString(code, true);
            result.value_type = Convert.ToInt32(value_type);
            // Assigned as is without conversion, so a reference-type value is shared between the
            // source and the copy.
            result.value = value;
            result.output_to_tape = Convert.ToInt32(output_to_tape);
            result.dependency = Convert.ToInt32(dependency);
            result.output_next = Convert.ToInt32(output_next);
            result.@global = Convert.ToInt32(@global);
            result.long_block = Convert.ToInt32(long_block);
            IDictionary source_links = (IDictionary)links;
            // Keys are reused as is while values are re-added as Int32; since the target table
            // starts empty, Add cannot hit a duplicate.
            foreach (object key in source_links.Keys)
                ((IDictionary)result.links).Add(key, Convert.ToInt32(source_links[key]));
            return result;
        }
        [NonSerialized()]
        private Microsoft.JScript.Vsa.VsaEngine engine;

        Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
        {
            if (engine == null)
            {
                engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.CommandItemObject).TypeHandle);
            }
            return engine;
        }

        void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
        {
            engine = newEngine;
        }
    }

    [Serializable]
    public class FormatObject : Microsoft.JScript.INeedEngine
    {
        public object name = "";
        public object description = "";
        public object output_to_tape = 1;
        public object dependency = 0;
        public object incremental = 0;
        public object sign = 0;
        public object lead_zeros = 0;
        public object trail_zeros = 0;
        public object int_zero = 1;
        public object dec_zero = 1;
        public object exponent = 0;
        public object width_mode = 0;
        public object width = 9;
        public object dec_sep = 1;
        public object metr_zero_string = ";not-used";
        public object metr_dec_places = 3;
        public object metr_scale = 1;
        public object imper_zero_string = ";not-used";
        public object imper_dec_places = 3;
        public object imper_scale = 1;

        /// <summary>
        /// Parameters are positional and must follow the field order shown; copy relies on the same
        /// order.
        /// </summary>
        public FormatObject(object a_name, object a_desc, object a_output_to_tape, object a_dependency, object a_incremental,
            object a_sign, object a_lead_zeros, object a_trail_zeros, object a_int_zero, object a_dec_zero, object a_exponent, object a_width_mode,
            object a_width, object a_dec_sep, object a_metr_zero_string, object a_metr_dec_places, object a_metr_scale, object a_imper_zero_strings,
            object a_imper_dec_places, object a_imper_scale)
        {
            name = Microsoft.JScript.Convert.ToString(a_name, true);
            description = Microsoft.JScript.Convert.ToString(a_desc, true);
            output_to_tape = System.Convert.ToInt32(a_output_to_tape);
            dependency = System.Convert.ToInt32(a_dependency);
            incremental = System.Convert.ToInt32(a_incremental);
            sign = System.Convert.ToInt32(a_sign);
            lead_zeros = System.Convert.ToInt32(a_lead_zeros);
            trail_zeros = System.Convert.ToInt32(a_trail_zeros);
            int_zero = System.Convert.ToInt32(a_int_zero);
            dec_zero = System.Convert.ToInt32(a_dec_zero);
            exponent = System.Convert.ToInt32(a_exponent);
            width_mode = System.Convert.ToInt32(a_width_mode);
            width = System.Convert.ToInt32(a_width);
            dec_sep = System.Convert.ToInt32(a_dec_sep);
            metr_zero_string = Microsoft.JScript.Convert.ToString(a_metr_zero_string, true);
            metr_dec_places = System.Convert.ToInt32(a_metr_dec_places);
            metr_scale = StaticObject.string_to_double(a_metr_scale);
            imper_zero_string = Microsoft.JScript.Convert.ToString(a_imper_zero_strings, true);
            imper_dec_places = System.Convert.ToInt32(a_imper_dec_places);
            imper_scale = StaticObject.string_to_double(a_imper_scale);
        }

        /// <summary>
        /// Sets only the name; every other setting keeps its field default.
        /// </summary>
        public FormatObject(object a_name)
        {
            name = Microsoft.JScript.Convert.ToString(a_name, true);
        }

        /// <summary>
        /// Goes through the full constructor, so each field is converted again to string, Int32 or
        /// the result of StaticObject.string_to_double.
        /// </summary>
        public virtual FormatObject copy()
        {
            return new FormatObject(Microsoft.JScript.Convert.ToString(name, true),
            Microsoft.JScript.Convert.ToString(description, true), System.Convert.ToInt32(output_to_tape),
            System.Convert.ToInt32(dependency), System.Convert.ToInt32(incremental),
            System.Convert.ToInt32(sign), System.Convert.ToInt32(lead_zeros),
            System.Convert.ToInt32(trail_zeros), System.Convert.ToInt32(int_zero),
            System.Convert.ToInt32(dec_zero), System.Convert.ToInt32(exponent),
            System.Convert.ToInt32(width_mode), System.Convert.ToInt32(width),
            System.Convert.ToInt32(dec_sep), Microsoft.JScript.Convert.ToString(metr_zero_string, true),
            System.Convert.ToInt32(metr_dec_places), StaticObject.string_to_double(metr_scale),
            Microsoft.JScript.Convert.ToString(imper_zero_string, true), System.Convert.ToInt32(imper_dec_places),
            StaticObject.string_to_double(imper_scale));
        }
        [NonSerialized()]
        private Microsoft.JScript.Vsa.VsaEngine engine;

        Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
        {
            if (engine == null)
            {
                engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.FormatObject).TypeHandle);
            }
            return engine;
        }

        void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
        {
            engine = newEngine;
        }
    }

    [Serializable]
    public class RevisionObject
    {
        /// <summary>
        /// RevisionObject needs no script engine and keeps its three values as strings.
        /// </summary>
        public object date = "";
        public object author = "";
        public object text = "";

        public RevisionObject(object a_date, object a_author, object a_revision)
        {
            date = Microsoft.JScript.Convert.ToString(a_date, true);
            author = Microsoft.JScript.Convert.ToString(a_author, true);
            // The a_revision argument is stored in text.
            text = Microsoft.JScript.Convert.ToString(a_revision, true);
        }
    }
}
