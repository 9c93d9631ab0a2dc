/*
 * Registers the formats defined in an XSL stylesheet model. The DefineFormats named template is
 * located under the model root. Each xsl:if child of that template, in document order, becomes one
 * call to pmpCore_DefineFormat_1_7_0, passing a generated name and the value of the node's first
 * attribute. Registration halts on the first false result, and that result is what the method
 * returns.
 */
using Microsoft.JScript;


namespace OptfileConverter3018
{

public partial class OptfileObject: INeedEngine {
/// <summary>
/// Returns false when no DefineFormats template is found and true when the template has no xsl:if
/// children; otherwise it returns the result of the last registration attempted.
/// </summary>
public virtual bool load_format_0017(object a_model_root)
{
 bool result;
 double vDfmtNumber;
 object vFmtNameAttribute;
 object vXslNodesets;
 object vXslNode;
 double vXslNodeNumber;
 LateBinding vSelectSingleNode = new LateBinding("SelectSingleNode");
 LateBinding vSelectNodes = new LateBinding("SelectNodes");
 LateBinding vCount = new LateBinding("Count");
 Relational vLessThan = new Relational((int)JSToken.LessThan);
 LateBinding vSubstr = new LateBinding("substr");
 LateBinding vLength = new LateBinding("length");
 LateBinding vAttributes = new LateBinding("Attributes");
 LateBinding vValue = new LateBinding("Value");
 {
  result=true;
  vDfmtNumber=0;
  vFmtNameAttribute="";
  vSelectSingleNode.obj=Microsoft.JScript.Convert.ToObject(a_model_root, ((INeedEngine)this).GetEngine());
  vXslNode=vSelectSingleNode.Call(new object[] {"/xsl:stylesheet/xsl:template[@name = \"DefineFormats\"]",NamespaceManager},false,false,((INeedEngine)this).GetEngine());
  if (Equality.JScriptEquals(vXslNode,System.DBNull.Value))
  {
   return false;
  }
  vSelectNodes.obj=Microsoft.JScript.Convert.ToObject(vXslNode, ((INeedEngine)this).GetEngine());
  vXslNodesets=vSelectNodes.Call(new object[] {"./xsl:if",NamespaceManager},false,false,((INeedEngine)this).GetEngine());
  {
  vXslNodeNumber=0;
  while (true)
  {
   vCount.obj=Microsoft.JScript.Convert.ToObject(vXslNodesets, ((INeedEngine)this).GetEngine());
   // Stops at the end of the node list or right after the first failed registration.
   if (!(vLessThan.EvaluateRelational(vXslNodeNumber,vCount.GetNonMissingValue())<0) || !result)
   {
    break;
   }
   {
    if (vDfmtNumber==0)
    {
     vFmtNameAttribute="Default format";
    }
    else
    {
     vFmtNameAttribute="Format 000";
     vSubstr.obj=Microsoft.JScript.Convert.ToObject(vFmtNameAttribute, ((INeedEngine)this).GetEngine());
     vLength.obj=Microsoft.JScript.Convert.ToObject(vFmtNameAttribute, ((INeedEngine)this).GetEngine());
     // Overwrites the tail of the template string with the counter's digits. For 5, substr(0, 10 -
     // 1) gives "Format 00", so the name is "Format 005"; for 12 the name is "Format 012".
     vFmtNameAttribute=Microsoft.JScript.Convert.ToString(vSubstr.Call(new object[] {0,Microsoft.JScript.Convert.ToNumber(vLength.GetNonMissingValue())-NumberPrototype.toString(vDfmtNumber,Missing.Value).Length},false,false,((INeedEngine)this).GetEngine()),true)+Microsoft.JScript.Convert.ToString(vDfmtNumber);
    }
    // Indexes the node list by position and takes the node's attribute at index 0, whose value
    // becomes the format definition.
    vAttributes.obj=Microsoft.JScript.Convert.ToObject(LateBinding.CallValue(((IActivationObject)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(),vXslNodesets,new object[] {vXslNodeNumber},false,true,((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
    vValue.obj=Microsoft.JScript.Convert.ToObject(vAttributes.Call(new object[] {0},false,true,((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
    result=this.pmpCore_DefineFormat_1_7_0(vFmtNameAttribute,vValue.GetNonMissingValue());
    // Both counters advance together from zero, so only the first node gets the default name.
    vDfmtNumber=vDfmtNumber+1;
    vXslNodeNumber=vXslNodeNumber+1;
   }
  }
  }
  return result;
 }
}
}
}
