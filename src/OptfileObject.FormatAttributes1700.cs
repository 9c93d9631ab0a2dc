using Microsoft.JScript;
using System;
using System.Xml.XPath;
namespace OptfileConverter3018{
public partial class OptfileObject: Microsoft.JScript.INeedEngine{
public virtual bool pmpCore_DefineDefaultFormat_1_7_1(Object a_text){{
{
var re = ((System.Text.RegularExpressions.Regex)StaticObject.DefineDefaultFormatPattern).Match(System.Convert.ToString(a_text)) as System.Text.RegularExpressions.Match;
if(re.Success){{
var line = re.Groups[1].Value as string;
var pre = re.Groups[2].Value as string;
var defs = pre.Split('|');
((dynamic)format_list).Add(0,create_format_from_string_1700((String)("Default format"),re.Groups[1].Value as string));
// An empty group 2 means no prefix list. Splitting it would still yield one empty entry, so the
// loop is skipped.
if(pre.Length>0){{
for(var i=0;i<defs.Length;i++){{
var text = ((System.Text.RegularExpressions.Regex)StaticObject.BacktickTokenPattern).Match(defs[i]);
if(text.Success){{
var t1 = text.Groups[2].Value;
var t2 = StaticObject.subst2symbols(text.Groups[1].Value);
 {
// A parameter that is already present keeps its other settings and only switches to format 0 with
// the new prefix.
if(((dynamic)param_list).Contains(t1)){{
((dynamic)param_list)[t1].format = 0;
((dynamic)param_list)[t1].prefix = t2;
}}
else{{
// A name found in neither list is skipped without error, so unknown parameters in the prefix list
// are ignored.
if(((dynamic)OptfileObject.s_global_data.param_list_std).Contains(t1)){{
((dynamic)param_list).Add(t1,((dynamic)OptfileObject.s_global_data.param_list_std)[t1].copy());
((dynamic)param_list)[t1].format = 0;
((dynamic)param_list)[t1].prefix = t2;
}}
}}
}
}}
}}
}}
}}
else{{
{
// The shorter form with no prefix list is tried only when the full form fails. It sets only the
// default format.
var re4 = ((System.Text.RegularExpressions.Regex)StaticObject.DefineDefaultFormatNamePattern).Match(System.Convert.ToString(a_text)) as System.Text.RegularExpressions.Match;
if(re4.Success){{
((dynamic)format_list).Add(0,create_format_from_string_1700((String)("Default format"),re4.Groups[1].Value as string));
}}
else{
return false;
}
}
}}
}
return true;
}}
public virtual bool pmpCore_DefFrameNumberAttributes_1_7_0(Object a_text){{
{
var re = ((System.Text.RegularExpressions.Regex)StaticObject.DefFrameNumberAttributesPattern).Match(System.Convert.ToString(a_text)) as System.Text.RegularExpressions.Match;
if(re.Success){{
frame_number_out = re.Groups[1].Value as string;
frame_number_min = re.Groups[2].Value as string;
frame_number_max = re.Groups[3].Value as string;
frame_number_inc = re.Groups[4].Value as string;
}}
else{
return false;
}
}
return true;
}}
public virtual bool pmpCore_DefArcAngleAttributes_1_7_0(Object a_text){{
{
var re = ((System.Text.RegularExpressions.Regex)StaticObject.DefArcAngleAttributesPattern).Match(System.Convert.ToString(a_text)) as System.Text.RegularExpressions.Match;
if(re.Success){{
arc_angle_zero = re.Groups[1].Value as string;
arc_angle_min = re.Groups[2].Value as string;
arc_angle_max = re.Groups[3].Value as string;
}}
else{
return false;
}
}
return true;
}}
public virtual bool pmpCore_DefCircularAttributes_1_7_0(Object a_text){{
{
var re = ((System.Text.RegularExpressions.Regex)StaticObject.DefCircularAttributesPattern).Match(System.Convert.ToString(a_text)) as System.Text.RegularExpressions.Match;
if(re.Success){{
circle_arc_enable_xy = re.Groups[1].Value as string;
// All three planes get group 1, so a single flag in the file turns arc output on or off for XY, XZ
// and YZ together.
circle_arc_enable_xz = re.Groups[1].Value as string;
circle_arc_enable_yz = re.Groups[1].Value as string;
circle_quad_split = re.Groups[2].Value as string;
circle_pmpost_lin = re.Groups[3].Value as string;
circle_max_radius = StaticObject.string_to_double(re.Groups[4].Value as string);
}}
else{
return false;
}
}
return true;
}}
}}
