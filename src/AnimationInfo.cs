/// <summary>
/// Animation data for one pet: a sprite atlas, its tiling, and a list of frame numbers for each
/// animation. The defaults give a sixteen-frame stand-by loop and single-frame jump and dead-body
/// animations.
/// </summary>
[System.Serializable]
public class AnimationInfo {
    public string name;
    public string box;
    public UnityEngine.Texture spriteAtlas;
    public float yTiling;
    public float xTiling;
    public int[] standBy;
    public int[] jumpUp;
    public int[] deathFall;
    public int[] deadBody;
    public int[] deathShock;
    public int[] spiderWeb;
    public AnimationInfo() {
        name = "Pet Name";
        box = "Box Name";
        yTiling = 0.5f;
        xTiling = 0.2f;
        standBy = new int[]{1, 2, 3, 4, 5, 4, 3, 2, 1, 2, 3, 4, 6, 4, 3, 2};
        jumpUp = new int[]{7};
        deathFall = new int[]{8, 9};
        deadBody = new int[]{10};
        deathShock = new int[]{7, 9, 8, 10};
        spiderWeb = new int[]{3};
    }
}
