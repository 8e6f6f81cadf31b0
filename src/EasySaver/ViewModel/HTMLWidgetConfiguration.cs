/*
 * Widget configuration serialized with XmlSerializer; ToXml returns the XML without a declaration,
 * and AceVariableList entries become elements that carry name and value as attributes.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Intuit.Sb.Cdm;

namespace EasySaver.ViewModel {
  public class HTMLWidgetConfiguration {
    public HTMLWidgetConfigurationAceVariable[] AceVariableList;
    public Item[] ItemList;

    public string ToXml() {
      StringWriter text = new StringWriter();
      new XmlSerializer(GetType()).Serialize(XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }), this);
      return text.ToString();
    }
  }

  public class HTMLWidgetConfigurationAceVariable {
    [XmlAttribute]
    public string name, value;
  }
}
