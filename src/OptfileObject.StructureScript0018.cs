/*
 * Loads structure definitions and script data from a parsed stylesheet model into this object,
 * using late-bound JScript calls for every XML access. load_structure_0018 first passes each
 * conditional in the DefineStructures template to pmpCore_DefineStruct_1_8_0. Only if all of those
 * succeed does it merge each oe:struct into param_list, renaming existing entries or adding new
 * StructObject ones. load_script_0018 stores the script language and text, then attaches adv_proc
 * values to matching entries in block_list. Both depend on the private helpers at the end, which
 * need this object's engine to be set.
 */
using System;
using System.Windows.Forms;

using Microsoft.JScript;
using Microsoft.JScript.Vsa;

using System.Xml.XPath;

namespace OptfileConverter3018
{
    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Returns false when the DefineStructures template is not found or a define call fails;
        /// param_list is changed only after every define call has succeeded.
        /// </summary>
        public virtual bool load_structure_0018(object a_model_root)
        {
            bool result = true;
            double i;
            object struct_node_list, struct_node, name, reg, description, entry;

            // The name of this variable is reused: here it holds one template node, and later it
            // holds a node list.
            struct_node_list = CallLateMember(a_model_root, "SelectSingleNode", "/xsl:stylesheet/xsl:template[@name = \"DefineStructures\"]", NamespaceManager);

            // A result equal to DBNull under JScript equality means no template. The false result
            // also keeps the following loop from touching the node, because result is part of its
            // condition.
            if (Microsoft.JScript.Equality.JScriptEquals(struct_node_list, System.DBNull.Value))
            {
                result = false;
            }

            // Indexes are doubles because they are compared and passed through JScript late
            // binding. The loop stops at the first child whose define call returns false.
            for (i = 0; result && LateLess(i, GetLateMember(GetLateMember(struct_node_list, "ChildNodes"), "Count")); i += 1)
            {
                if (LateEquals(GetLateMember(GetLateMemberItem(struct_node_list, "ChildNodes", i), "Name"), "xsl:if"))
                {
                    // Only the first attribute of each xsl:if child is used; its value is handed
                    // on whatever the attribute's name is.
                    result = this.pmpCore_DefineStruct_1_8_0(GetLateMember(GetLateMemberItem(GetLateMemberItem(struct_node_list, "ChildNodes", i), "Attributes", 0), "Value"));
                }
            }

            if (result)
            {
                struct_node_list = CallLateMember(a_model_root, "SelectNodes", "/xsl:stylesheet/oe:config/oe:structures/oe:struct", NamespaceManager);

                // Unlike the template lookup above, this node list is not compared with DBNull
                // before its Count is read.
                for (i = 0; LateLess(i, GetLateMember(struct_node_list, "Count")); i += 1)
                {
                    struct_node = GetLateItem(struct_node_list, i);
                    name = CallLateMember(struct_node, "GetAttribute", "name");
                    reg = CallLateMember(struct_node, "GetAttribute", "reg");

                    // The name is corrected before use, so both renamed and newly added entries
                    // get the corrected form.
                    name = correct_user_param_name(name);

                    // When a struct has no description child, the description stays an empty
                    // string.
                    description = "";
                    // Children are scanned in document order and every match overwrites
                    // description, so the last oe:desc or CDATA child wins. For example, an
                    // oe:desc followed by a CDATA section leaves the CDATA text.
                    for (double j = 0; LateLess(j, GetLateMember(GetLateMember(struct_node, "ChildNodes"), "Count")); j += 1)
                    {
                        if (LateEquals(GetLateMember(GetLateMemberItem(struct_node, "ChildNodes", j), "Name"), "oe:desc"))
                        {
                            description = GetLateMember(GetLateMemberItem(struct_node, "ChildNodes", j), "InnerText");
                        }

                        if (LateEquals(GetLateMember(GetLateMemberItem(struct_node, "ChildNodes", j), "Name"), "#cdata-section"))
                        {
                            description = GetLateMember(GetLateMemberItem(struct_node, "ChildNodes", j), "Value");
                        }
                    }

                    // An existing entry under reg is updated in place, which keeps its identity
                    // and type. Only unknown reg values create a new StructObject.
                    if (Microsoft.JScript.Convert.ToBoolean(CallLateMember(param_list, "Contains", reg), true))
                    {
                        // The entry is fetched by invoking param_list with reg, which the code
                        // uses after the Contains check.
                        entry = CallLateValue(param_list, reg);
                        // Known entry types are checked in order and the first match wins; their
                        // name field is set directly. Any other type falls through to late-bound
                        // assignment.
                        if (entry is CommandObject)
                        {
                            ((CommandObject)entry).name = CallLateMember(name, "toString");
                        }
                        else if (entry is FormatObject)
                        {
                            ((FormatObject)entry).name = CallLateMember(name, "toString");
                        }
                        else if (entry is ParamAxisObject)
                        {
                            ((ParamAxisObject)entry).name = CallLateMember(name, "toString");
                        }
                        else if (entry is ParamGroupObject)
                        {
                            ((ParamGroupObject)entry).name = CallLateMember(name, "toString");
                        }
                        else if (entry is ParamObject)
                        {
                            ((ParamObject)entry).name = CallLateMember(name, "toString");
                        }
                        else
                        {
                            // Sets a member called name on an entry of any other type by runtime
                            // lookup.
                            SetLateMember(entry, "name", CallLateMember(name, "toString"));
                        }

                        // The entry is fetched again before the description chain. That chain also
                        // tests CommandFrameObject, which the name chain does not.
                        entry = CallLateValue(param_list, reg);
                        if (entry is CommandFrameObject)
                        {
                            ((CommandFrameObject)entry).description = CallLateMember(description, "toString");
                        }
                        else if (entry is CommandObject)
                        {
                            ((CommandObject)entry).description = CallLateMember(description, "toString");
                        }
                        else if (entry is FormatObject)
                        {
                            ((FormatObject)entry).description = CallLateMember(description, "toString");
                        }
                        else if (entry is ParamAxisObject)
                        {
                            ((ParamAxisObject)entry).description = CallLateMember(description, "toString");
                        }
                        else if (entry is ParamGroupObject)
                        {
                            ((ParamGroupObject)entry).description = CallLateMember(description, "toString");
                        }
                        else if (entry is ParamObject)
                        {
                            ((ParamObject)entry).description = CallLateMember(description, "toString");
                        }
                        else
                        {
                            SetLateMember(entry, "description", CallLateMember(description, "toString"));
                        }
                    }
                    else
                    {
                        // The new object is built from the corrected name and the description
                        // gathered above.
                        StructObject new_struct = new StructObject(name, description);
                        ((INeedEngine)new_struct).SetEngine(((INeedEngine)this).GetEngine());
                        // The struct is added under its reg attribute, the same key the Contains
                        // check used.
                        CallLateMember(param_list, "Add", reg, new_struct);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when both the script node and the template selection are found;
        /// block_list entries are never added, only updated.
        /// </summary>
        public virtual bool load_script_0018(object a_model_root)
        {
            object selection;
            bool result;
            double i;
            object match_name, entry;

            selection = CallLateMember(a_model_root, "SelectSingleNode", "/xsl:stylesheet/oe:script[@language]", NamespaceManager);
            if (Microsoft.JScript.Equality.JScriptEquals(selection, System.DBNull.Value))
            {
                result = false;
            }
            else
            {
                // The script language and text are stored before the template lookup, so they are
                // kept even when that lookup fails.
                this.script_lang = CallLateMember(selection, "GetAttribute", "language");
                this.script_text = GetLateMember(selection, "InnerText");

                // Every template is selected except the one matching /PROGRAM.
                selection = CallLateMember(a_model_root, "SelectNodes", "/xsl:stylesheet/xsl:template[@match != \"/PROGRAM\"]", NamespaceManager);
                if (Microsoft.JScript.Equality.JScriptEquals(selection, System.DBNull.Value))
                {
                    result = false;
                }
                else
                {
                    for (i = 0; LateLess(i, GetLateMember(selection, "Count")); i += 1)
                    {
                        entry = GetLateItem(selection, i);
                        match_name = CallLateMember(entry, "GetAttribute", "match");

                        // Templates matching "*", "EC" or "text()" are skipped.
                        if (!LateEquals(match_name, "*") && !LateEquals(match_name, "EC") && !LateEquals(match_name, "text()"))
                        {
                            object match;

                            // AuxTagPattern is run on the select attribute of the template's
                            // xsl:if child, and its first capture group becomes adv_proc.
                            match = CallLateMember(StaticObject.AuxTagPattern, "Match",
                                CallLateMember(CallLateMember(GetLateItem(selection, i), "SelectSingleNode", "./xsl:if", NamespaceManager), "GetAttribute", "select"));

                            // Templates whose match name is not a key in block_list are ignored.
                            if (Microsoft.JScript.Convert.ToBoolean(CallLateMember(block_list, "Contains", match_name), true))
                            {
                                entry = CallLateValue(block_list, match_name);

                                if (entry is CommandObject)
                                {
                                    ((CommandObject)entry).adv_proc = GetLateMember(CallLateMember(match, "Groups", 1), "Value");
                                }
                                else
                                {
                                    SetLateMember(entry, "adv_proc", GetLateMember(CallLateMember(match, "Groups", 1), "Value"));
                                }
                            }
                        }
                    }

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Wraps the target as a JScript object with this object's engine and reads the named
        /// member. A missing member is returned as a non-missing value rather than as the Missing
        /// marker.
        /// </summary>
        private object GetLateMember(object target, string name)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.GetNonMissingValue();
        }

        /// <summary>
        /// Assigns a value to a member of the target that is found by name at runtime.
        /// </summary>
        private void SetLateMember(object target, string name, object value)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            binding.SetValue(value);
        }

        /// <summary>
        /// Calls the named method on the target with the given arguments, without construct or
        /// bracket semantics.
        /// </summary>
        private object CallLateMember(object target, string name, params object[] args)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.Call(args, false, false, engine);
        }

        /// <summary>
        /// Brackets set to true makes this an indexed read of the named member, such as
        /// node.ChildNodes[i].
        /// </summary>
        private object GetLateMemberItem(object target, string name, object index)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            LateBinding binding = new LateBinding(name);
            binding.obj = Microsoft.JScript.Convert.ToObject(target, engine);
            return binding.Call(new object[] { index }, false, true, engine);
        }

        /// <summary>
        /// Indexes the target itself, such as list[i], using the default this object from the top
        /// of the engine's script stack.
        /// </summary>
        private object GetLateItem(object target, object index)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            object default_this = ((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject();
            return LateBinding.CallValue(default_this, target, new object[] { index }, false, true, engine);
        }

        /// <summary>
        /// Invokes the target itself with one argument, such as param_list(reg), with this object
        /// as the this value.
        /// </summary>
        private object CallLateValue(object target, object arg)
        {
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            return LateBinding.CallValue(this, target, new object[] { arg }, false, false, engine);
        }

        /// <summary>
        /// Uses JScript's relational comparison; a negative result means left is less. For example,
        /// i = 2 and a Count of 3 gives true, so the loop keeps going.
        /// </summary>
        private static bool LateLess(object left, object right)
        {
            Relational relational = new Relational((int)JSToken.LessThan);
            return relational.EvaluateRelational(left, right) < 0;
        }

        /// <summary>
        /// Applies JScript's loose == rules, so operands of different types may be converted before
        /// they are compared.
        /// </summary>
        private static bool LateEquals(object left, object right)
        {
            Equality equality = new Equality((int)JSToken.Equal);
            return equality.EvaluateEquality(left, right);
        }
    }
}
