/*
 * Reads an option file's XML into this object's fields, with one loader per format version.
 * load_history fills the history fields, picking its XPath paths by the numeric value of
 * file_version. Each load_NNNN method runs section loaders in a fixed order and stops at the first
 * that returns false, passing that result back to its caller. Later versions replace particular
 * section loaders with newer variants or add steps, and load_2500 first checks the root element's
 * attributes. Every XPath query uses the shared OptfileObject.NamespaceManager, so the prefixes in
 * the paths must already be mapped there.
 */
using System;
using System.Collections;
using System.Xml;
//OptfileObject
namespace OptfileConverter3018
{
    public partial class OptfileObject {
        /// <summary>
        /// Returns false only when file_version is at least 1800 and the history element is
        /// missing. Below 1800 neither lookup runs, and the method returns true with the string
        /// fields empty. Worked case: version 2512 reads oe attributes from the stylesheet path,
        /// and version 3004 reads pmp attributes plus the two extra fields.
        /// </summary>
        public virtual bool load_history(object a_model_root)
        {
            int i;
            int j;
            object history_node;
            object notes_node;
            object revision_nodes;
            history_node = null;
            notes_node = null;
            revision_nodes = null;
            // The text fields are cleared first, so fields a version does not read stay empty.
            // history_notes, both dates and history_revision are not reset here.
            history_author = "";
            history_customer = "";
            history_machine_tool = "";
            history_machine_tool_model = "";
            history_controller = "";
            history_controller_model = "";
            history_special_note = "";
            // file_version is converted to a number on each test. Values from 1800 up to, but not
            // including, 3000 use the oe prefix under the stylesheet root.
            if (Convert.ToDouble(file_version) >= 1800 && Convert.ToDouble(file_version) < 3000)
            {
                // The path starts with "/", so it is evaluated from the document root, not
                // relative to a_model_root.
                history_node = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/oe:history", OptfileObject.NamespaceManager);
                if (history_node == null)
                {
                    return false;
                }
                // notes_node may be null when there are no notes. SelectNodes returns an empty
                // list when no revision elements exist.
                notes_node = ((XmlNode)history_node).SelectSingleNode("./oe:notes", OptfileObject.NamespaceManager);
                revision_nodes = ((XmlNode)history_node).SelectNodes("./oe:revision", OptfileObject.NamespaceManager);
            }
            // Versions 3000 and above use the pmp prefix under the option-file header.
            if (Convert.ToDouble(file_version) >= 3000)
            {
                history_node = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:header/pmp:history", OptfileObject.NamespaceManager);
                if (history_node == null)
                {
                    return false;
                }
                notes_node = ((XmlNode)history_node).SelectSingleNode("./pmp:notes", OptfileObject.NamespaceManager);
                revision_nodes = ((XmlNode)history_node).SelectNodes("./pmp:revision", OptfileObject.NamespaceManager);
            }
            // Both branches above already returned false for a missing history element, so
            // history_node is non-null here for every version that reaches this block.
            if (Convert.ToDouble(file_version) >= 1800)
            {
                // "created" and "lm" must hold integer text. GetAttribute gives an empty string
                // for a missing attribute, and long.Parse then throws instead of returning false.
                history_created_date = StaticObject.timestamp2datetime(long.Parse(((XmlElement)history_node).GetAttribute("created")));
                history_lm_date = StaticObject.timestamp2datetime(long.Parse(((XmlElement)history_node).GetAttribute("lm")));
                history_author = ((XmlElement)history_node).GetAttribute("author");
                history_customer = ((XmlElement)history_node).GetAttribute("customer");
                history_machine_tool = ((XmlElement)history_node).GetAttribute("mtool");
                history_controller = ((XmlElement)history_node).GetAttribute("controller");
                history_controller_model = ((XmlElement)history_node).GetAttribute("csoft");
                if (notes_node != null)
                {
                    // Only the first child's InnerText is used, whether that child is a text node
                    // or a CDATA section.
                    if (((XmlNode)notes_node).ChildNodes.Count > 0)
                    {
                        history_notes = ((XmlNode)notes_node).ChildNodes[0].InnerText;
                    }
                }
                if (revision_nodes != null)
                {
                    // Each CDATA child of each revision element adds one RevisionObject, using
                    // that element's date and author attributes. For example, a revision with two
                    // CDATA sections adds two entries and one with none adds nothing. Entries are
                    // added to history_revision as it stands.
                    for (i = 0; i < ((XmlNodeList)revision_nodes).Count; i += 1)
                    {
                        for (j = 0; j < ((XmlNodeList)revision_nodes)[i].ChildNodes.Count; j += 1)
                        {
                            if (((XmlNodeList)revision_nodes)[i].ChildNodes[j].Name == ("#cdata-section"))
                            {
                                ((IList)history_revision).Add(new RevisionObject(((XmlElement)((XmlNodeList)revision_nodes)[i]).GetAttribute("date"), ((XmlElement)((XmlNodeList)revision_nodes)[i]).GetAttribute("author"), ((XmlNodeList)revision_nodes)[i].ChildNodes[j].Value));
                            }
                        }
                    }
                }
            }
            // For versions 3000 to 3003 these two fields keep the empty values set at the top.
            if (Convert.ToDouble(file_version) >= 3004)
            {
                history_machine_tool_model = ((XmlElement)history_node).GetAttribute("mtoolmodel");
                history_special_note = ((XmlElement)history_node).GetAttribute("spnote");
            }
            return true;
        }
        /// <summary>
        /// The steps run in a fixed order. Each one runs only if every earlier step returned true,
        /// and the first false is returned. This chain uses the 0017 loaders for every section.
        /// </summary>
        public virtual bool load_1700(object a_root)
        {
            bool return_value;
            return_value = load_program_0017(a_root);
            if (return_value)
            {
                return_value = load_user_param_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_group_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_format_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_config_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_init_0017(a_root);
            }
            if (return_value)
            {
                // These three fields are assigned only after load_init_0017 succeeds, so whatever
                // an earlier step stored in them is replaced before the block loaders run.
                config_AL = 0;
                zero_tool_length = "ON";
                config_WM = "euler";
            }
            if (return_value)
            {
                return_value = load_user_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_0017(a_root);
            }
            if (return_value)
            {
                // load_script_parse_0017 takes no argument, so it can work only from state the
                // earlier loaders left on this object. That is why it runs last.
                return_value = load_script_parse_0017();
            }
            return return_value;
        }
        /// <summary>
        /// The chain is the same as load_1700, except that the group and format sections use the
        /// 0018 loaders.
        /// </summary>
        public virtual bool load_1710(object a_root)
        {
            bool return_value;
            return_value = load_program_0017(a_root);
            if (return_value)
            {
                return_value = load_user_param_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_group_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_format_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_config_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_init_0017(a_root);
            }
            if (return_value)
            {
                // The same fixed defaults as in load_1700, set at the same point in the chain.
                config_AL = 0;
                zero_tool_length = "ON";
                config_WM = "euler";
            }
            if (return_value)
            {
                return_value = load_user_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_parse_0017();
            }
            return return_value;
        }
        /// <summary>
        /// Compared with load_1710, this adds load_user_group_0017 before the group step and uses
        /// load_group_0024. It no longer assigns the config_AL, zero_tool_length and config_WM
        /// defaults.
        /// </summary>
        public virtual bool load_1720(object a_root)
        {
            bool return_value;
            return_value = load_program_0017(a_root);
            if (return_value)
            {
                return_value = load_user_param_0017(a_root);
            }
            if (return_value)
            {
                // User groups are loaded before load_group_0024 in every chain from this version
                // on.
                return_value = load_user_group_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_group_0024(a_root);
            }
            if (return_value)
            {
                return_value = load_format_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_config_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_init_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_user_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_parse_0017();
            }
            return return_value;
        }
        /// <summary>
        /// Compared with load_1720, this adds load_structure_0018 between init and the user blocks,
        /// and scripts use load_script_0018.
        /// </summary>
        public virtual bool load_1800(object a_root)
        {
            bool return_value;
            return_value = load_program_0017(a_root);
            if (return_value)
            {
                return_value = load_user_param_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_user_group_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_group_0024(a_root);
            }
            if (return_value)
            {
                return_value = load_format_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_config_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_init_0017(a_root);
            }
            if (return_value)
            {
                // The structure step comes after config and init and before the block steps. Each
                // later chain keeps this position.
                return_value = load_structure_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_user_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_script_parse_0017();
            }
            return return_value;
        }
        /// <summary>
        /// Compared with load_1800, only the config step changes, to load_config_0024.
        /// </summary>
        public virtual bool load_1900(object a_root)
        {
            bool return_value;
            return_value = load_program_0017(a_root);
            if (return_value)
            {
                return_value = load_user_param_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_user_group_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_group_0024(a_root);
            }
            if (return_value)
            {
                return_value = load_format_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_config_0024(a_root);
            }
            if (return_value)
            {
                return_value = load_init_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_structure_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_user_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_block_0017(a_root);
            }
            if (return_value)
            {
                return_value = load_script_0018(a_root);
            }
            if (return_value)
            {
                return_value = load_script_parse_0017();
            }
            return return_value;
        }
        /// <summary>
        /// Checks the root element's attributes first, then runs the load_1900 chain. The root must
        /// declare exactly these five attributes, each with its exact expected value. Any other
        /// attribute name makes the method return false at once, whatever its value.
        /// </summary>
        public virtual bool load_2500(object a_root)
        {
            bool result;
            bool has_version;
            bool has_xsl_namespace;
            bool has_core_namespace;
            bool has_multiaxis_namespace;
            bool has_oe_namespace;
            int i;
            // result starts true and the attribute loop never clears it. It only becomes false
            // later, when a load step fails.
            result = true;
            has_version = false;
            has_xsl_namespace = false;
            has_core_namespace = false;
            has_multiaxis_namespace = false;
            has_oe_namespace = false;
            for (i = 0; i < ((XmlNode)a_root).Attributes.Count && result; i += 1)
            {
                // a_root is cast to XmlElement here, so it must be an element node. Matching is on
                // the qualified attribute name, so the same namespace URI bound to a different
                // prefix is rejected.
                switch (((XmlElement)a_root).Attributes[i].Name)
                {
                    case ("version"):
                        // has_version records that the version attribute was seen. The other
                        // flags each record one of the namespace declarations.
                        has_version = true;
                        // The comparison is exact and ordinal, so for example "1.00" is rejected.
                        if (!(((XmlElement)a_root).Attributes[i].Value == ("1.0")))
                        {
                            return false;
                        }
                        break;
                    case ("xmlns:xsl"):
                        has_xsl_namespace = true;
                        // Each namespace value must match the expected URI character for
                        // character, including case and any trailing slash.
                        if (!(((XmlElement)a_root).Attributes[i].Value == ("http://www.w3.org/1999/XSL/Transform")))
                        {
                            return false;
                        }
                        break;
                    case ("xmlns:pmpCore"):
                        has_core_namespace = true;
                        if (!(((XmlElement)a_root).Attributes[i].Value == ("urn:pmpost-service-object")))
                        {
                            return false;
                        }
                        break;
                    case ("xmlns:pmpMultiaxis"):
                        has_multiaxis_namespace = true;
                        if (!(((XmlElement)a_root).Attributes[i].Value == ("urn:pmpost-multiaxis-object")))
                        {
                            return false;
                        }
                        break;
                    case ("xmlns:oe"):
                        has_oe_namespace = true;
                        if (!(((XmlElement)a_root).Attributes[i].Value == ("http://www.dorvitro.ru")))
                        {
                            return false;
                        }
                        break;
                    // An unexpected attribute, such as an extra namespace declaration, fails the
                    // whole load before any section loader runs.
                    default:
                        return false;
                }
            }
            // The loop cannot report a missing attribute, so each flag is checked here. For
            // example, a root with all but xmlns:oe passes the loop and fails at the last check.
            if (result)
            {
                if (result & !has_version)
                {
                    return false;
                }
                if (result & !has_xsl_namespace)
                {
                    return false;
                }
                if (result & !has_core_namespace)
                {
                    return false;
                }
                if (result & !has_multiaxis_namespace)
                {
                    return false;
                }
                if (result & !has_oe_namespace)
                {
                    return false;
                }
            }
            // After the root checks, the same load chain as load_1900 runs.
            if (result)
            {
                result = load_program_0017(a_root);
            }
            if (result)
            {
                result = load_user_param_0017(a_root);
            }
            if (result)
            {
                result = load_user_group_0017(a_root);
            }
            if (result)
            {
                result = load_group_0024(a_root);
            }
            if (result)
            {
                result = load_format_0018(a_root);
            }
            if (result)
            {
                result = load_config_0024(a_root);
            }
            if (result)
            {
                result = load_init_0017(a_root);
            }
            if (result)
            {
                result = load_structure_0018(a_root);
            }
            if (result)
            {
                result = load_user_block_0017(a_root);
            }
            if (result)
            {
                result = load_block_0017(a_root);
            }
            if (result)
            {
                result = load_script_0018(a_root);
            }
            if (result)
            {
                result = load_script_parse_0017();
            }
            return result;
        }
        /// <summary>
        /// Runs the full load_2500 validation and chain, then also requires an oe:extension element
        /// under the stylesheet root. output_ext is assigned only when both succeed.
        /// </summary>
        public virtual bool load_2512(object a_root)
        {
            bool return_value;
            object extension_node;
            return_value = load_2500(a_root);
            if (!return_value)
            {
                return_value = false;
            }
            else
            {
                // The absolute path is resolved from the document root through the shared
                // namespace manager, so the oe prefix must be mapped there.
                extension_node = ((XmlNode)a_root).SelectSingleNode("/xsl:stylesheet/oe:extension", OptfileObject.NamespaceManager);
                if (extension_node == null)
                {
                    return_value = false;
                }
                else
                {
                    // InnerText joins all text inside the element, so nested markup would be
                    // flattened into the extension string.
                    output_ext = ((XmlNode)extension_node).InnerText;
                    return_value = true;
                }
            }
            return return_value;
        }
        /// <summary>
        /// Uses a separate set of 3000-format loaders, starting with config. Unlike the older
        /// chains, any exception thrown by a step is caught and reported as false. Fields set by
        /// steps that finished before the failure keep their values.
        /// </summary>
        public virtual bool load_3000(object a_root)
        {
            bool return_value;
            try
            {
                return_value = load_config_3000(a_root);
                if (return_value)
                {
                    return_value = load_parameters_3000(a_root);
                }
                if (return_value)
                {
                    return_value = load_structure_3000(a_root);
                }
                if (return_value)
                {
                    // Commands are loaded after structure, and scripts after commands, keeping the
                    // fixed step order of this chain.
                    return_value = load_command_3000(a_root);
                }
                if (return_value)
                {
                    return_value = load_script_3000(a_root);
                }
            }
            catch (Exception)
            {
                return_value = false;
            }
            return return_value;
        }
    }
}
