/*
 * Parses single-line definition texts with regexes held on StaticObject, and stores the captured
 * groups in the object's format list, parameter list and frame-number, arc-angle and circle
 * fields. Each method returns false when its pattern fails, leaving state untouched, and true
 * otherwise. The default-format method also reads a pipe-separated list of backtick tokens that
 * set format 0 and a prefix on parameters, copying a parameter from the shared standard list when
 * it is missing locally.
 */
using Microsoft.JScript;
using System;
using System.Xml.XPath;
namespace OptfileConverter3018{
public partial class OptfileObject: Microsoft.JScript.INeedEngine{
public virtual bool pmpCore_DefineDefaultFormat_1_7_1(Object a_text){{
{
// Group 1 holds the format string and group 2 the optional pipe-separated prefix list.
var match = ((System.Text.RegularExpressions.Regex)StaticObject.DefineDefaultFormatPattern).Match(System.Convert.ToString(a_text));
if(match.Success){{
var prefix_list = match.Groups[2].Value;
var defs = prefix_list.Split('|');
((dynamic)format_list).Add(0,create_format_from_string_1700("Default format",match.Groups[1].Value));
// Splitting an empty string yields one empty item, so this length check keeps that item from being
// matched.
if(prefix_list.Length>0){{
for(var i=0;i<defs.Length;i++){{
var item_match = ((System.Text.RegularExpressions.Regex)StaticObject.BacktickTokenPattern).Match(defs[i]);
if(item_match.Success){{
var param_name = item_match.Groups[2].Value;
var prefix = StaticObject.subst2symbols(item_match.Groups[1].Value);
 {
// Parameters already in the local list are edited in place.
if(((dynamic)param_list).Contains(param_name)){{
((dynamic)param_list)[param_name].format = 0;
((dynamic)param_list)[param_name].prefix = prefix;
}}
else{{
// Names found in neither the local nor the standard list are skipped.
if(((dynamic)OptfileObject.s_global_data.param_list_std).Contains(param_name)){{
((dynamic)param_list).Add(param_name,((dynamic)OptfileObject.s_global_data.param_list_std)[param_name].copy());
((dynamic)param_list)[param_name].format = 0;
((dynamic)param_list)[param_name].prefix = prefix;
}}
}}
}
}}
}}
}}
}}
else{{
{
// This fallback form carries only a format string, with no prefix list.
var name_match = ((System.Text.RegularExpressions.Regex)StaticObject.DefineDefaultFormatNamePattern).Match(System.Convert.ToString(a_text));
if(name_match.Success){{
((dynamic)format_list).Add(0,create_format_from_string_1700("Default format",name_match.Groups[1].Value));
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
var match = ((System.Text.RegularExpressions.Regex)StaticObject.DefFrameNumberAttributesPattern).Match(System.Convert.ToString(a_text));
if(match.Success){{
frame_number_out = match.Groups[1].Value;
frame_number_min = match.Groups[2].Value;
frame_number_max = match.Groups[3].Value;
frame_number_inc = match.Groups[4].Value;
}}
else{
return false;
}
}
return true;
}}
public virtual bool pmpCore_DefArcAngleAttributes_1_7_0(Object a_text){{
{
var match = ((System.Text.RegularExpressions.Regex)StaticObject.DefArcAngleAttributesPattern).Match(System.Convert.ToString(a_text));
if(match.Success){{
arc_angle_zero = match.Groups[1].Value;
arc_angle_min = match.Groups[2].Value;
arc_angle_max = match.Groups[3].Value;
}}
else{
return false;
}
}
return true;
}}
public virtual bool pmpCore_DefCircularAttributes_1_7_0(Object a_text){{
{
var match = ((System.Text.RegularExpressions.Regex)StaticObject.DefCircularAttributesPattern).Match(System.Convert.ToString(a_text));
if(match.Success){{
circle_arc_enable_xy = match.Groups[1].Value;
circle_arc_enable_xz = match.Groups[1].Value;
circle_arc_enable_yz = match.Groups[1].Value;
circle_quad_split = match.Groups[2].Value;
circle_pmpost_lin = match.Groups[3].Value;
// Only the radius is converted to a number, and the other captures stay strings.
circle_max_radius = StaticObject.string_to_double(match.Groups[4].Value);
}}
else{
return false;
}
}
return true;
}}
}}
