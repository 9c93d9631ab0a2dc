/*
 * Reads version-3014 command definitions from XML into command frames and items, builds a
 * machine-kinematics XML document from axis settings, and parses kinematics XML text.
 * load_cmd_definition_3014 walks the pmp:block elements, builds one CommandFrameObject per block,
 * fills its items_list by element kind, and appends frames to a caller list that it empties first.
 * create_mtd_data picks a kinematics template from the axis count and axis placement, then fixes
 * directions and origins. It adds the two rotary axes in an order set by b_exchange and serialises
 * the result with domKinematicsWriter. These methods share NamespaceManager, param_replacements,
 * file_version and this object's engine, which every new frame and item receives.
 */
namespace OptfileConverter3018
{
	using Microsoft.JScript;
	using Microsoft.Win32;
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.XPath;
	using Delcam.Postprocessor.Dom.Kinematics;
	using Delcam.Postprocessor.Dom.Fundamental;

	public partial class OptfileObject : INeedEngine
	{
		/// <summary>
		/// Replaces the contents of a_frame_list with one frame per block under a_definition_root,
		/// keeping document order for both blocks and their items.
		/// </summary>
		public virtual void load_cmd_definition_3014(object a_frame_list, object a_definition_root)
		{
			// Only direct pmp:block children are taken, with the prefix resolved through
			// NamespaceManager; with no blocks the list ends up empty.
			XmlNodeList block_nodes = ((XmlNode)(a_definition_root)).SelectNodes("pmp:block", NamespaceManager);
			// Setting length to 0 clears earlier frames, so calling this again replaces the list
			// rather than adding to it.
			set_late_member(a_frame_list, "length", 0);

			for (var frame_index = 0; frame_index < block_nodes.Count; frame_index++)
			{
				var frame = new CommandFrameObject();
				((INeedEngine)frame).SetEngine(((INeedEngine)this).GetEngine());
				var child_nodes = block_nodes[frame_index].ChildNodes;
				for (var child_index = 0; child_index < child_nodes.Count; child_index++)
				{
					var currentNode = child_nodes[child_index];
					// element is null for non-element children such as text or comments, but those
					// never match a pmp: name, so element is only read inside the matching
					// branches.
					XmlElement element = currentNode as XmlElement;
					// An item is created for every child node, but only the four item branches
					// push it; links on a description or unknown node go onto an item that is then
					// dropped.
					CommandItemObject item = new CommandItemObject();
					((INeedEngine)item).SetEngine(((INeedEngine)this).GetEngine());
					if (currentNode.Name == "pmp:description")
					{
						frame.description = currentNode.InnerText;
					}
					else if (currentNode.Name == "pmp:cmd-item-param")
					{
						item.type = CommandItemObject.CIT_PARAM;
						item.code = element.GetAttribute("id").ToString();
						var attribute = element.GetAttribute("outputToTape");
						// GetAttribute returns an empty string for a missing attribute, so -1
						// marks an absent outputToTape; "1" becomes 1, and non-numeric text makes
						// Convert.ToInt32 throw.
						if (attribute == "")
						{
							item.output_to_tape = -1;
						}
						else
						{
							item.output_to_tape = System.Convert.ToInt32(attribute);
						}
						attribute = element.GetAttribute("dependency");
						if (attribute == "")
						{
							item.dependency = -1;
						}
						else
						{
							item.dependency = System.Convert.ToInt32(attribute);
						}
						attribute = element.GetAttribute("outputNext");
						// outputNext, global and longBlock keep the CommandItemObject defaults
						// when absent, unlike outputToTape and dependency, which get -1.
						if (attribute != "")
						{
							item.output_next = System.Convert.ToInt32(attribute);
						}
						attribute = element.GetAttribute("global");
						if (attribute != "")
						{
							item.global = System.Convert.ToInt32(attribute);
						}
						attribute = element.GetAttribute("longBlock");
						if (attribute != "")
						{
							item.long_block = System.Convert.ToInt32(attribute);
						}
						// The item-value child is optional, and without it value and value_type
						// stay unset.
						XmlElement value_node = element.SelectSingleNode("./pmp:item-value", NamespaceManager) as XmlElement;
						if (value_node != null)
						{
							// When a value node exists, its type attribute must be numeric, or the
							// conversion throws.
							item.value_type = System.Convert.ToInt32(value_node.GetAttribute("type"));
							item.value = StaticObject.subst2symbols(value_node.InnerText);
							// Only value types 2 and 4 go through param_replacements; a value it
							// contains is replaced by the result of calling param_replacements
							// with that value as the argument, and other values stay as read.
							if (System.Convert.ToInt32(item.value_type) == 2 || System.Convert.ToInt32(item.value_type) == 4)
							{
								if (Microsoft.JScript.Convert.ToBoolean(call_late_member(param_replacements, "Contains", item.value), true))
								{
									item.value = call_late_value(param_replacements, item.value);
								}
							}
						}
						call_late_member(frame.items_list, "push", item);
					}
					else if (currentNode.Name == "pmp:cmd-item-struct")
					{
						item.type = CommandItemObject.CIT_STRUCT;
						item.code = element.GetAttribute("id");
						call_late_member(frame.items_list, "push", item);
					}
					else if (currentNode.Name == "pmp:cmd-item-text")
					{
						item.type = CommandItemObject.CIT_TEXT;
						var dependency = element.GetAttribute("dependency");
						if (dependency != "")
						{
							item.dependency = System.Convert.ToInt32(dependency);
						}
						// A text item expects a pmp:text child, whose inner text becomes the value
						// after subst2symbols.
						item.value = StaticObject.subst2symbols(element.SelectSingleNode("./pmp:text", NamespaceManager).InnerText);
						call_late_member(frame.items_list, "push", item);
					}
					else if (currentNode.Name == "pmp:cmd-item-cmd")
					{
						item.type = CommandItemObject.CIT_CMD;
						item.code = element.GetAttribute("id").ToString();
						// Only the exact string "true" sets value_type to 1; "True", "false" or a
						// missing attribute all give 0.
						var advanced = element.GetAttribute("advanced");
						if (advanced != "")
						{
							if (advanced.ToString() == "true")
							{
								item.value_type = 1;
							}
							else
							{
								item.value_type = 0;
							}
						}
						else
						{
							item.value_type = 0;
						}
						call_late_member(frame.items_list, "push", item);
					}
					// Links are read for every child node whatever its kind; each id is added to
					// item.links with its sign converted to an integer.
					var link_nodes = currentNode.SelectNodes("pmp:item-links/pmp:item-link", NamespaceManager);
					for (var link_index = 0; link_index < link_nodes.Count; link_index++)
					{
						var linkNode = (XmlElement)link_nodes[link_index];
						call_late_member(item.links, "Add", linkNode.GetAttribute("id"), System.Convert.ToInt32(linkNode.GetAttribute("sign")));
					}
				}
				// The frame is appended after all its children are processed, even when it holds
				// no items.
				call_late_member(a_frame_list, "push", frame);
			}
		}
		/// <summary>
		/// Returns the kinematics XML for a 3-, 4- or 5-axis machine; the origin, vector and angle
		/// arguments may be strings and are converted where they are used.
		/// </summary>
		public virtual XmlDocument create_mtd_data(object n_axis, object x_min, object y_min, object z_min, object x_max, object y_max, object z_max, object primary_name, object primary_place, object primary_origin_x, object primary_origin_y, object primary_origin_z, object primary_vector_x, object primary_vector_y, object primary_vector_z, object primary_min_angle, object primary_max_angle, object secondary_name, object secondary_place, object secondary_origin_x, object secondary_origin_y, object secondary_origin_z, object secondary_vector_x, object secondary_vector_y, object secondary_vector_z, object secondary_min_angle, object secondary_max_angle, object model_origin_x, object model_origin_y, object model_origin_z, object tool_vector_x, object tool_vector_y, object tool_vector_z, object b_exchange)
		{
			domKinematics c_kinematics = null;
			// Strict equality needs a numeric 4, so a string "4" does not match here or at 5 and
			// falls through to the 3-axis template.
			if (StrictEquality.JScriptStrictEquals(n_axis, 4))
			{
				// Loose equality: a 4-axis machine uses the table template only when primary_place
				// equals "TABLE", and every other value gives a head template.
				if (Equality.JScriptEquals(primary_place, "TABLE"))
				{
					c_kinematics = domKinematics.Create4AxisTable();
					c_kinematics.Table.Axes["A"].Direction.Y = -1;
				}
				else
				{
					c_kinematics = domKinematics.Create4AxisHead();
					((domAxisRotary)c_kinematics.Head.Axes[1]).Origin.Z = 0;
				}
			}
			else if (StrictEquality.JScriptStrictEquals(n_axis, 5))
			{
				// Both axes on TABLE gives table-table, both on SPINDLE gives head-head, and any
				// mixed or other placement gives table-head.
				if (Equality.JScriptEquals(primary_place, secondary_place) && Equality.JScriptEquals(primary_place, "TABLE"))
				{
					c_kinematics = domKinematics.Create5AxisTableTable();
					c_kinematics.Table.Axes["B"].Direction.X = -1;
					c_kinematics.Table.Axes["A"].Direction.Z = -1;
				}
				else if (Equality.JScriptEquals(primary_place, secondary_place) && Equality.JScriptEquals(primary_place, "SPINDLE"))
				{
					c_kinematics = domKinematics.Create5AxisHeadHead();
					((domAxisRotary)c_kinematics.Head.Axes[1]).Origin.Z = 0;
					((domAxisRotary)c_kinematics.Head.Axes[2]).Origin.Z = 0;
				}
				else
				{
					c_kinematics = domKinematics.Create5AxisTableHead();
					((domAxisRotary)c_kinematics.Head.Axes[1]).Origin.Z = 0;
					c_kinematics.Table.Axes["A"].Direction.Y = -1;
				}
			}
			else
			{
				// Any axis count other than 4 or 5 builds a 3-axis machine.
				c_kinematics = domKinematics.Create3Axis();
				c_kinematics.Head.AttachPoint.Origin.Z = 0;
			}
			// These three settings apply to every template: the head attach Z is zeroed, and the
			// table X and Y directions are negated.
			c_kinematics.Head.AttachPoint.Origin.Z = 0;
			c_kinematics.Table.Axes["X"].Direction.X = -1;
			c_kinematics.Table.Axes["Y"].Direction.Y = -1;
			// Without exchange and with file_version below 3007, the secondary origin is added
			// into the primary one; for example, primary x "10" and secondary x "5" give 15.
			if (Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == false && Microsoft.JScript.Convert.ToNumber(file_version) < 3007)
			{
				primary_origin_x = StaticObject.string_to_double(primary_origin_x) + StaticObject.string_to_double(secondary_origin_x);
				primary_origin_y = StaticObject.string_to_double(primary_origin_y) + StaticObject.string_to_double(secondary_origin_y);
				primary_origin_z = StaticObject.string_to_double(primary_origin_z) + StaticObject.string_to_double(secondary_origin_z);
			}

			// With b_exchange true, the secondary axis is added first with the final flag true;
			// otherwise the primary axis is added first with it.
			add_axis_to_kinematics(c_kinematics, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_name : primary_name, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_place : primary_place, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_origin_x : primary_origin_x, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_origin_y : primary_origin_y, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_origin_z : primary_origin_z, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_vector_x : primary_vector_x, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_vector_y : primary_vector_y, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_vector_z : primary_vector_z, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_min_angle : primary_min_angle, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? secondary_max_angle : primary_max_angle, true);
			// The other axis follows with the flag false, so the two calls always cover both axes
			// once.
			add_axis_to_kinematics(c_kinematics, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_name : secondary_name, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_place : secondary_place, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_origin_x : secondary_origin_x, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_origin_y : secondary_origin_y, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_origin_z : secondary_origin_z, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_vector_x : secondary_vector_x, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_vector_y : secondary_vector_y, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_vector_z : secondary_vector_z, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_min_angle : secondary_min_angle, ((Microsoft.JScript.Convert.ToBoolean(b_exchange, true) == true)) ? primary_max_angle : secondary_max_angle, false);

			// The model origin becomes the table attach point and the tool vector becomes the head
			// attach direction, both parsed with string_to_double.
			c_kinematics.Table.AttachPoint.Origin = new Point3D(StaticObject.string_to_double(model_origin_x), StaticObject.string_to_double(model_origin_y), StaticObject.string_to_double(model_origin_z));
			c_kinematics.Head.AttachPoint.Direction = new Point3D(StaticObject.string_to_double(tool_vector_x), StaticObject.string_to_double(tool_vector_y), StaticObject.string_to_double(tool_vector_z));
			return new domKinematicsWriter().Write(c_kinematics);
		}
		public virtual XmlDocument load_mtd_xml(object a_mtd_string)
		{
			var xmlDoc = new XmlDocument();

			// The argument is converted to a string first, and LoadXml throws an XmlException on
			// malformed XML.
			xmlDoc.LoadXml(Microsoft.JScript.Convert.ToString(a_mtd_string, true));

			return xmlDoc;
		}
		/// <summary>
		/// Calls function as a late-bound value with this object as the receiver and this object's
		/// engine, and returns its result.
		/// </summary>
		private object call_late_value(object function, params object[] arguments)
		{
			return LateBinding.CallValue(this, function, arguments, false, false, ((INeedEngine)this).GetEngine());
		}
	}
}
