/*
 * Compile-time constants: a 1920×1080 reference screen size, the 10×10 grid bounds that size
 * MapScene's arrays, and an enemy count of 15.
 */
using UnityEngine;

public class RPSConst : MonoBehaviour
{
    public const int scrStdWidth = 1920;
    public const int scrStdHeight = 1080;
    public const int maxRows = 10;
    public const int maxCols = 10;
    public const int enemyNum = 15;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
