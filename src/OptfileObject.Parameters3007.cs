/*
 * Two late-bound operations on an option-file object, both reaching param_list and format_list
 * through JScript LateBinding calls with the engine from GetEngine. remove_param_ex drops a
 * parameter id when is_param_used reports it unused. When the id is in use, it instead adds a
 * uniquely named USER parameter, copies display settings from the old entry and passes both ids to
 * replace_param. load_parameters_3007 reads every pmp:format element of an option-file XML
 * document in order and stores a FormatObject per element keyed by its position. It then loads the
 * element's param and user-param children through the axis or plain loader, stopping early on a
 * missing attribute or a failed loader.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace OptfileConverter3018
{
    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// The returned flag is set to true and never changed here, so callers always receive true.
        /// </summary>
        public virtual bool remove_param_ex(object a_s_reg, object a_s_name, object a_s_type)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            bool result;
            object newName;
            bool found;
            double counter;
            object newId;
            object param;
            object newParam;
            object oldParam;

            result = true;
            if (is_param_used(a_s_reg))
            {
                // Picks a name no parameter already uses by appending "_USER" and then a counter,
                // for example "SPEED" gives "SPEED_USER", then "SPEED_USER1", "SPEED_USER2" until
                // a name is free.
                newName = Microsoft.JScript.Convert.ToString(a_s_name, true) + "_USER";
                found = false;
                counter = 0;
                // The id is taken once, before the name search, and becomes the key of the new
                // USER entry in param_list.
                newId = get_free_param_id("PARAM");
                // Each pass scans every value of param_list for an exact name match, so the search
                // restarts from the beginning whenever the candidate name is taken.
                do
                {
                    found = false;
                    param = null;
                    IEnumerator enumerator = ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(new LateBinding("Values", Microsoft.JScript.Convert.ToObject(param_list, engine)).GetNonMissingValue(), engine));
                    while (enumerator.MoveNext())
                    {
                        param = enumerator.Current;
                        if (Equality.JScriptEquals(new LateBinding("name", Microsoft.JScript.Convert.ToObject(param, engine)).GetNonMissingValue(), newName))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        counter += 1;
                        newName = Microsoft.JScript.Convert.ToString(a_s_name, true) + "_USER" + Microsoft.JScript.Convert.ToString(counter);
                    }
                } while (found);

                // The new entry is built with type "USER" and the caller's type argument, then
                // given the same engine so later late-bound calls on it work.
                ParamObject userParam = new ParamObject(newName, "USER", a_s_type, false, 11, "");
                ((INeedEngine)userParam).SetEngine(engine);
                new LateBinding("Add", Microsoft.JScript.Convert.ToObject(param_list, engine)).Call(new object[] { newId, userParam }, false, false, engine);

                // Settings are copied only when the old id is actually a key; otherwise the new
                // entry keeps its constructor values, but replace_param still runs below.
                if (Microsoft.JScript.Convert.ToBoolean(new LateBinding("Contains", Microsoft.JScript.Convert.ToObject(param_list, engine)).Call(new object[] { a_s_reg }, false, false, engine), true))
                {
                    // CallValue indexes param_list by key, giving the entry just added and the one
                    // being replaced.
                    newParam = LateBinding.CallValue(this, param_list, new object[] { newId }, false, false, engine);
                    oldParam = LateBinding.CallValue(this, param_list, new object[] { a_s_reg }, false, false, engine);
                    new LateBinding("prefix", Microsoft.JScript.Convert.ToObject(newParam, engine)).SetValue(new LateBinding("prefix", Microsoft.JScript.Convert.ToObject(oldParam, engine)).GetNonMissingValue());
                    new LateBinding("postfix", Microsoft.JScript.Convert.ToObject(newParam, engine)).SetValue(new LateBinding("postfix", Microsoft.JScript.Convert.ToObject(oldParam, engine)).GetNonMissingValue());
                    new LateBinding("format", Microsoft.JScript.Convert.ToObject(newParam, engine)).SetValue(new LateBinding("format", Microsoft.JScript.Convert.ToObject(oldParam, engine)).GetNonMissingValue());
                    new LateBinding("init_data", Microsoft.JScript.Convert.ToObject(newParam, engine)).SetValue(new LateBinding("init_data", Microsoft.JScript.Convert.ToObject(oldParam, engine)).GetNonMissingValue());
                    new LateBinding("init_mode", Microsoft.JScript.Convert.ToObject(newParam, engine)).SetValue(new LateBinding("init_mode", Microsoft.JScript.Convert.ToObject(oldParam, engine)).GetNonMissingValue());
                }
                // Runs only after the USER entry has been added and its settings copied, so the
                // entry under newId is complete when the replacement happens.
                replace_param(a_s_reg, newId);
            }
            else
            {
                // An unused id is removed outright; an id not present in param_list is left alone,
                // which makes a repeated call harmless.
                if (Microsoft.JScript.Convert.ToBoolean(new LateBinding("Contains", Microsoft.JScript.Convert.ToObject(param_list, engine)).Call(new object[] { a_s_reg }, false, false, engine), true))
                {
                    new LateBinding("Remove", Microsoft.JScript.Convert.ToObject(param_list, engine)).Call(new object[] { a_s_reg }, false, false, engine);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when the format query yields DBNull or when any parameter loader reports
        /// failure; a format missing its name or definition ends loading early but keeps the result
        /// true.
        /// </summary>
        public virtual bool load_parameters_3007(object a_model_root)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            bool result;
            double paramIndex;
            object formatName;
            object definition;
            object description;
            object formatNodes;
            int formatIndex;
            object descriptionNode;
            FormatObject format;
            object paramNodes;

            result = true;
            formatName = "";
            definition = "";
            description = "";
            // Absolute XPath with the pmp prefix, resolved through NamespaceManager, so only
            // format elements directly under option-file/parameters are found.
            formatNodes = new LateBinding("SelectNodes", Microsoft.JScript.Convert.ToObject(a_model_root, engine)).Call(new object[] { "/pmp:option-file/pmp:parameters/pmp:format", NamespaceManager }, false, false, engine);
            if (Equality.JScriptEquals(formatNodes, DBNull.Value))
            {
                result = false;
            }
            formatIndex = 0;
            // Count is re-read on every pass, and the loop also ends as soon as a parameter loader
            // has set result to false.
            while ((formatIndex < Microsoft.JScript.Convert.ToNumber(new LateBinding("Count", Microsoft.JScript.Convert.ToObject(formatNodes, engine)).GetNonMissingValue())) && result)
            {
                formatName = "";
                definition = "";
                description = "";
                // The default this object is needed for CallValue to index the late-bound node
                // lists.
                object thisObject = ((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject();
                object formatNode = LateBinding.CallValue(thisObject, formatNodes, new object[] { formatIndex }, false, true, engine);

                formatName = new LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(formatNode, engine)).Call(new object[] { "name" }, false, false, engine);
                // An empty name breaks out of the whole format loop, so later formats and their
                // parameters are skipped without flagging failure.
                if (Equality.JScriptEquals(formatName, ""))
                {
                    break;
                }
                definition = new LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(formatNode, engine)).Call(new object[] { "definition" }, false, false, engine);
                if (Equality.JScriptEquals(definition, ""))
                {
                    break;
                }
                // A description is taken only when the first child of pmp:description is a CDATA
                // section; otherwise it stays the empty string reset at the top of the pass.
                descriptionNode = new LateBinding("SelectSingleNode", Microsoft.JScript.Convert.ToObject(formatNode, engine)).Call(new object[] { "./pmp:description", NamespaceManager }, false, false, engine);
                if (!Equality.JScriptEquals(descriptionNode, DBNull.Value))
                {
                    object firstChild = new LateBinding("ChildNodes", Microsoft.JScript.Convert.ToObject(descriptionNode, engine)).Call(new object[] { 0 }, false, true, engine);
                    if (firstChild != null && Equality.JScriptEquals(new LateBinding("Name", Microsoft.JScript.Convert.ToObject(firstChild, engine)).GetNonMissingValue(), "#cdata-section"))
                    {
                        description = new LateBinding("Value", Microsoft.JScript.Convert.ToObject(firstChild, engine)).GetNonMissingValue();
                    }
                }
                format = create_format_from_string_1700(formatName, definition);
                format.description = description;
                // The key is the node's position in the list, the same formatIndex later passed to
                // each parameter loader to tie parameters to this format.
                new LateBinding("Add", Microsoft.JScript.Convert.ToObject(format_list, engine)).Call(new object[] { formatIndex, format }, false, false, engine);

                // The union selects both param and user-param children of this format node, in
                // document order.
                paramNodes = new LateBinding("SelectNodes", Microsoft.JScript.Convert.ToObject(formatNode, engine)).Call(new object[] { "./pmp:param | pmp:user-param", NamespaceManager }, false, false, engine);
                paramIndex = 0;
                while (paramIndex < Microsoft.JScript.Convert.ToNumber(new LateBinding("Count", Microsoft.JScript.Convert.ToObject(paramNodes, engine)).GetNonMissingValue()) && result)
                {
                    object paramNode = LateBinding.CallValue(thisObject, paramNodes, new object[] { paramIndex }, false, true, engine);
                    // A node with a non-empty axis or wp-axis attribute goes to the axis loader;
                    // for example a node carrying only wp-axis still takes that branch, while a
                    // node with neither goes to load_param_3000.
                    if (result
                        && (!Equality.JScriptEquals(new LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(paramNode, engine)).Call(new object[] { "axis" }, false, false, engine), "")
                            || !Equality.JScriptEquals(new LateBinding("GetAttribute", Microsoft.JScript.Convert.ToObject(paramNode, engine)).Call(new object[] { "wp-axis" }, false, false, engine), "")))
                    {
                        result = load_axis_param_3007(formatIndex, paramNode);
                    }
                    else
                    {
                        result = load_param_3000(formatIndex, paramNode);
                    }
                    paramIndex += 1;
                }
                // Checked arithmetic makes an int overflow throw instead of wrapping to a negative
                // index.
                formatIndex = checked(formatIndex + 1);
            }
            return result;
        }
    }
}
