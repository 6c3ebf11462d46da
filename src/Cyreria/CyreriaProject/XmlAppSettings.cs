/*
 * Keeps settings in an in-memory XmlDocument that CreateRootNode or LoadFromFile replaces and
 * SaveToFile writes out. SetValue walks a dotted key down from the root element, creating missing
 * elements, and the typed overloads turn values into XML text first. The getters walk the same
 * path and parse the text back, falling back to the default. A failed load or save returns false
 * and leaves the exception in LastException. SetValue starts at DocumentElement, so a root must
 * exist first from CreateRootNode or a successful load.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Cyreria.CyreriaProject
{
 /// <summary>
 /// Settings kept as an XML file. A dotted key such as "Window.Left" is a nested element
 /// (&lt;Window&gt;&lt;Left&gt;...&lt;/Left&gt;&lt;/Window&gt;) below the root node. A missing or
 /// unreadable value gives the default, and a number or date outside min..max is set to the bound.
 /// </summary>
 public class XmlAppSettings
 {
  private XmlDocument _xmlDoc = new XmlDocument();

  public Exception LastException = null;

  public void CreateRootNode(string sName)
  {
   _xmlDoc = new XmlDocument();
   _xmlDoc.AppendChild(_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
   _xmlDoc.AppendChild(_xmlDoc.CreateElement(sName));
  }

  public bool SaveToFile(string sFile)
  {
   try
   {
    _xmlDoc.Save(sFile);
    return true;
   }
   catch (Exception ex)
   {
    LastException = ex;
    return false;
   }
  }

  public bool LoadFromFile(string sFile)
  {
   try
   {
    XmlDocument xmlDoc = new XmlDocument();
    xmlDoc.Load(sFile);
    // The new document replaces _xmlDoc only after Load succeeds, so a failed load keeps the
    // settings already held.
    _xmlDoc = xmlDoc;
    return true;
   }
   catch (Exception ex)
   {
    LastException = ex;
    return false;
   }
  }

  public void SetValue(string sKey, string sValue)
  {
   XmlNode xnNode = _xmlDoc.DocumentElement;
   foreach (string sName in sKey.Split('.'))
   {
    // The first child element with that name is reused, so setting "Window.Left" and then
    // "Window.Top" gives one Window element with two children.
    XmlNode xnChild = xnNode[sName];
    if (xnChild == null) xnChild = xnNode.AppendChild(_xmlDoc.CreateElement(sName));
    xnNode = xnChild;
   }
   xnNode.InnerText = (sValue == null) ? "" : sValue;
  }

  public void SetValue(string sKey, int iValue)
  {
   SetValue(sKey, XmlConvert.ToString(iValue));
  }

  public void SetValue(string sKey, bool bValue)
  {
   SetValue(sKey, XmlConvert.ToString(bValue));
  }

  public void SetValue(string sKey, DateTime dtValue)
  {
   SetValue(sKey, XmlConvert.ToString(dtValue, XmlDateTimeSerializationMode.Unspecified));
  }

  public string GetValueString(string sKey, string sDefault)
  {
   XmlNode xnNode = _xmlDoc.DocumentElement;
   foreach (string sName in sKey.Split('.'))
   {
    // A missing element part way down, such as no Window element for "Window.Left", gives the
    // default.
    if (xnNode == null) return sDefault;
    xnNode = xnNode[sName];
   }
   return (xnNode == null) ? sDefault : xnNode.InnerText;
  }

  public int GetValueInt(string sKey, int iDefault = 0, int iMin = int.MinValue, int iMax = int.MaxValue)
  {
   int iValue;
   // A missing key reads as "", which fails to parse and gives iDefault; a parsed 5000 with iMax
   // 3000 becomes 3000.
   if (!int.TryParse(GetValueString(sKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue)) return iDefault;
   return Math.Min(Math.Max(iValue, iMin), iMax);
  }

  public bool GetValueBool(string sKey, bool bDefault = false)
  {
   try
   {
    // A missing key yields the default's own XML text, which parses back to bDefault; text that is
    // not an XML boolean throws and also gives bDefault.
    return XmlConvert.ToBoolean(GetValueString(sKey, XmlConvert.ToString(bDefault)));
   }
   catch
   {
    return bDefault;
   }
  }

  public DateTime GetValueDateTime(string sKey, DateTime dtDefault, DateTime dtMin, DateTime dtMax)
  {
   DateTime dtValue;
   try
   {
    // A missing key reads as "", which throws here, so dtDefault is returned without being checked
    // against dtMin or dtMax.
    dtValue = XmlConvert.ToDateTime(GetValueString(sKey, ""), XmlDateTimeSerializationMode.Unspecified);
   }
   catch
   {
    return dtDefault;
   }
   if (dtValue < dtMin) return dtMin;
   return (dtValue > dtMax) ? dtMax : dtValue;
  }
 }
}
