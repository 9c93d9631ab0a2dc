/*
 * Loads definitions from an XSL stylesheet document into this object's state, using late-bound
 * XPath calls with NamespaceManager. Blocks and groups come from the xsl:if children of two named
 * templates; each child's first attribute value goes to a pmpCore handler, and a false from a
 * handler ends the walk. The script's language and converted CDATA text go into script_lang and
 * script_text, which load_script_parse_0017 then rewrites, so it belongs after load_script_0017.
 * Match templates set adv_proc only on entries already in block_list, so blocks should be loaded
 * first.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.JScript;

namespace OptfileConverter3018
{
    public partial class OptfileObject : INeedEngine
    {
        /// <summary>
        /// Returns false when the DefineBlocks template is absent, and otherwise true unless a
        /// block handler returns false.
        /// </summary>
        public virtual bool load_block_0017(object a_model_root)
        {
            bool result = true;
            dynamic blocks_template = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineBlocks\"]", NamespaceManager);
            if (blocks_template == null || blocks_template is DBNull)
                return false;
            // The result test in the condition stops the walk at the first block the handler
            // rejects. Children other than xsl:if are skipped.
            for (int i = 0; i < blocks_template.ChildNodes.Count && result; ++i)
            {
                if (blocks_template.ChildNodes[i].Name == "xsl:if")
                {
                    result = pmpCore_DefineBlock_1_7_0(blocks_template.ChildNodes[i].Attributes[0].Value);
                }
            }
            return result;
        }

        public virtual bool load_script_0017(object a_model_root)
        {
            dynamic msxsl_element = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/msxsl:script[@language]", NamespaceManager);
            if (msxsl_element == null || msxsl_element is DBNull)
                return false;

            // Only the first CDATA child is converted. If there is none, script_text keeps its
            // earlier value.
            script_lang = msxsl_element.GetAttribute("language");
            for (int i = 0; i < msxsl_element.ChildNodes.Count; ++i)
            {
                if (msxsl_element.ChildNodes[i].Name == "#cdata-section")
                {
                    script_text = convert_script_to_1800(msxsl_element.ChildNodes[i].Value);
                    break;
                }
            }
            // The XPath itself leaves out templates matching /PROGRAM, and the loop below skips
            // three more match values.
            dynamic match_element = ((dynamic)a_model_root).SelectNodes("/xsl:stylesheet/xsl:template[@match != \"/PROGRAM\"]", NamespaceManager);
            if (match_element == null || match_element is DBNull)
                return false;

            for (int i = 0; i < match_element.Count; ++i)
            {
                dynamic match_name = match_element[i].GetAttribute("match");
                if (match_name == "*" || match_name == "EC" || match_name == "text()")
                    continue;
                // The select attribute of the first xsl:value-of child is matched here, before the
                // block_list check, so it is read even for match names that are not blocks.
                dynamic select_match = ((dynamic)StaticObject.AuxTagPattern).Match(match_element[i].SelectSingleNode("./xsl:value-of", NamespaceManager).GetAttribute("select"));
                // Group 1 of the AuxTagPattern match becomes the block's adv_proc. Match names not
                // already in block_list are ignored.
                if (((dynamic)block_list).Contains(match_name))
                {
                    ((dynamic)block_list)[match_name].adv_proc = select_match.Groups[1].Value;
                }
            }
            // Returns true even when no template updated a block.
            return true;
        }

        public virtual bool load_script_parse_0017()
        {
            // Each pattern keeps its group 1 and replaces group 2 with a quoted placeholder. With
            // group 1 A and group 2 B the text becomes A"%pr(B)%". The first two replacements use
            // %pr, the third %br, and the method always returns true.
            script_text = ((dynamic)StaticObject.PutToStringArgPattern).Replace((string)script_text, "$1\"%pr($2)%\"");
            script_text = ((dynamic)StaticObject.GetOfArgPattern).Replace((string)script_text, "$1\"%pr($2)%\"");
            script_text = ((dynamic)StaticObject.ParseBlockStringArgPattern).Replace((string)script_text, "$1\"%br($2)%\"");
            return true;
        }

        public virtual bool load_group_0018(object a_model_root)
        {
            bool result;
            dynamic groups_template;
            result = true;
            groups_template = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineGroups\"]", NamespaceManager);
            if (groups_template == null || groups_template is DBNull)
            {
                result = false;
            }
            // result is tested before ChildNodes so that a missing DefineGroups template ends the
            // loop before groups_template, which is null then, is dereferenced. Keep this operand
            // order.
            for (int i = 0; result && i < groups_template.ChildNodes.Count; ++i)
            {
                if (groups_template.ChildNodes[i].Name == "xsl:if")
                {
                    // Groups[1] is the group name captured by PmpCoreCallPattern. If there is no match it is
                    // empty, which falls through to the default case.
                    dynamic group_match = StaticObject.PmpCoreCallPattern.Match(groups_template.ChildNodes[i].Attributes[0].Value);
                    string group_name = group_match.Groups[1].Value;
                    // Known names go to their handler, whose return value decides whether the loop
                    // continues.
                    switch (group_name)
                    {
                    case "DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes":
                        result = pmpCore_DefCoolant_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "DefCutterComp_ON_OFF_LEFT_RIGHT_Codes":
                        result = pmpCore_DefCutterComp_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "DefSpinDirection_CW_CCW_Codes":
                        result = pmpCore_DefSpinDirection_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "DefPlane_XY_XZ_YZ_Codes":
                        result = pmpCore_DefPlane_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "DefMotion_RAP_LIN_CW_CCW_SPL_Codes":
                        result = pmpCore_DefMotion_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "DefNewGroup":
                        result = pmpCore_DefNewGroup_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "AddValueToGroup":
                        result = pmpCore_AddValueToGroup_1_7_0(groups_template.ChildNodes[i].Attributes[0].Value);
                        break;
                    // #text leaves result unchanged. The default sets it to true, which it already
                    // is inside the loop, so unknown names never stop the walk.
                    case "#text":
                        break;
                    default:
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
