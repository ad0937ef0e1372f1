/*
 * Runs one level of the search game. On wake it takes the level texture and number left in
 * LoadGameplay's static fields, loads that level's button layout from XML, picks three shuffled
 * object identifiers and queues their hint pictures in a SearchObjectList. Each setNextImage call
 * pops one picture, shows it and moves the hit button to that object's stored rectangle; an empty
 * queue loads the Finished scene. Save records the button's current rectangle into a separate
 * SearchObjects batch that is written to disk once it holds six entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    private Texture2D level;
    public GameObject levelMap;
    private RawImage levelImage;
    public GameObject searchImageObject;
    private RawImage searchImage;
    private int levelNumber;
    public GameObject button;
    private float randomFloat;
    /// <summary>
    /// Layout for the current level; its objects supply both the identifier range used by buildList
    /// and the rectangles applied by SetTransform.
    /// </summary>
    public SearchObjects searchObjects;
    public SearchObjectList searchObjectList;
    /// <summary>
    /// Level number used only by Save to name the output file; it is separate from levelNumber.
    /// </summary>
    public int lvl;

    /// <summary>
    /// Batch of rectangles collected by Save; it is replaced with a fresh instance after the sixth
    /// entry is written.
    /// </summary>
    public SearchObjects savedObjects;
    /// <summary>
    /// Counts every Save call, including calls that only log an error.
    /// </summary>
    public int alreadySaved = 0;

    /// <summary>
    /// Hint textures, one row per level 1 to 14; the letters a to f match identifiers 1 to 6 in
    /// getSearchImage.
    /// </summary>
    public Texture2D a1, b1, c1, d1, e1, f1,
        a2, b2, c2, d2, e2, f2,
        a3, b3, c3, d3, e3, f3,
        a4, b4, c4, d4, e4, f4, 
        a5, b5, c5, d5, e5, f5,
        a6, b6, c6, d6, e6, f6,
        a7, b7, c7, d7, e7, f7,
        a8, b8, c8, d8, e8, f8,
        a9, b9, c9, d9, e9, f9,
        a10, b10, c10, d10, e10, f10,
        a11, b11, c11, d11, e11, f11,
        a12, b12, c12, d12, e12, f12,
        a13, b13, c13, d13, e13, f13,
        a14, b14, c14, d14, e14, f14;

    private void Awake()
    {
        // These static values are set by LoadGameplay before this scene loads; if nothing set them
        // they hold null and 0.
        level = LoadGameplay.levelImage;
        levelImage = levelMap.GetComponent<RawImage>();
        levelImage.texture = level;

        searchImage = searchImageObject.GetComponent<RawImage>();

        levelNumber = LoadGameplay.levelNumber;
        // Must run before buildList and setNextImage, which both read its objects.
        searchObjects = SearchObjects.Load(levelNumber);
        searchObjectList = new SearchObjectList();
        buildList();
        // Shows the first hint right away, so the button starts on the first queued object.
        setNextImage();

        savedObjects = new SearchObjects();
    }

    // build random list of search objects
    public void buildList()
    {
        // Identifiers are 1-based to match the ButtonTransform.obj values written by
        // SearchObjects.add.
        int[] p = new int[searchObjects.objects.Count];

        //fill array with numbers
        for (int j = 0; j < searchObjects.objects.Count; j++)
        {
            p[j] = j + 1;
        }

        // shuffle numbers
        for (int i = 0; i < p.Length; i++)
        {
            // Swaps each slot with a random slot anywhere in the array; the int overload of
            // Random.Range excludes its upper bound, so x stays inside the array.
            int x = Random.Range(0, p.Length);
            int tmp = p[x];
            p[x] = p[i];
            p[i] = tmp;
        }
        // create new list with 3 images
        searchObjectList.addInFront(new Picture(p[1], getSearchImage(levelNumber, p[1])));
        searchObjectList.addInFront(new Picture(p[2], getSearchImage(levelNumber, p[2])));
        searchObjectList.addInFront(new Picture(p[3], getSearchImage(levelNumber, p[3])));
    }

    public void setNextImage()
    {
        Data data = searchObjectList.removeBeginning();
        // Null means the queue is used up after the third hint; the method returns so that nothing
        // reads from data.
        if (data == null) {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Finished");
            return;
        }
        int identifier = data.getIdentifier();
        // The button rectangle and the hint texture both come from the same identifier, so they
        // always describe the same object.
        SetTransform(identifier);
        searchImage.texture = data.getImage();

        // SetNativeSize makes the RawImage match the new texture's pixel size.
        resizeImage();
    }

    public void SetTransform(int identifier)
    {  
        // Vector3 is a struct, so this is a copy; z is kept while x and y are replaced below.
        Vector3 buttonPosition = button.transform.localPosition;
        RectTransform rtf = button.GetComponent<RectTransform>();

        // Every entry is checked: if several share the identifier the last one wins, and if none
        // match the button stays where it was.
        foreach (ButtonTransform o in searchObjects.objects)
        {
            if (o.obj == identifier)
            {
                buttonPosition.x = o.posX;
                buttonPosition.y = o.posY;
                rtf.sizeDelta = new Vector2(o.width, o.height);
                button.transform.localPosition = buttonPosition;
            }
        }
    }

    public void resizeImage()
    {
        searchImage.SetNativeSize();
    }

    public Texture2D getSearchImage(int lvl, int identifier)
    {
        // Maps level 1 to 14 and identifier 1 to 6 onto that level's a to f fields; for example
        // level 3 with identifier 2 gives b3, and any other pair yields null.
        if (lvl == 1)
            switch (identifier)
            {
                case 1: return a1;
                case 2: return b1;
                case 3: return c1;
                case 4: return d1;
                case 5: return e1;
                case 6: return f1;
                default: return null;
            }
        else if (lvl == 2)
            switch (identifier)
            {
                case 1: return a2;
                case 2: return b2;
                case 3: return c2;
                case 4: return d2;
                case 5: return e2;
                case 6: return f2;
                default: return null;
            }
        else if (lvl == 3)
            switch (identifier)
            {
                case 1: return a3;
                case 2: return b3;
                case 3: return c3;
                case 4: return d3;
                case 5: return e3;
                case 6: return f3;
                default: return null;
            }
        else if (lvl == 4)
            switch (identifier)
            {
                case 1: return a4;
                case 2: return b4;
                case 3: return c4;
                case 4: return d4;
                case 5: return e4;
                case 6: return f4;
                default: return null;
            }
        else if (lvl == 5)
            switch (identifier)
            {
                case 1: return a5;
                case 2: return b5;
                case 3: return c5;
                case 4: return d5;
                case 5: return e5;
                case 6: return f5;
                default: return null;
            }
        else if (lvl == 6)
            switch (identifier)
            {
                case 1: return a6;
                case 2: return b6;
                case 3: return c6;
                case 4: return d6;
                case 5: return e6;
                case 6: return f6;
                default: return null;
            }
        else if (lvl == 7)
            switch (identifier)
            {
                case 1: return a7;
                case 2: return b7;
                case 3: return c7;
                case 4: return d7;
                case 5: return e7;
                case 6: return f7;
                default: return null;
            }
        else if (lvl == 8)
            switch (identifier)
            {
                case 1: return a8;
                case 2: return b8;
                case 3: return c8;
                case 4: return d8;
                case 5: return e8;
                case 6: return f8;
                default: return null;
            }
        else if (lvl == 9)
            switch (identifier)
            {
                case 1: return a9;
                case 2: return b9;
                case 3: return c9;
                case 4: return d9;
                case 5: return e9;
                case 6: return f9;
                default: return null;
            }
        else if (lvl == 10)
            switch (identifier)
            {
                case 1: return a10;
                case 2: return b10;
                case 3: return c10;
                case 4: return d10;
                case 5: return e10;
                case 6: return f10;
                default: return null;
            }
        else if (lvl == 11)
            switch (identifier)
            {
                case 1: return a11;
                case 2: return b11;
                case 3: return c11;
                case 4: return d11;
                case 5: return e11;
                case 6: return f11;
                default: return null;
            }
        else if (lvl == 12)
            switch (identifier)
            {
                case 1: return a12;
                case 2: return b12;
                case 3: return c12;
                case 4: return d12;
                case 5: return e12;
                case 6: return f12;
                default: return null;
            }
        else if (lvl == 13)
            switch (identifier)
            {
                case 1: return a13;
                case 2: return b13;
                case 3: return c13;
                case 4: return d13;
                case 5: return e13;
                case 6: return f13;
                default: return null;
            }
        else if (lvl == 14)
            switch (identifier)
            {
                case 1: return a14;
                case 2: return b14;
                case 3: return c14;
                case 4: return d14;
                case 5: return e14;
                case 6: return f14;
            }
        // Reached for levels outside 1 to 14 and for level 14 identifiers outside 1 to 6.
        return null;
    }

    public void Save()
    {
        // Recreates the batch if it is missing, so add always has a target.
        if (savedObjects == null) savedObjects = new SearchObjects();

        RectTransform rtf = button.GetComponent<RectTransform>();

        Debug.Log(savedObjects.objects.Count + 1);
        
        // Number of rectangles already in this batch, counted before the new one is added.
        int count = savedObjects.objects.Count;

        // Batches hold six rectangles: counts 0 to 4 only append, and count 5 appends the sixth
        // and writes the file.
        if(count <= 4)
        {
            savedObjects.add(button.transform.localPosition.x, button.transform.localPosition.y, rtf.sizeDelta.x, rtf.sizeDelta.y);

        } else if(count == 5)
        {
            savedObjects.add(button.transform.localPosition.x, button.transform.localPosition.y, rtf.sizeDelta.x, rtf.sizeDelta.y);
            // Written under the lvl field; the batch is then replaced, so the next Save starts a
            // new layout whose identifiers begin again at 1.
            savedObjects.Save(lvl);
            savedObjects = new SearchObjects();
            Debug.Log("level " + lvl + " saved");

        } else
        {
            // Only reached if savedObjects already holds more than five entries when Save is
            // called.
            Debug.Log("Error while making list");
        }

        alreadySaved++;
    }
}
