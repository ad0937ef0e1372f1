/// <summary>
/// Singly linked stack of Data items: addInFront pushes a Knot in front of the current head, and
/// removeBeginning pops items in reverse insertion order. An End node marks the bottom.
/// </summary>
public class SearchObjectList
{
    private Element beginning;

    public SearchObjectList()
    {
        beginning = new End();
    }

    public void addInFront(Data d)
    {
        beginning = new Knot(beginning, d);
    }

    public Data removeBeginning()
    {
        // An End head, or a Knot holding null data, returns null and leaves the head unchanged.
        if (beginning.getData() == null) return null;

        Data data = beginning.getData();
        beginning = beginning.removeBeginning();

        return data;
    }
}

public abstract class Element
{
    public abstract Data getData();

    public abstract Element removeBeginning();
}

public class Knot : Element
{
    private Data data;
    private Element following;

    public Knot(Element followingElement, Data dataAttachment)
    {
        data = dataAttachment;
        following = followingElement;
    }

    public override Data getData()
    {
        return data;
    }

    public override Element removeBeginning()
    {
        return following;
    }
}

public class End : Element
{
    public override Data getData()
    {
        return null;
    }

    public override Element removeBeginning()
    {
        return null;
    }
}
