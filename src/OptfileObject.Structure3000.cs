/*
 * Loads structure definitions from the structures section of an option-file XML document into
 * param_list, resolving the pmp prefix through NamespaceManager. Each pmp:structure supplies an
 * id, a corrected name, and CDATA definition and description text, and the definition is parsed
 * into frames.
 */
using System;
using System.Xml;

namespace OptfileConverter3018 {
	public partial class OptfileObject : Microsoft.JScript.INeedEngine {

		public virtual bool load_structure_3000(Object a_model_root) {
			bool return_value = true;
			int i;
			int j;
			XmlNode structures = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:structures", NamespaceManager);
			if (structures == null) {
				return_value = false;
			}
			// The definition and description are reset for each entry, so one without them gets
			// empty text.
			string l_id = "";
			string l_name = "";
			string l_data = "";
			string l_description = "";
			// Testing return_value first keeps a missing structures node from being dereferenced.
			for (i = 0; (return_value == true) && (i < structures.ChildNodes.Count); i++) {
				if ((structures.ChildNodes[i].Name == "#text") == false) {
					if ((structures.ChildNodes[i].Name == "pmp:structure") == false) {
						// Any other child, comments included, stops the load, and structures
						// already added stay in param_list.
						return_value = false;
						break;
					} else {
						l_data = "";
						l_description = "";
						l_id = ((XmlElement)structures.ChildNodes[i]).GetAttribute("id");
						l_name = ((XmlElement)structures.ChildNodes[i]).GetAttribute("name");
						l_name = (string)correct_user_param_name(l_name);
						XmlNode l_structure_def = structures.ChildNodes[i].SelectSingleNode("./pmp:definition", NamespaceManager);
						if (l_structure_def != null) {
							for (j = 0; j < l_structure_def.ChildNodes.Count; j++) {
								if ((l_structure_def.ChildNodes[j].Name == "#cdata-section") == true) {
									// A later CDATA section overwrites an earlier one, and plain
									// text children are ignored.
									l_data = l_structure_def.ChildNodes[j].Value;
								}
							}
						}
						XmlNode l_structure_desc = structures.ChildNodes[i].SelectSingleNode("./pmp:description", NamespaceManager);
						if (l_structure_desc != null) {
							for (j = 0; j < l_structure_desc.ChildNodes.Count; j++) {
								if ((l_structure_desc.ChildNodes[j].Name == "#cdata-section") == true) {
									l_description = l_structure_desc.ChildNodes[j].Value;
								}
							}
						}
						if (return_value == true) {
							var l_structure = new StructObject(l_name, l_description);
							// The definition text becomes the frame list, and the structure is
							// keyed by its id attribute.
							l_structure.frames_list = create_frame_list_from_string_1700(l_data);
							((dynamic)param_list).Add(l_id, l_structure);
						}
					}
				}
			}
			return return_value;
		}
	}
}
