/*
 * Reads a machine's kinematic setup from an XSLT stylesheet model. It finds the
 * DefineConfiguration template and runs a chain of regular expressions over its inner XML to get
 * the axis count, the Cartesian limits, both rotary axes, the spindle origin and the tool vector,
 * then passes them all to create_mtd_data. The result goes into the shared mtd_data field,
 * together with an mtd_type label and an empty mtd_path. Fixture names come from the param_list
 * entries AZ and EL, and file_version decides which axis patterns apply. If the template or a
 * required pattern is missing, the method returns false and those fields are not set.
 */
namespace OptfileConverter3018 {
	using System;
	using System.Windows.Forms;

	using System.Xml;
	using System.Xml.XPath;
	using Microsoft.JScript;


public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
	/// <summary>
	/// Returns true only when the template exists, the multiaxis digits pattern matches and every
	/// required pattern after it matches; on false, mtd_data, mtd_type and mtd_path keep their
	/// earlier values.
	/// </summary>
	public virtual bool load_config_kinematics_1700(System.Object a_model_root)
	{
			bool result = true;

			object mtd_document = "";

			// These stay typed as object because the values that replace them are the raw captured
			// group strings, passed on without numeric parsing.
			object AP_max_cart = -999999, AP_min_cart = 999999, AA_max_cart = -999999, AA_min_cart = 999999, AB_max_cart = -999999, AB_min_cart = 999999;

			string B_table_fixture_name = "";

			object B_axis = 1, B_straight_axis_offset = 0, B_rotary_table = 0;

			string B_type = "TABLE";

			object B_table_offset_x = 0, B_table_offset_y = 0, B_table_offset_z = 0;

			object B_table_min = -180, B_table_max = 180;
			string A_table_fixture_name = "";

			object A_axis = 0, A_straight_axis_offset = 1, A_rotary_table = 0;

			string A_type = "TABLE";

			object A_table_offset_x = 0, A_table_offset_y = 0, A_table_offset_z = 0;

			object A_table_min = -180, A_table_max = 180;

			object spindle_offset_x = 0, spindle_offset_y = 0, spindle_offset_z = 0;

			object spindle_axis_x = 0, spindle_axis_y = 0, spindle_axis_z = 1;

			int kin_type;

			bool b_exchange;

			System.Text.RegularExpressions.Regex axis_pattern;


			System.Xml.XmlNode config_node = (System.Xml.XmlNode)a_model_root;
			// The XPath is absolute and uses the xsl prefix, so NamespaceManager must map that
			// prefix for the template to be found.
			config_node = config_node.SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineConfiguration\"]", NamespaceManager);


			if (config_node != null)
			{
				{
					System.Text.RegularExpressions.Match m = null;

					//No 5-axis mill found yet:
					kin_type = 3;


					m = StaticObject.DefMultiaxisConfigDigitsPattern.Match(config_node.InnerXml);
					if (m.Success)
					{


						{
							// A nonzero first digit group gives 5, so "1" gives 5 and "0" gives 3;
							// a SetAxesNumberPattern match below then replaces this with the exact
							// count, such as 4.
							kin_type = System.Convert.ToInt32(m.Groups[1].Value) != 0 ? 5 : 3;

							m = StaticObject.SetAxesNumberPattern.Match(config_node.InnerXml);

							if (m.Success)
							{
								kin_type = System.Convert.ToInt32(m.Groups[1].Value);
							}


							// Groups 1 to 3 hold the three maxima and groups 4 to 6 the three
							// minima, in the same axis order.
							m = StaticObject.DefXYZAxesLimitsPattern.Match(config_node.InnerXml);

							if (m.Success)
							{
								{
									AP_max_cart = m.Groups[1].Value;
									AA_max_cart = m.Groups[2].Value;
									AB_max_cart = m.Groups[3].Value;
									AP_min_cart = m.Groups[4].Value;
									AA_min_cart = m.Groups[5].Value;
									AB_min_cart = m.Groups[6].Value;
								}
							}
							else
							{
								return false;
							}


							// param_list is used through dynamic, so Contains, the indexer and
							// prefix are all resolved at run time.
							if (((dynamic)param_list).Contains("AZ"))
							{
								// Spaces are stripped before LetterAToWPattern so the fixture name match is not
								// broken by padding; a failed match leaves the name empty.
								B_table_fixture_name = ((dynamic)param_list)["AZ"].prefix.Replace(" ", "");

								m = StaticObject.LetterAToWPattern.Match(B_table_fixture_name);
								if (m.Success)
								{
									B_table_fixture_name = m.Groups[1].Value;
								}
								else
								{
									B_table_fixture_name = "";
								}
							}



							// file_version is parsed as a number each time; values below 1900 use
							// the azimuth/elevation patterns, and others use the primary/secondary
							// tilted-axis patterns.
							if (System.Convert.ToDouble(file_version) < 1900)
							{
								axis_pattern = StaticObject.SetAzimuthAxisPattern;
							}
							else
							{
								axis_pattern = StaticObject.SetPrimaryTiltedAxisPattern;
							}

							m = axis_pattern.Match(config_node.InnerXml);
							{
								if (m.Success)
								{
									B_axis = m.Groups[1].Value;
									B_straight_axis_offset = m.Groups[2].Value;
									B_rotary_table = m.Groups[3].Value;
									// The type is upper-cased so the later "SPINDLE" comparisons
									// do not depend on the case used in the file.
									B_type = m.Groups[4].Value.ToUpperInvariant();
									B_table_offset_x = m.Groups[5].Value;
									B_table_offset_y = m.Groups[6].Value;
									B_table_offset_z = m.Groups[7].Value;
									B_table_min = m.Groups[8].Value;
									B_table_max = m.Groups[9].Value;
								}
								else
								{
									return false;
								}
							}

							if (((dynamic)param_list).Contains("EL"))
							{
								A_table_fixture_name = ((dynamic)param_list)["EL"].prefix.Replace(" ", "");

								m = StaticObject.LetterAToWPattern.Match(A_table_fixture_name);
								if (m.Success)
								{
									A_table_fixture_name = m.Groups[1].Value;
								}
								else
								{
									A_table_fixture_name = "";
								}
							}



							// The same version test chooses the pattern for the second rotary
							// axis.
							if (System.Convert.ToDouble(file_version) < 1900)
							{
								axis_pattern = StaticObject.SetElevationAxisPattern;
							}
							else
							{
								axis_pattern = StaticObject.SetSecondaryTiltedAxisColonPattern;
							}

							m = axis_pattern.Match(config_node.InnerXml);
							if (m.Success)
							{

								{
									A_axis = m.Groups[1].Value;
									A_straight_axis_offset = m.Groups[2].Value;
									A_rotary_table = m.Groups[3].Value;
									A_type = m.Groups[4].Value.ToUpperInvariant();
									A_table_offset_x = m.Groups[5].Value;
									A_table_offset_y = m.Groups[6].Value;
									A_table_offset_z = m.Groups[7].Value;
									A_table_min = m.Groups[8].Value;
									A_table_max = m.Groups[9].Value;
								}
							}
							else
							{
								return false;
							}


							// Groups 1 to 3 give the model origin, which is stored as the spindle
							// offset.
							m = StaticObject.SetModelOriginPattern.Match(config_node.InnerXml);
							if (m.Success)
							{

								{
									spindle_offset_x = m.Groups[1].Value;
									spindle_offset_y = m.Groups[2].Value;
									spindle_offset_z = m.Groups[3].Value;
								}
							}
							else
							{
								return false;
							}


							m = StaticObject.SetInitialToolvectorPattern.Match(config_node.InnerXml);
							if (m.Success)
							{
								spindle_axis_x = m.Groups[1].Value;
								spindle_axis_y = m.Groups[2].Value;
								spindle_axis_z = m.Groups[3].Value;
							}
							else
							{
								return false;
							}
						}


						// Makes the two fixture names non-empty and distinct: B "A" with A empty
						// gives A "B"; B and A both "C" gives A "A"; both empty gives B "A" and A
						// "B".
						if (B_table_fixture_name != "")
						{
							if (A_table_fixture_name == "" || A_table_fixture_name == B_table_fixture_name)
							{
								A_table_fixture_name = B_table_fixture_name != "A" ? "A" : "B";
							}
						}
						else if (A_table_fixture_name != "")
						{
							B_table_fixture_name = A_table_fixture_name != "A" ? "A" : "B";
						}
						else
						{
							B_table_fixture_name = "A";
							A_table_fixture_name = "B";
						}

						// The two rotary axes are exchanged only on a 5-axis machine with at least
						// one table; head-head machines keep their order.
						b_exchange = kin_type == 5 && !(B_type == "SPINDLE" && A_type == "SPINDLE");

						mtd_document = create_mtd_data(kin_type, AP_max_cart, AA_max_cart, AB_max_cart, AP_min_cart, AA_min_cart, AB_min_cart,
							B_table_fixture_name, B_type, B_table_offset_x, B_table_offset_y, B_table_offset_z, B_axis, B_straight_axis_offset, B_rotary_table, B_table_min, B_table_max,
							A_table_fixture_name, A_type, A_table_offset_x, A_table_offset_y, A_table_offset_z, A_axis, A_straight_axis_offset, A_rotary_table, A_table_min, A_table_max,
							spindle_offset_x, spindle_offset_y, spindle_offset_z, spindle_axis_x, spindle_axis_y, spindle_axis_z, b_exchange);


						// A kin_type other than 3, 4 or 5 leaves mtd_type unchanged, while
						// mtd_data is still stored below.
						if (kin_type == 3)
						{
							mtd_type = "3axis";


						}
						else if (kin_type == 4)
						{
							// A 4-axis label depends only on the B axis type, so B "TABLE" gives
							// "4axis_table".
							mtd_type = "4axis" + (B_type != "SPINDLE" ? "_table" : "_head");


						}
						else if (kin_type == 5)
						{

							if (B_type == "SPINDLE" && A_type == "SPINDLE")
							{
								mtd_type = "5axis_head_head";
							}
							else
							{
								// The A part comes before the B part, so A "TABLE" with B
								// "SPINDLE" gives "5axis_table_head".
								mtd_type = "5axis" + (A_type != "SPINDLE" ? "_table" : "_head") + (B_type != "SPINDLE" ? "_table" : "_head");
							}
						}

						mtd_path = "";

						mtd_data = mtd_document;

						result = true;

					}
					else
					{
						//Can't get kinematical degree of machine
						result = false;

					}



				}

			}
			else
			{
				// No DefineConfiguration template was found, so nothing is loaded.
				result = false;
			}
			return result;
		
	}
}
}
