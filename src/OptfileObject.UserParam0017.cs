/*
 * Registers each user variable from the stylesheet's config section in param_list as a USER
 * parameter, keyed by its reg attribute.
 */
using System.Xml;

namespace OptfileConverter3018
{
	public partial class OptfileObject
	{
		public virtual bool load_user_param_0017(object a_model_root)
		{
			bool result = true;
			XmlNodeList vars = ((XmlNode)a_model_root).SelectNodes("/xsl:stylesheet/oe:config/oe:variables/oe:var", NamespaceManager);
			if (vars == null)
			{
				return false;
			}

			for (int i = 0; i < vars.Count && result; i++)
			{
				XmlElement var_node = (XmlElement)vars[i];
				// GetAttribute returns an empty string, not null, when an attribute is missing.
				string reg = var_node.GetAttribute("reg");
				string val_type = var_node.GetAttribute("val_type");
				var name = correct_user_param_name(var_node.GetAttribute("name"));
				object desc = "";
				// Scans the children in document order and takes the first oe:desc element or
				// CDATA section it finds. If neither is present, desc stays empty.
				for (int j = 0; j < var_node.ChildNodes.Count; j++)
				{
					XmlNode child = var_node.ChildNodes[j];
					if (child.Name == "oe:desc")
					{
						desc = child.InnerText;
						break;
					}
					if (child.Name == "#cdata-section")
					{
						desc = child.Value;
						break;
					}
				}
				((dynamic)param_list).Add(reg, new ParamObject(name, "USER", val_type, false, 11, desc));
			}
			return result;
		}
	}
}
