using System;
using System.Windows.Forms;
using System.Xml;

namespace OptfileConverter3018 {
public partial class OptfileObject {
	/// <summary>
	/// Passes only if the /PROGRAM template holds nothing but recognised steps and every step its
	/// file version requires. Only the first attribute of each child is examined.
	/// </summary>
	public virtual bool load_program_0017(object a_model_root) {
		bool @as = true;
		var program_tag = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@match = \"/PROGRAM\"]", NamespaceManager);
		// With no template, the loop never runs and the final branch returns false.
		if (program_tag == null) {
			@as = false;
		}
		bool be = false;
		bool bf = false;
		bool bg = false;
		bool bh = false;
		bool bi = false;
		bool bj = false;
		bool bk = false;
		bool bl = false;
		bool bm = false;
		bool bn = false;
		for(decimal bc = 0; @as && bc<(decimal)program_tag.ChildNodes.Count; bc = bc+1) {
			var bd = program_tag.ChildNodes[System.Convert.ToInt32(bc)];
			switch(bd.Name) {
				case "xsl:value-of":
				if (bd.Attributes[0].Name == "select") {
					if (bd.Attributes[0].Value.IndexOf("pmpCore:InitProgram", StringComparison.Ordinal) == 0) {
						bf = true;
						// A false result here also ends the loop, so later children are not
						// checked.
						@as = pmpCore_InitProgram_1_7_0(bd.Attributes[0].Value);
						break;
					}
				}
				// Any child whose first attribute does not match a known step fails the check at
				// once.
				return false;
				case "xsl:call-template":
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "DefineFormats") {
						bg = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "DefineGroups") {
						bh = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "DefineConfiguration") {
						bi = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "DefineStructures") {
						bj = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "DefineBlocks") {
						bk = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "name") {
					if (bd.Attributes[0].Value == "InitVariables") {
						bl = true;
						break;
					}
				}
				return false;
				case "xsl:if":
				if (bd.Attributes[0].Name == "test") {
					if (bd.Attributes[0].Value == "aux:init(pmpCore:GetCoreProgID())") {
						be = true;
						break;
					}
				}
				if (bd.Attributes[0].Name == "test") {
					if (bd.Attributes[0].Value == "pmpCore:LockCoreForModify()") {
						bm = true;
						break;
					}
				}
				return false;
				case "xsl:apply-templates":
				if (bd.Attributes[0].Name == "select") {
					if (bd.Attributes[0].Value == "/PROGRAM/*") {
						bn = true;
						break;
					}
				}
				return false;
				// Whitespace between elements is read as text nodes and skipped.
				case "#text":		break;
				default:
				return false;
			}
		}
		// The core initialisation is required only below version 1800, and the block definitions
		// only from 1800 upward.
		if(@as && (Convert.ToDouble(file_version)<1800) && !be) {
			return false;
		} else if(@as && !bf) {
			return false;
		} else if(@as && !bg) {
			return false;
		} else if(@as && !bh) {
			return false;
		} else if(@as && !bi) {
			return false;
		} else if(@as && (Convert.ToDouble(file_version)>=1800) && !bk) {
			return false;
		} else if(@as && !bl) {
			return false;
		} else if(@as && !bm) {
			return false;
		} else if(@as && !bn) {
			return false;
		} else {
			return @as;
		}
	}
}
}
