/*
 * Plain data for one group of hint pictures. ReadMindManager always shows the first
 * elementBasicNum slots plus a random 0 to elementRandomNum more, so their sum must stay within
 * the 10 slots. Each slot's sprite id is a 1-based index into ReadMindManager.mindElementList, and
 * the x and y of each range vector act as its minimum and maximum.
 */
using UnityEngine;

public class MindScene
{
    //一个进入就要显示的基本元素
    public int elementBasicNum;
    //随机出现的元素个数最大可能（见下）
    public int elementRandomNum;
    //出现的元素的ID 12345（总数一般是能够见下）
    public int[] elementSpriteId = new int[10];
    //各个元素的随机出现区域
    public Vector2[] positionXRange = new Vector2[10];
    public Vector2[] positionYRange = new Vector2[10];
    //各个元素的Z偏移量
    public float[] positionZ = new float[10];
    //各个元素的大小，第一个是rock，OK，放大过，是1.6和1.6
    public Vector3[] scale = new Vector3[10];
    /// <summary>
    /// Defaults to one always-shown slot using sprite 1, fixed at the origin with no Z offset, at
    /// scale 1.6.
    /// </summary>
    public MindScene()
    {
        elementBasicNum = 1;
        elementRandomNum = 0;
        for (int i = 1; i <= 10; ++i)
        {
            elementSpriteId[i - 1] = 1;
            positionXRange[i - 1] = new Vector2(0, 0);
            positionYRange[i - 1] = new Vector2(0, 0);
            positionZ[i - 1] = 0.0f;
            scale[i - 1] = new Vector3(1.6f, 1.6f);
        }
    }
    /// <summary>
    /// Same defaults, except that every slot takes the given sprite id.
    /// </summary>
    public MindScene(int spriteId)
    {
        elementBasicNum = 1;
        elementRandomNum = 0;
        for (int i = 1; i <= 10; ++i)
        {
            elementSpriteId[i - 1] = spriteId;
            positionXRange[i - 1] = new Vector2(0, 0);
            positionYRange[i - 1] = new Vector2(0, 0);
            positionZ[i - 1] = 0.0f;
            scale[i - 1] = new Vector3(1.6f, 1.6f);
        }
    }   

    void Start()
    {

    }

    void Update()
    {

    }
}
