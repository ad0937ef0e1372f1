/*
 * XML-serialized list of button rectangles for one level. Load reads the Resources text asset
 * "lvlN" (for example "lvl3" for level 3) and deserializes it. Save writes the same shape to
 * Assets/Resources/lvlN.xml, overwriting any existing file. add appends a rectangle with the next
 * 1-based identifier.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.IO;

[XmlRoot("searchObjects")]
public class SearchObjects
{
    [XmlArray("objects"), XmlArrayItem("buttonTransform")]
    public List<ButtonTransform> objects = new List<ButtonTransform>();   

    public static SearchObjects Load(int lvl)
    {
        // Resources.Load takes the name without the .xml extension that Save writes.
        TextAsset _xml = Resources.Load<TextAsset>("lvl" + lvl);

        XmlSerializer serializer = new XmlSerializer(typeof(SearchObjects));

        StringReader reader = new StringReader(_xml.text);
        SearchObjects o = serializer.Deserialize(reader) as SearchObjects;
        reader.Close();

        return o;
    }

    public bool Save(int lvl)
    {
        var serializer = new XmlSerializer(typeof(SearchObjects));
        var stream = new FileStream("Assets/Resources/lvl" + lvl + ".xml", FileMode.Create);
        serializer.Serialize(stream, this);
        stream.Close();
        return true;
    }

    public void add(float x, float y, float w, float h)
    {
        ButtonTransform o = new ButtonTransform();
        o.obj = objects.Count + 1;
        o.posX = x;
        o.posY = y;
        o.width = w;
        o.height = h;
        objects.Add(o);
    }
}
