/*
 * Writes a list of frames as XML under a given root node, reaching every frame, item and document
 * member through JScript late binding, so all of them are treated as dynamic objects. Each frame
 * becomes a pmp:block with a CDATA description. Each item in the frame becomes a text, struct,
 * param or cmd element, chosen by the item's type, and its attributes are added only when their
 * source values pass range checks. A parameter item's definition is looked up first in this
 * object's param_list and otherwise in the standard list on s_global_data.
 */
namespace OptfileConverter3018
{
    using System;
    using System.Collections;
    using Microsoft.JScript;
    using Microsoft.JScript.Vsa;
    using JSConvert = Microsoft.JScript.Convert;

    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Returns nothing. It appends elements to a_root_node in frame and item order, and builds
        /// every node through model, so model must be set before the call.
        /// </summary>
        public virtual void save_cmd_definition(object a_frames_list, object a_root_node)
        {
            // The engine from INeedEngine drives every conversion and late-bound call below.
            VsaEngine engine = ((INeedEngine)this).GetEngine();
            // JScript operator objects are used so that comparisons follow JScript coercion of the
            // dynamic values. EvaluateRelational returns a negative, zero or positive result.
            Relational lessThan = new Relational((int)JSToken.LessThan);
            Relational greaterThan = new Relational((int)JSToken.GreaterThan);
            Relational greaterThanOrEqual = new Relational((int)JSToken.GreaterThanEqual);
            Equality equal = new Equality((int)JSToken.Equal);

            // Reads a named member of the target after converting the target to a JScript object.
            Func<object, string, object> getMember = (target, name) =>
            {
                LateBinding binding = new LateBinding(name);
                binding.obj = JSConvert.ToObject(target, engine);
                return binding.GetNonMissingValue();
            };
            // Calls a named method on the target with the given arguments and returns its result.
            Func<object, string, object[], object> callMember = (target, name, args) =>
            {
                LateBinding binding = new LateBinding(name);
                binding.obj = JSConvert.ToObject(target, engine);
                return binding.Call(args, false, false, engine);
            };
            // Creates the element in the urn:dorvitro namespace through model, appends it to the
            // parent and returns the appended node.
            Func<object, string, object> appendElement = (parent, elementName) =>
                callMember(parent, "AppendChild", new object[] { callMember(model, "CreateElement", new object[] { elementName, "urn:dorvitro" }) });

            // The list length is read again on every pass. The index is a double to match JScript
            // number values.
            for (double frameIndex = 0; lessThan.EvaluateRelational(frameIndex, getMember(a_frames_list, "length")) < 0; frameIndex += 1)
            {
                // Gets the frame at frameIndex by calling the list as a value, using the default
                // this object of the current scope.
                object frame = LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new object[] { frameIndex }, false, true, engine);
                object blockNode = appendElement(a_root_node, "pmp:block");
                object descriptionNode = appendElement(blockNode, "pmp:description");
                // The description text goes into a CDATA section, so markup characters in it are
                // kept as they are.
                callMember(descriptionNode, "AppendChild", new object[] { callMember(model, "CreateCDataSection", new object[] { getMember(frame, "description") }) });

                for (double itemIndex = 0; lessThan.EvaluateRelational(itemIndex, getMember(getMember(frame, "items_list"), "length")) < 0; itemIndex += 1)
                {
                    // itemNode stays DBNull.Value if the type matches none of the branches below.
                    object itemNode = DBNull.Value;
                    LateBinding itemsList = new LateBinding("items_list");
                    itemsList.obj = JSConvert.ToObject(frame, engine);
                    // Indexes items_list with the current position.
                    object item = itemsList.Call(new object[] { itemIndex }, false, true, engine);

                    if (equal.EvaluateEquality(getMember(item, "type"), CommandItemObject.CIT_TEXT))
                    {
                        itemNode = appendElement(blockNode, "pmp:cmd-item-text");
                        object textNode = appendElement(itemNode, "pmp:text");
                        callMember(textNode, "AppendChild", new object[] { callMember(model, "CreateCDataSection", new object[] { getMember(item, "value") }) });
                        callMember(itemNode, "SetAttribute", new object[] { "dependency", getMember(item, "dependency") });
                    }
                    else if (equal.EvaluateEquality(getMember(item, "type"), CommandItemObject.CIT_PARAM) || equal.EvaluateEquality(getMember(item, "type"), CommandItemObject.CIT_STRUCT))
                    {
                        object paramDefinition;
                        // Contains decides the source of the definition: this object's param_list
                        // when the code is listed there, otherwise the shared standard list.
                        if (JSConvert.ToBoolean(callMember(param_list, "Contains", new object[] { getMember(item, "code") }), true))
                        {
                            paramDefinition = LateBinding.CallValue(this, param_list, new object[] { getMember(item, "code") }, false, false, engine);
                        }
                        else
                        {
                            paramDefinition = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new object[] { getMember(item, "code") }, false, false, engine);
                        }

                        // A STRUCT definition gets only an id attribute. Every other definition is
                        // written as a parameter with optional attributes.
                        if (equal.EvaluateEquality(getMember(paramDefinition, "type"), "STRUCT"))
                        {
                            itemNode = appendElement(blockNode, "pmp:cmd-item-struct");
                            callMember(itemNode, "SetAttribute", new object[] { "id", getMember(item, "code") });
                        }
                        else
                        {
                            itemNode = appendElement(blockNode, "pmp:cmd-item-param");
                            callMember(itemNode, "SetAttribute", new object[] { "id", getMember(item, "code") });
                            // output_to_tape and dependency are written when they are zero or
                            // more, so a value of 0 is kept. output_next and global are written
                            // only when they are above zero.
                            if (greaterThanOrEqual.EvaluateRelational(getMember(item, "output_to_tape"), 0) >= 0)
                            {
                                callMember(itemNode, "SetAttribute", new object[] { "outputToTape", getMember(item, "output_to_tape") });
                            }
                            if (greaterThanOrEqual.EvaluateRelational(getMember(item, "dependency"), 0) >= 0)
                            {
                                callMember(itemNode, "SetAttribute", new object[] { "dependency", getMember(item, "dependency") });
                            }
                            if (greaterThan.EvaluateRelational(getMember(item, "output_next"), 0) > 0)
                            {
                                callMember(itemNode, "SetAttribute", new object[] { "outputNext", getMember(item, "output_next") });
                            }
                            if (greaterThan.EvaluateRelational(getMember(item, "global"), 0) > 0)
                            {
                                callMember(itemNode, "SetAttribute", new object[] { "global", getMember(item, "global") });
                            }
                            // This check uses global >= 0, unlike the one above. For example,
                            // global 0 with code N writes longBlock but no global attribute.
                            if (greaterThanOrEqual.EvaluateRelational(getMember(item, "global"), 0) >= 0)
                            {
                                if (equal.EvaluateEquality(getMember(item, "code"), "N"))
                                {
                                    callMember(itemNode, "SetAttribute", new object[] { "longBlock", getMember(item, "long_block") });
                                }
                            }
                            // A pmp:item-value child is added only when value_type is above zero.
                            // It carries that type and the value in CDATA.
                            if (greaterThan.EvaluateRelational(getMember(item, "value_type"), 0) > 0)
                            {
                                object valueNode = appendElement(itemNode, "pmp:item-value");
                                callMember(valueNode, "SetAttribute", new object[] { "type", getMember(item, "value_type") });
                                callMember(valueNode, "AppendChild", new object[] { callMember(model, "CreateCDataSection", new object[] { getMember(item, "value") }) });
                            }
                        }
                    }
                    else if (equal.EvaluateEquality(getMember(item, "type"), CommandItemObject.CIT_CMD))
                    {
                        itemNode = appendElement(blockNode, "pmp:cmd-item-cmd");
                        callMember(itemNode, "SetAttribute", new object[] { "id", getMember(item, "code") });
                        // A cmd item whose value_type equals 1 is marked advanced="true".
                        if (equal.EvaluateEquality(getMember(item, "value_type"), 1))
                        {
                            callMember(itemNode, "SetAttribute", new object[] { "advanced", "true" });
                        }
                    }

                    // Links are written only when the links collection's Count is above zero, and
                    // they are appended to whichever item node was created above.
                    if (greaterThan.EvaluateRelational(getMember(getMember(item, "links"), "Count"), 0) > 0)
                    {
                        object linksNode = appendElement(itemNode, "pmp:item-links");
                        object linkKey = null;
                        // The Keys collection is walked with a JScript for-in enumerator, so links
                        // appear in that enumerator's order.
                        IEnumerator linkKeys = ForIn.JScriptGetEnumerator(JSConvert.ToForInObject(getMember(getMember(item, "links"), "Keys"), engine));
                        while (linkKeys.MoveNext())
                        {
                            linkKey = linkKeys.Current;
                            object linkNode = appendElement(linksNode, "pmp:item-link");
                            callMember(linkNode, "SetAttribute", new object[] { "id", linkKey });
                            // The sign comes from calling links with the key, and it is written as
                            // an Int32 through System.Convert.
                            callMember(linkNode, "SetAttribute", new object[] { "sign", System.Convert.ToInt32(callMember(item, "links", new object[] { linkKey })) });
                        }
                    }
                }
            }
        }
    }
}
