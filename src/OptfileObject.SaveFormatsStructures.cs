/*
 * Writes format and structure records into the XML document held in model, using the pmp prefix
 * and the urn:dorvitro namespace. save_formats turns one format object into a pmp:format element
 * with one attribute per field and attaches it to a given root node. save_structure appends a
 * pmp:structure element with an id, a name, a description and a definition, which
 * save_cmd_definition fills from the structure's frames list. format_mtd_xml_string returns a
 * document's InnerXml with tags split onto separate lines by a regular-expression replace.
 */
namespace OptfileConverter3018
{

public partial class OptfileObject
{
#region methods
#region format
  public virtual object format_mtd_xml_string(object a_xmlDocument)
  {
    // Each match of TagEndPattern becomes its first captured group, then '>', a CRLF and '<'. A
    // new string is returned and the document is left unchanged.
    return ((dynamic)StaticObject.TagEndPattern).Replace(
      ((dynamic)a_xmlDocument).InnerXml , "$1>\r\n<");
  }

  public virtual void save_formats(object a_format , object a_root_node)
  {
    dynamic document = model;
    dynamic format = a_format;
    dynamic root_node = a_root_node;
    var  new_format = 
      document.CreateElement("pmp:format" , "urn:dorvitro");
    new_format.SetAttribute("name" , format.name);
    new_format.SetAttribute("outputToTape" , ToXmlText(format.output_to_tape));
    new_format.SetAttribute("dependency" , ToXmlText(format.dependency));
    new_format.SetAttribute("incremental" , ToXmlText(format.incremental));
    new_format.SetAttribute("sign" , ToXmlText(format.sign));
    new_format.SetAttribute("leadZeros" , ToXmlText(format.lead_zeros));
    new_format.SetAttribute("trailZeros" , ToXmlText(format.trail_zeros));
    new_format.SetAttribute("intZero" , ToXmlText(format.int_zero));
    new_format.SetAttribute("decZero" , ToXmlText(format.dec_zero));
    new_format.SetAttribute("exponent" , ToXmlText(format.exponent));
    new_format.SetAttribute("widthMode" , ToXmlText(format.width_mode));
    new_format.SetAttribute("width" , ToXmlText(format.width));
    new_format.SetAttribute("decSep" , ToXmlText(format.dec_sep));
    // Both zero strings are stored as given, while every other field goes through ToXmlText.
    new_format.SetAttribute("mZeroString" , format.metr_zero_string);
    new_format.SetAttribute("mDecPlaces" , ToXmlText(format.metr_dec_places));
    new_format.SetAttribute("mScale" , ToXmlText(format.metr_scale));
    new_format.SetAttribute("iZeroString" , format.imper_zero_string);
    new_format.SetAttribute("iDecPlaces" , ToXmlText(format.imper_dec_places));
    new_format.SetAttribute("iScale" , ToXmlText(format.imper_scale));
    
    // An empty description adds no child element, whereas save_structure always writes one.
    if (format.description != "")
    {
      new_format.AppendChild(document.CreateElement("pmp:description" ,
                                                    "urn:dorvitro")).
      AppendChild(
        document.CreateCDataSection(format.description));
    }

    // Putting the default format in front keeps it ahead of any formats appended before it.
    if (format.name == "Default format")
    {
      if (root_node.ChildNodes.Count > 0)
      {
        root_node.PrependChild(new_format);
      }
      else
      {
        root_node.AppendChild(new_format);
      }
    }
    else
    {
      root_node.AppendChild(new_format);
    }
  }
#endregion
#region save data structure
  public virtual void save_structure(
    object a_struct_id , 
    object a_structure , 
    object a_structures_root)
  {
    dynamic document = model;
    dynamic structure = a_structure;
    dynamic new_structure = 
      ((dynamic)a_structures_root).AppendChild( 
        document.CreateElement("pmp:structure" , "urn:dorvitro"));
    // The id comes from the caller, not from the structure object.
    new_structure.SetAttribute( "id", ToXmlText(a_struct_id) );
    new_structure.SetAttribute( "name", structure.name );

    new_structure.AppendChild( 
      document.CreateElement("pmp:description" , "urn:dorvitro")
    ).AppendChild(
      document.CreateCDataSection( structure.description ));

    object new_definition = 
      new_structure.AppendChild( 
        document.CreateElement("pmp:definition" , "urn:dorvitro"));
       
    // save_cmd_definition fills the definition element from frames_list.
    save_cmd_definition( structure.frames_list , new_definition );
  }
#endregion


#endregion
}
}
