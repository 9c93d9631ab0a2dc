/*
 * Loads configuration from an XSLT model by finding the template named DefineConfiguration and
 * walking its direct child nodes in document order. Each xsl:if child's first attribute value, its
 * test expression, picks a handler by function name. String and numeric setting calls write fields
 * of this object directly, with the OT value stored on a parameter entry in param_list. Other
 * recognised calls go to per-function methods whose boolean result becomes the running result.
 * Processing stops at the first false, and that value is returned.
 */
using System;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;
using Microsoft.JScript;
namespace OptfileConverter3018 {
public partial class OptfileObject {
    /// <summary>
    /// Returns false when the template is missing or a delegated handler fails, and true otherwise,
    /// even when nothing matched.
    /// </summary>
    public virtual bool load_config_0017(object a_model_root){
        bool Result;
        dynamic lv_list_set;
        int i;
        dynamic lv_axial_coord_pair;
        dynamic lv_axial_type;
        dynamic lv_axial_value;
        
        Result = true;
        // Only the first template with this name is used, and the xsl prefix is resolved through
        // NamespaceManager.
        lv_list_set = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template" + "[@name = \"DefineConfiguration\"]", NamespaceManager);
        // A null lookup marks failure here instead of throwing, and the loop below relies on that.
        if (Microsoft.JScript.Equality.JScriptEquals(lv_list_set,  null)){
            Result = false;
        }
        i = 0;
        // Result is tested first, so a null lv_list_set never reaches ChildNodes, and a handler
        // returning false ends the walk at once.
        while (Result && i < lv_list_set.ChildNodes.Count){
            // The name is compared ordinally and includes the prefix, so text, comment and other
            // element children are skipped.
            if (StringComparer.Ordinal.Equals(lv_list_set.ChildNodes[i].Name, "xsl:if")){
                // Group 1 of FunctionNamePattern selects the handler by function name; a test with no match gives
                // an empty group and falls through the switch unchanged.
                lv_axial_coord_pair = StaticObject.FunctionNamePattern.Match(lv_list_set.ChildNodes[i].Attributes[0].Value);
                lv_axial_type = lv_axial_coord_pair.Groups[1].Value;
                switch ((string)lv_axial_type) {
                    case "pmpCore:PutBSTRTo":
                        // String settings are matched a second time with PutBstrToPattern to split out the key
                        // (group 1) and value (group 2); unknown keys are ignored.
                        lv_axial_coord_pair = StaticObject.PutBstrToPattern.Match(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        lv_axial_value = lv_axial_coord_pair;
                        // The Success flag goes through JScript conversion because lv_axial_value
                        // is dynamic.
                        if (Microsoft.JScript.Convert.ToBoolean(lv_axial_value.Success, true)){
                            lv_axial_type = lv_axial_value.Groups[1].Value;
                            lv_axial_value = lv_axial_value.Groups[2].Value;
                            if (StringComparer.Ordinal.Equals(lv_axial_type, "DS")){
                                this.config_DS = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "ES")){
                                this.config_ES = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "EX")){
                                this.config_EX = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "TC")){
                                // The TC key is stored in zero_tool_length rather than a config_
                                // field, as the captured string.
                                this.zero_tool_length = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "WM")){
                                this.config_WM = lv_axial_value;
                            }
                        }
                        break;
                    case "pmpCore:PutValueTo":
                        // Numeric settings use PutValueToIntPattern in the same way; a failed match leaves
                        // everything unchanged.
                        lv_axial_coord_pair = StaticObject.PutValueToIntPattern.Match(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        lv_axial_value = lv_axial_coord_pair;
                        if (Microsoft.JScript.Convert.ToBoolean(lv_axial_value.Success, true)){
                            lv_axial_type = lv_axial_value.Groups[1].Value;
                            lv_axial_value = lv_axial_value.Groups[2].Value;
                            if (StringComparer.Ordinal.Equals(lv_axial_type, "AL")){
                                // Numeric values are still stored as the captured text, not
                                // parsed.
                                this.config_AL = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "AT")){
                                this.config_AT = lv_axial_value;
                            }
                            else if (StringComparer.Ordinal.Equals(lv_axial_type, "OT")){
                                // The OT entry is created on first use, so a later OT setting
                                // reuses it and overwrites init_data.
                                if (!Microsoft.JScript.Convert.ToBoolean(((dynamic)this.param_list).Contains("OT"), true)){
                                    ((dynamic)this.param_list).Add("OT", new ParamObject("", "TLPARAM", "r", true, 111, ""));
                                }
                                ((dynamic)this.param_list)["OT"].state = (Microsoft.JScript.Convert.ToInt32(((dynamic)this.param_list)["OT"].state) | ParamObject.PFLAG_INIT);
                                ((dynamic)this.param_list)["OT"].init_data = lv_axial_value;
                                ((dynamic)this.param_list)["OT"].init_mode = 0;
                            }
                        }
                        break;
                    case "pmpCore:DefFrameNumberAttributes":
                        // Each delegated handler receives the whole test expression and parses it
                        // itself, and its result replaces Result.
                        Result = this.pmpCore_DefFrameNumberAttributes_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpCore:DefArcAngleAttributes":
                        Result = this.pmpCore_DefArcAngleAttributes_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpCore:DefCircularAttributes":
                        Result = this.pmpCore_DefCircularAttributes_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpCore:DefRatesAttributes":
                        Result = this.pmpCore_DefRatesAttributes_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpCore:DefMultiaxisConfig":
                        Result = this.pmpCore_DefMultiaxisConfig_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpMultiaxis:SetFeedrateMode":
                        Result = this.pmpMultiaxis_SetFeedrateMode_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                    case "pmpCore:DefMxsTolerances":
                        Result = this.pmpCore_DefMxsTolerances_1_7_0(lv_list_set.ChildNodes[i].Attributes[0].Value);
                        break;
                }
            }
            // The index advances for every child, matched or not, so each node is visited once.
            i = i + 1;
        }
        // If there are no children or every handler succeeds, this is the initial true.
        return Result;
    }
}
}
