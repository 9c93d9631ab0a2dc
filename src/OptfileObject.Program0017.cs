/*
 * Checks that an XSLT stylesheet's template matching "/PROGRAM" has the expected shape for this
 * file format, and returns false as soon as anything else is found. Each child element is matched
 * against a fixed set of allowed forms, and each match sets a flag. The InitProgram value-of also
 * goes to pmpCore_InitProgram_1_7_0, whose result decides whether the scan goes on. After the
 * scan, the flags are checked, and which ones are required depends on file_version.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace OptfileConverter3018 {
public partial class OptfileObject {
	public virtual bool load_program_0017(object a_model_root) {
		bool result = true;
		// If the template is missing, result becomes false, so the loop condition stops before
		// program_tag is used and the method returns false.
		var program_tag = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@match = \"/PROGRAM\"]", NamespaceManager);
		if (program_tag == null) {
			result = false;
		}
		bool has_init_core = false;
		bool has_init_program = false;
		bool has_define_formats = false;
		bool has_define_groups = false;
		bool has_define_configuration = false;
		bool has_define_structures = false;
		bool has_define_blocks = false;
		bool has_init_variables = false;
		bool has_lock_core = false;
		bool has_apply_templates = false;
		// Child order is not enforced, and a repeated child simply sets its flag again.
		for(decimal index = 0; result && index<(decimal)program_tag.ChildNodes.Count; index = index+1) {
			var child = program_tag.ChildNodes[System.Convert.ToInt32(index)];
			switch(child.Name) {
				case "xsl:value-of":
				// Only the first attribute is examined; a matching case breaks out of the switch,
				// and anything else falls through to return false.
				if (child.Attributes[0].Name == "select") {
					if (child.Attributes[0].Value.IndexOf("pmpCore:InitProgram", StringComparison.Ordinal) == 0) {
						has_init_program = true;
						// A false result here ends the loop, and the final else then returns that
						// false.
						result = pmpCore_InitProgram_1_7_0(child.Attributes[0].Value);
						break;
					}
				}
				return false;
				case "xsl:call-template":
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "DefineFormats") {
						has_define_formats = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "DefineGroups") {
						has_define_groups = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "DefineConfiguration") {
						has_define_configuration = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "DefineStructures") {
						has_define_structures = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "DefineBlocks") {
						has_define_blocks = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "name") {
					if (child.Attributes[0].Value == "InitVariables") {
						has_init_variables = true;
						break;
					}
				}
				return false;
				case "xsl:if":
				if (child.Attributes[0].Name == "test") {
					if (child.Attributes[0].Value == "aux:init(pmpCore:GetCoreProgID())") {
						has_init_core = true;
						break;
					}
				}
				if (child.Attributes[0].Name == "test") {
					if (child.Attributes[0].Value == "pmpCore:LockCoreForModify()") {
						has_lock_core = true;
						break;
					}
				}
				return false;
				case "xsl:apply-templates":
				if (child.Attributes[0].Name == "select") {
					if (child.Attributes[0].Value == "/PROGRAM/*") {
						has_apply_templates = true;
						break;
					}
				}
				return false;
				// Text nodes, such as whitespace between elements, are skipped.
				case "#text":		break;
				default:
				return false;
			}
		}
		// For example, a file_version of 1700 requires the core-init xsl:if but not DefineBlocks,
		// while 1800 requires DefineBlocks but not the core-init test.
		if(result && (Convert.ToDouble(file_version)<1800) && !has_init_core) {
			return false;
		} else if(result && !has_init_program) {
			return false;
		} else if(result && !has_define_formats) {
			return false;
		} else if(result && !has_define_groups) {
			return false;
		} else if(result && !has_define_configuration) {
			return false;
		} else if(result && (Convert.ToDouble(file_version)>=1800) && !has_define_blocks) {
			return false;
		} else if(result && !has_init_variables) {
			return false;
		} else if(result && !has_lock_core) {
			return false;
		} else if(result && !has_apply_templates) {
			return false;
		} else {
			// This is reached when every required flag is set, or when result is already false.
			return result;
		}
	}
}
}
