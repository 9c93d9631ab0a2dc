/*
 * Loads machine kinematics for an OPTFILE model from the pmp:configuration element, either as a
 * ready-made MTD reference or as individual settings that are turned into MTD data. The method
 * reads the axis count, MTD path and listing, XYZ limits, primary and secondary rotary axes, model
 * origin and initial tool vector, falling back to local defaults for any element that is absent.
 * It settles the axis names, then writes mtd_type, mtd_path and mtd_data on the object. Files
 * older than 3007 take axis names from the AZ and EL entries of param_list, and 5-axis files of
 * that age get their axis roles exchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace OptfileConverter3018
{
	/// OPTFILE Object
	public partial class OptfileObject
	{
		/// <summary>
		/// Returns false only when the configuration element is missing; in that case mtd_type,
		/// mtd_path and mtd_data are left unchanged.
		/// </summary>
		public virtual bool load_config_kinematics_3000(object a_model_root)
		{
			bool result = true;
			dynamic config;
			dynamic node;

			// The axis count defaults to 3 and also stays at 3 when the value is "MTD", since
			// isMtd then decides the path taken.
			double axn = 3;
			bool isMtd = false;

			// get config root--for this and ALL subsequently mined for data nodes
			config = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
			// Every later step is guarded by result, so a missing configuration skips all reading
			// and all writes to the mtd fields. The naming step still runs on the defaults.
			if (config == null || config is System.DBNull)
			{
				result = false;
			}

			// minimums and maximums
			// constrain and bracket the axes volume by default
			//
			object xMin = -999999;
			object xMax =  999999;
			object yMin = -999999;
			object yMax =  999999;
			object zMin = -999999;
			object zMax =  999999;

			// MTD (default values)
			//
			object mtdPath = "";
			object mtdData = "";

			// primary axis values
			//
			object pADefaultName = "";
			// These defaults are used only when the matching axis element is absent; once it
			// exists, every attribute is read from it.
			object pAGroup       = 1;
			object pASubGroup    = 0;
			object pAK           = 0;
			object pAType        = "TABLE";
			object pAPosX        = 0;
			object pAPosY        = 0;
			object pAPosZ        = 0;
			object pAMinSpeed    = -180;
			object pAMaxSpeed    = 180;

			// secondary axis values
			//
			object sADefaultName = "";
			object sAGroup       = 0;
			object sASubGroup    = 1;
			object sAK           = 0;
			object sAType        = "TABLE";
			object sAPosX        = 0;
			object sAPosY        = 0;
			object sAPosZ        = 0;
			object sAMinSpeed    = -180;
			object sAMaxSpeed    = 180;

			// ModelOrigin (default values)
			//
			object moPosX = 0;
			object moPosY = 0;
			object moPosZ = 0;

			// InitialTv (default values)
			//
			object itvPosX = 0;
			object itvPosY = 0;
			object itvPosZ = 1;


			//---------------------------------------------------------------------
			// Get the MTD data/path
			// Get the xyz axes constraints from the config data
			//
			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-axes-number", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					// Any value other than "MTD" is converted with Convert.ToInt32, so a
					// non-numeric value makes the call throw.
					if (((node.GetAttribute("value") as String)) != ("MTD"))
					{
						axn = System.Convert.ToInt32(node.GetAttribute("value"));
					}
					else
					{
						isMtd = true;
					}
					// The path is read for every axis count but is stored only in the MTD branch.
					mtdPath = node.GetAttribute("mtd-path");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-mtd-listing", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					mtdData = node.GetAttribute("value");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-xyz-limits", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					// If the limits element exists, all six limits come from it, so the ±999999
					// bracket applies only when the element is absent.
					xMin = node.GetAttribute("xMin");
					yMin = node.GetAttribute("yMin");
					zMin = node.GetAttribute("zMin");
					xMax = node.GetAttribute("xMax");
					yMax = node.GetAttribute("yMax");
					zMax = node.GetAttribute("zMax");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-primary-axis", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					// Files older than 3007 store no axis name attribute, so the name is taken
					// from the AZ parameter prefix after removing its first space and keeping
					// capture group 1 of LetterAToWPattern; no match yields an empty name, which the naming
					// step below replaces.
					if (System.Convert.ToDouble(file_version) < 3007)
					{
						dynamic parameters = param_list;
						if (parameters.Contains("AZ"))
						{
							pADefaultName = new System.Text.RegularExpressions.Regex(" ").Replace(parameters["AZ"].prefix, "", 1);

							dynamic name_match = StaticObject.LetterAToWPattern.Match((string)pADefaultName);
							if (name_match.Success)
							{
								pADefaultName = name_match.Groups[1].Value;
							}
							else
							{
								pADefaultName = "";
							}
						}
					}
					else
					{
						pADefaultName = node.GetAttribute("name");
					}

					pAGroup       = node.GetAttribute("i");
					pASubGroup    = node.GetAttribute("j");
					pAK           = node.GetAttribute("k");
					// The place is upper-cased so the later "SPINDLE" comparisons accept any
					// letter case.
					pAType = node.GetAttribute("place").ToUpperInvariant();
					pAPosX        = node.GetAttribute("x");
					pAPosY        = node.GetAttribute("y");
					pAPosZ        = node.GetAttribute("z");
					pAMinSpeed    = node.GetAttribute("min");
					pAMaxSpeed    = node.GetAttribute("max");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-secondary-axis", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					// Uses the same pre-3007 name derivation as the primary axis, but from the EL
					// entry.
					if (System.Convert.ToDouble(file_version) < 3007)
					{
						dynamic parameters = param_list;
						if (parameters.Contains("EL"))
						{
							sADefaultName = new System.Text.RegularExpressions.Regex(" ").Replace(parameters["EL"].prefix, "", 1);

							dynamic secondary_name_match = StaticObject.LetterAToWPattern.Match((string)sADefaultName);
							if (secondary_name_match.Success)
							{
								sADefaultName = secondary_name_match.Groups[1].Value;
							}
							else
							{
								sADefaultName = "";
							}
						}
					}
					else
					{
						sADefaultName = node.GetAttribute("name");
					}

					sAGroup       = node.GetAttribute("i");
					sASubGroup    = node.GetAttribute("j");
					sAK           = node.GetAttribute("k");
					sAType = node.GetAttribute("place").ToUpperInvariant();
					sAPosX        = node.GetAttribute("x");
					sAPosY        = node.GetAttribute("y");
					sAPosZ        = node.GetAttribute("z");
					sAMinSpeed    = node.GetAttribute("min");
					sAMaxSpeed    = node.GetAttribute("max");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-model-origin", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					moPosX        = node.GetAttribute("x");
					moPosY        = node.GetAttribute("y");
					moPosZ        = node.GetAttribute("z");
				}
			}

			if (result)
			{
				node = config.SelectSingleNode("./pmp:config-init-tv", NamespaceManager);
				if (!(node == null || node is System.DBNull))
				{
					// The initial tool vector is stored in i, j and k, and its default points
					// along +Z as (0, 0, 1).
					itvPosX        = node.GetAttribute("i");
					itvPosY        = node.GetAttribute("j");
					itvPosZ        = node.GetAttribute("k");
				}
			}

			// names
			if ( !String.Equals(pADefaultName as string, "") )
			{
				// The two names must be non-empty and distinct. For example, primary "A" with
				// secondary "" or "A" makes the secondary "B", and primary "C" with secondary "C"
				// makes it "A".
				if ( String.Equals(sADefaultName as string, "") || String.Equals(sADefaultName as string, pADefaultName as string) )
				{
					sADefaultName = (String.Equals( pADefaultName as string, "A") ? "B" : "A");
				}
			}
			else if ( !(String.Equals(sADefaultName as string, "")) )
			{
				// With an empty primary name, the primary takes whichever of "A" or "B" the
				// secondary name is not.
				pADefaultName = (String.Equals( sADefaultName as string, "A") ? "B" : "A");
			}
			else
			{
				// When both names are empty, they become "A" and "B".
				pADefaultName = "A";
				sADefaultName = "B";
			}

			if (result)
			{
				// mtd
				if (isMtd)
				{
					 // The MTD path and listing are stored exactly as read, and no data is
					 // generated from the axis settings.
					 mtd_type = "mtd";
					 mtd_path = mtdPath;
					 mtd_data = mtdData;
				}
				else
				{
					// This is true for a 5-axis file older than 3007 unless both axes are SPINDLE,
					// which is the same condition as the place swap below.
					bool b_exchange = ( axn == 5 && System.Convert.ToDouble(file_version) < 3007 && !(String.Equals(pAType as string, "SPINDLE") && String.Equals(sAType as string, "SPINDLE")) );

					// convert mtd data to an opfile version 3007 format from an older file format
					mtdData = create_mtd_data(axn,
									  xMin,
									  yMin,
									  zMin,
									  xMax,
									  yMax,
									  zMax,
									  pADefaultName,
									  pAType,
									  pAPosX,
									  pAPosY,
									  pAPosZ,
									  pAGroup,
									  pASubGroup,
									  pAK,
									  pAMinSpeed,
									  pAMaxSpeed,
									  sADefaultName,
									  sAType,
									  sAPosX,
									  sAPosY,
									  sAPosZ,
									  sAGroup,
									  sASubGroup,
									  sAK,
									  sAMinSpeed,
									  sAMaxSpeed,
									  moPosX,
									  moPosY,
									  moPosZ,
									  itvPosX,
									  itvPosY,
									  itvPosZ,
									  b_exchange);

					// An axis count other than 3, 4 or 5 leaves mtd_type unchanged, but the path
					// and data below are still written.
					if (axn == 3)
					{
						mtd_type = "3axis";
					}
					else if (axn == 4)
					{
						// For example, a primary place of "TABLE" gives "4axis_table", and
						// "SPINDLE" gives "4axis_head".
						mtd_type = "4axis" + (!String.Equals(pAType as string, "SPINDLE") ? "_table" : "_head");
					}
					else if (axn == 5)
					{
						if (System.Convert.ToDouble(file_version) < 3007)
						{
							// NOTE: 3000 and 3001 both have A and B axes swapped
							//       swap them now so that its written out correctly
							if (!String.Equals(pAType as string, "SPINDLE") || !String.Equals(sAType as string, "SPINDLE"))
							{
								// The swap happens after create_mtd_data has already run, so it
								// only changes the type string. For example, primary TABLE with
								// secondary SPINDLE in a 3000 file becomes "5axis_head_table".
								object swapped_place = pAType;
								pAType = sAType;
								sAType = swapped_place;
							}
						}
						mtd_type = "5axis" + (!String.Equals(pAType as string, "SPINDLE") ? "_table" : "_head") + (!String.Equals(sAType as string, "SPINDLE") ? "_table" : "_head");
					}

					 // The path is cleared because the data is now generated from the settings
					 // rather than taken from a file reference.
					 mtd_path = "";
					 mtd_data = mtdData;
				}
			}


			return result;
		}
	}
}
