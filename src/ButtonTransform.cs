/*
 * XML-mapped record of one object's button: an identifier attribute plus position and size
 * elements.
 */
using System.Xml.Serialization;

public class ButtonTransform
{
    [XmlAttribute("object")]
    public int obj;
    [XmlElement("posX")]
    public float posX;
    [XmlElement("posY")]
    public float posY;
    [XmlElement("width")]
    public float width;
    [XmlElement("height")]
    public float height;

}
