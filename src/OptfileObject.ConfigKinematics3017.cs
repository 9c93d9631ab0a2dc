/*
 * Reads settings from the configuration element of an option-file XML model into fields of the
 * OptfileObject instance. Each loader finds that element by a namespace-qualified XPath from the
 * model root, then looks up its child elements one by one and copies their attributes into fields.
 * Every SelectSingleNode and GetAttribute call is late-bound through JScript, so it is resolved at
 * run time on whatever object is passed in, and each query passes OptfileObject.NamespaceManager
 * to resolve the pmp prefix. The gate methods load_config_acc and load_config_drill compare
 * file_version with a minimum and only then call their versioned readers. A loader reports false
 * only when the configuration element itself is absent, and a missing child element leaves its
 * fields holding whatever value they had before the call.
 */
using System;

using System.Windows.Forms;



namespace OptfileConverter3018
{
    public partial class OptfileObject : Microsoft.JScript.INeedEngine
    {
        /// <summary>
        /// Fills mtd_type, mtd_path and mtd_data from the config-mtd-type, config-mtd-path and
        /// config-mtd-listing children of the configuration element. It returns false only when the
        /// configuration element is missing. This method checks no file version itself.
        /// </summary>
        public virtual Boolean load_config_kinematics_3017(System.Object a_model_root)
        {
            bool result;
            object configNode;
            object childNode;
            Microsoft.JScript.LateBinding selectConfig;
            Microsoft.JScript.LateBinding selectMtdType;
            Microsoft.JScript.LateBinding getMtdType;
            Microsoft.JScript.LateBinding selectMtdPath;
            Microsoft.JScript.LateBinding getMtdPath;
            Microsoft.JScript.LateBinding selectMtdListing;
            Microsoft.JScript.LateBinding getMtdListing;
            // Only the configuration lookup below can clear this flag, so each later if (result)
            // block runs exactly when that element was found.
            result = true;
            // The late binding object is created with only a method name; the target is attached
            // through obj and the method is resolved when Call runs.
            selectConfig = new Microsoft.JScript.LateBinding("SelectSingleNode");
            // Convert.ToObject with the engine from GetEngine turns the argument into an object
            // the JScript runtime can bind against.
            selectConfig.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            // The two false arguments to Call make this a plain method call rather than a
            // constructor call or an indexer access. The XPath is absolute, so the configuration
            // element is found from the document root even if a_model_root is a deeper node.
            configNode = selectConfig.Call(new System.Object[]{"/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            // A lookup result that is equal, under JScript equality, to DBNull.Value is treated as
            // no node; the method then returns false and writes no fields.
            if (Microsoft.JScript.Equality.JScriptEquals(configNode, System.DBNull.Value)) result = false;
            if (result)
            {
                selectMtdType = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectMtdType.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // The XPath starts with ./ so the search is relative to the configuration element
                // and does not match config-mtd-type elements elsewhere in the document.
                childNode = selectMtdType.Call(new System.Object[]{"./pmp:config-mtd-type", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // If this child is absent, mtd_type keeps its earlier value and the method still
                // returns true.
                if (!Microsoft.JScript.Equality.JScriptEquals(childNode, System.DBNull.Value))
                {
                    getMtdType = new Microsoft.JScript.LateBinding("GetAttribute");
                    getMtdType.obj = Microsoft.JScript.Convert.ToObject(childNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // The value attribute is stored as returned, without conversion, so mtd_type
                    // holds whatever object GetAttribute produced.
                    this.mtd_type = getMtdType.Call(new System.Object[]{"value"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                }
            }
            // The three child reads are independent: a missing config-mtd-type node does not stop
            // config-mtd-path or config-mtd-listing from being read.
            if (result)
            {
                selectMtdPath = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectMtdPath.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                childNode = selectMtdPath.Call(new System.Object[]{"./pmp:config-mtd-path", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(childNode, System.DBNull.Value))
                {
                    getMtdPath = new Microsoft.JScript.LateBinding("GetAttribute");
                    getMtdPath.obj = Microsoft.JScript.Convert.ToObject(childNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.mtd_path = getMtdPath.Call(new System.Object[]{"value"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                }
            }
            if (result)
            {
                selectMtdListing = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectMtdListing.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // childNode is reused for each child lookup, so this assignment replaces the node
                // found for config-mtd-path.
                childNode = selectMtdListing.Call(new System.Object[]{"./pmp:config-mtd-listing", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(childNode, System.DBNull.Value))
                {
                    getMtdListing = new Microsoft.JScript.LateBinding("GetAttribute");
                    getMtdListing.obj = Microsoft.JScript.Convert.ToObject(childNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // The listing's value attribute is passed to load_mtd_xml, and mtd_data holds
                    // that method's result.
                    this.mtd_data = this.load_mtd_xml(getMtdListing.Call(new System.Object[]{"value"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                }
            }
            // True here means the configuration element exists, even if none of the three children
            // were present.
            return result;
        }

        /// <summary>
        /// Reads the automatic coordinate control settings only for files whose version is 3017 or
        /// later. Older files return true without touching any acc fields.
        /// </summary>
        public virtual Boolean load_config_acc(System.Object a_model_root) {
            Boolean result;
            Microsoft.JScript.Relational versionCompare;
            // The Relational object carries the GreaterThanEqual token, and EvaluateRelational
            // gives a comparison of its two operands.
            versionCompare = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.GreaterThanEqual);
            // A non-negative comparison result means file_version is at least 3017. For example,
            // file_version 3017 gives zero and calls load_config_acc_3017, while 3016 gives a
            // negative result and returns true.
            if (versionCompare.EvaluateRelational(file_version, 3017) >= 0) result = load_config_acc_3017(a_model_root); else result = true;
            return result;
        }

        /// <summary>
        /// Copies five attributes of the config-automatic-coordinate-control child into the acc
        /// fields. It returns false only when the configuration element is missing. A missing child
        /// leaves all five fields unchanged.
        /// </summary>
        public virtual Boolean load_config_acc_3017(System.Object a_model_root)
        {
            bool result;
            object configNode;
            object accNode;
            Microsoft.JScript.LateBinding selectConfig;
            Microsoft.JScript.LateBinding selectAcc;
            Microsoft.JScript.LateBinding getAccEnable;
            Microsoft.JScript.LateBinding getAccPreset;
            Microsoft.JScript.LateBinding getCfg3Axis;
            Microsoft.JScript.LateBinding getCfg3Plus2;
            Microsoft.JScript.LateBinding getCfgMultiaxis;
            // As in load_config_kinematics_3017, only the configuration lookup can set this to
            // false.
            result = true;
            selectConfig = new Microsoft.JScript.LateBinding("SelectSingleNode");
            selectConfig.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            configNode = selectConfig.Call(new System.Object[]{"/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            // When the configuration element is missing, the block below is skipped and false is
            // returned.
            if (Microsoft.JScript.Equality.JScriptEquals(configNode, System.DBNull.Value)) result = false;
            if (result)
            {
                selectAcc = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectAcc.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // A relative XPath, so only a child of this configuration element is matched.
                accNode = selectAcc.Call(new System.Object[]{"./pmp:config-automatic-coordinate-control", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // All five attributes are read only when the element exists, so either every acc
                // field is written or none is.
                if (!Microsoft.JScript.Equality.JScriptEquals(accNode, System.DBNull.Value))
                {
                    getAccEnable = new Microsoft.JScript.LateBinding("GetAttribute");
                    getAccEnable.obj = Microsoft.JScript.Convert.ToObject(accNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // Each attribute gets its own late binding object bound to the same accNode.
                    // The values are stored as returned, with no numeric or boolean conversion.
                    this.acc_enable = getAccEnable.Call(new System.Object[]{"accEnable"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    getAccPreset = new Microsoft.JScript.LateBinding("GetAttribute");
                    getAccPreset.obj = Microsoft.JScript.Convert.ToObject(accNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.acc_preset = getAccPreset.Call(new System.Object[]{"accPreset"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    getCfg3Axis = new Microsoft.JScript.LateBinding("GetAttribute");
                    getCfg3Axis.obj = Microsoft.JScript.Convert.ToObject(accNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // The attribute names differ from the field names; cfg3axis, cfg3plus2 and
                    // cfgMultiaxis feed acc_cfg_3axis, acc_cfg_3plus2 and acc_cfg_multiaxis.
                    this.acc_cfg_3axis = getCfg3Axis.Call(new System.Object[]{"cfg3axis"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    getCfg3Plus2 = new Microsoft.JScript.LateBinding("GetAttribute");
                    getCfg3Plus2.obj = Microsoft.JScript.Convert.ToObject(accNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.acc_cfg_3plus2 = getCfg3Plus2.Call(new System.Object[]{"cfg3plus2"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    getCfgMultiaxis = new Microsoft.JScript.LateBinding("GetAttribute");
                    getCfgMultiaxis.obj = Microsoft.JScript.Convert.ToObject(accNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.acc_cfg_multiaxis = getCfgMultiaxis.Call(new System.Object[]{"cfgMultiaxis"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                }
            }
            // Returns true whenever the configuration element exists, even if the acc child was
            // absent.
            return result;
        }

        /// <summary>
        /// Reads the drilling settings only for files whose version is 3008 or later; older files
        /// return true and leave the drill fields untouched.
        /// </summary>
        public virtual Boolean load_config_drill(System.Object a_model_root) {
            Boolean result;
            Microsoft.JScript.Relational versionCompare;
            versionCompare = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.GreaterThanEqual);
            // A non-negative comparison result means file_version is at least 3008. For example,
            // 3008 or 3018 calls load_config_drill_3008, and 3007 skips it.
            if (versionCompare.EvaluateRelational(file_version, 3008) >= 0) result = load_config_drill_3008(a_model_root); else result = true;
            return result;
        }

        /// <summary>
        /// Reads the five drill height and depth elements and the peck-depth sign into the drill
        /// fields. For version 3018 and later it also reads the multi-axis drilling element. It
        /// returns whether the configuration element was found.
        /// </summary>
        public virtual Boolean load_config_drill_3008(System.Object a_model_root)
        {
            object configNode;
            bool found;
            object drillNode;
            Microsoft.JScript.LateBinding selectConfig;
            Microsoft.JScript.LateBinding selectClearPlane;
            Microsoft.JScript.LateBinding getClearPlaneOrigin;
            Microsoft.JScript.LateBinding getClearPlaneNegative;
            Microsoft.JScript.Equality clearPlaneZero;
            Microsoft.JScript.LateBinding selectFirstDepth;
            Microsoft.JScript.LateBinding getFirstDepthOrigin;
            Microsoft.JScript.LateBinding getFirstDepthNegative;
            Microsoft.JScript.Equality firstDepthZero;
            Microsoft.JScript.LateBinding selectHoleTop;
            Microsoft.JScript.LateBinding getHoleTopOrigin;
            Microsoft.JScript.LateBinding getHoleTopNegative;
            Microsoft.JScript.Equality holeTopZero;
            Microsoft.JScript.LateBinding selectPeckDepth;
            Microsoft.JScript.LateBinding getPeckDepthNegative;
            Microsoft.JScript.Equality peckDepthZero;
            Microsoft.JScript.LateBinding selectTotalDepth;
            Microsoft.JScript.LateBinding getTotalDepthOrigin;
            Microsoft.JScript.LateBinding getTotalDepthNegative;
            Microsoft.JScript.Equality totalDepthZero;
            Microsoft.JScript.LateBinding selectRetractHeight;
            Microsoft.JScript.LateBinding getRetractHeightOrigin;
            Microsoft.JScript.LateBinding getRetractHeightNegative;
            Microsoft.JScript.Equality retractHeightZero;
            Microsoft.JScript.Relational versionCompare;
            Microsoft.JScript.LateBinding selectMultiaxis;
            Microsoft.JScript.LateBinding getMultiaxisEnable;
            Microsoft.JScript.LateBinding getMultiaxisAvoidAcc;
            selectConfig = new Microsoft.JScript.LateBinding("SelectSingleNode");
            selectConfig.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            configNode = selectConfig.Call(new System.Object[]{"/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
            // A missing configuration element leaves found false, so no drill field is written and
            // false is returned.
            if (Microsoft.JScript.Equality.JScriptEquals(configNode, System.DBNull.Value)) 
            {
                found = false;
            }
            else
            {
                found = true;
            }
            // Each of the drill child elements below is looked up on its own; a missing one leaves
            // only its own fields unchanged.
            if (found)
            {
                selectClearPlane = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectClearPlane.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                drillNode = selectClearPlane.Call(new System.Object[]{"./pmp:config-drill-clear-plane", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getClearPlaneOrigin = new Microsoft.JScript.LateBinding("GetAttribute");
                    getClearPlaneOrigin.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // The origin attribute is converted to a number through
                    // StaticObject.string_to_double, unlike the acc and kinematics readers, which
                    // store raw attribute values.
                    this.drill_clear_plane_origin = StaticObject.string_to_double(getClearPlaneOrigin.Call(new System.Object[]{"origin"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                    getClearPlaneNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getClearPlaneNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // This Equality object carries the NotEqual token, but the negation on the
                    // next line is applied to what EvaluateEquality returns.
                    clearPlaneZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    // The flag is the negation of a loose JScript comparison between the negative
                    // attribute and the string "0". For example, "1" gives true and "0" gives
                    // false.
                    this.drill_clear_plane_negative = !clearPlaneZero.EvaluateEquality(getClearPlaneNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                selectFirstDepth = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectFirstDepth.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                drillNode = selectFirstDepth.Call(new System.Object[]{"./pmp:config-drill-first-depth", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getFirstDepthOrigin = new Microsoft.JScript.LateBinding("GetAttribute");
                    getFirstDepthOrigin.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.drill_first_depth_origin = StaticObject.string_to_double(getFirstDepthOrigin.Call(new System.Object[]{"origin"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                    getFirstDepthNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getFirstDepthNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    firstDepthZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    this.drill_first_depth_negative = !firstDepthZero.EvaluateEquality(getFirstDepthNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                selectHoleTop = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectHoleTop.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                drillNode = selectHoleTop.Call(new System.Object[]{"./pmp:config-drill-hole-top", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getHoleTopOrigin = new Microsoft.JScript.LateBinding("GetAttribute");
                    getHoleTopOrigin.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.drill_hole_top_origin = StaticObject.string_to_double(getHoleTopOrigin.Call(new System.Object[]{"origin"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                    getHoleTopNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getHoleTopNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    holeTopZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    this.drill_hole_top_negative = !holeTopZero.EvaluateEquality(getHoleTopNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                // The peck-depth element supplies only a negative flag, so no peck-depth origin is
                // read or changed here.
                selectPeckDepth = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectPeckDepth.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                drillNode = selectPeckDepth.Call(new System.Object[]{"./pmp:config-drill-peck-depth", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getPeckDepthNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getPeckDepthNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    peckDepthZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    // Same "0" comparison as the other drill elements: any value that does not
                    // equal "0" sets drill_peck_depth_negative to true.
                    this.drill_peck_depth_negative = !peckDepthZero.EvaluateEquality(getPeckDepthNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                // drillNode is reused for every child lookup, so each block reads only the node
                // found just above it.
                selectTotalDepth = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectTotalDepth.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                drillNode = selectTotalDepth.Call(new System.Object[]{"./pmp:config-drill-total-depth", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getTotalDepthOrigin = new Microsoft.JScript.LateBinding("GetAttribute");
                    getTotalDepthOrigin.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.drill_total_depth_origin = StaticObject.string_to_double(getTotalDepthOrigin.Call(new System.Object[]{"origin"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                    getTotalDepthNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getTotalDepthNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    totalDepthZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    this.drill_total_depth_negative = !totalDepthZero.EvaluateEquality(getTotalDepthNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                selectRetractHeight = new Microsoft.JScript.LateBinding("SelectSingleNode");
                selectRetractHeight.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                // The element name is config-drill-retract-2nd-height, and its values go to the
                // drill_retract_2nd_height fields.
                drillNode = selectRetractHeight.Call(new System.Object[]{"./pmp:config-drill-retract-2nd-height", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                {
                    getRetractHeightOrigin = new Microsoft.JScript.LateBinding("GetAttribute");
                    getRetractHeightOrigin.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    this.drill_retract_2nd_height_origin = StaticObject.string_to_double(getRetractHeightOrigin.Call(new System.Object[]{"origin"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()));
                    getRetractHeightNegative = new Microsoft.JScript.LateBinding("GetAttribute");
                    getRetractHeightNegative.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    retractHeightZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
                    this.drill_retract_2nd_height_negative = !retractHeightZero.EvaluateEquality(getRetractHeightNegative.Call(new System.Object[]{"negative"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine()), "0");
                }
                // This check sits inside the found block, so the multi-axis element is read only
                // when the configuration element exists and the file is version 3018 or later.
                versionCompare = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.GreaterThanEqual);
                // A non-negative result means file_version is at least 3018. For example, 3017
                // skips this block and leaves both multi-axis fields unchanged.
                if (versionCompare.EvaluateRelational(file_version, 3018) >= 0)
                {
                    selectMultiaxis = new Microsoft.JScript.LateBinding("SelectSingleNode");
                    selectMultiaxis.obj = Microsoft.JScript.Convert.ToObject(configNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    // Another relative lookup under the same configuration element, this time for
                    // config-multiaxis-drilling.
                    drillNode = selectMultiaxis.Call(new System.Object[]{"./pmp:config-multiaxis-drilling", OptfileObject.NamespaceManager}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    if (!Microsoft.JScript.Equality.JScriptEquals(drillNode, System.DBNull.Value))
                    {
                        getMultiaxisEnable = new Microsoft.JScript.LateBinding("GetAttribute");
                        getMultiaxisEnable.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                        // Both multi-axis attributes are stored as returned, without conversion.
                        // Their names are mxsDrillEnable and mxsDrillAvoidACC.
                        this.multiaxis_drill_enable = getMultiaxisEnable.Call(new System.Object[]{"mxsDrillEnable"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                        getMultiaxisAvoidAcc = new Microsoft.JScript.LateBinding("GetAttribute");
                        getMultiaxisAvoidAcc.obj = Microsoft.JScript.Convert.ToObject(drillNode, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                        this.multiaxis_drill_avoid_acc = getMultiaxisAvoidAcc.Call(new System.Object[]{"mxsDrillAvoidACC"}, false, false, ((Microsoft.JScript.INeedEngine)this).GetEngine());
                    }
                }
            }
            // Returns true whenever the configuration element exists, whichever drill children
            // were present.
            return found;
        }
    }
}
