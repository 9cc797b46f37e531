/*
 * Animates two masks falling apart. Start places them mirrored at x = ±0.23.
 * GameStatus.finalBossMaskFallStart starts a two-second drop, and
 * GameStatus.finalBossMaskResetStart snaps them back; this script clears each flag once it reads
 * it.
 */
using UnityEngine;

public class MaskManager : MonoBehaviour
{
    public GameObject[] maskList = new GameObject[2];
    private bool isDropping;
    private float CD;
    private float a = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        maskList[0].transform.localPosition = new Vector3(-0.23f, 0.7f, -0.5f);
        maskList[1].transform.localPosition = new Vector3(0.23f, 0.7f, -0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatus.finalBossMaskFallStart == true)
        {
            CD = 2.0f;
            isDropping = true;
            GameStatus.finalBossMaskFallStart = false;
        }
        if (isDropping == true)
        {
            CD -= Time.deltaTime;
            if (CD > 0.0f)
            {
                // With elapsed time e = 2 - CD, each mask drifts 0.25 outward and 0.5 back per
                // second while y falls by 0.5·a·e² with a = 1; at e = 2 the left mask reaches
                // about (-0.73, -1.3, -1.5).
                maskList[0].transform.localPosition = new Vector3(-0.23f - (2.0f - CD) * 0.25f, 0.7f - 0.5f * a * (2.0f - CD) * (2.0f - CD), -0.5f - (2.0f - CD) * 0.5f);
                maskList[1].transform.localPosition = new Vector3(0.23f + (2.0f - CD) * 0.25f, 0.7f - 0.5f * a * (2.0f - CD) * (2.0f - CD), -0.5f - (2.0f - CD) * 0.5f);
            }
            else isDropping = false;
        }
        // The reset is checked after the drop step, so it overrides any drop position written in
        // the same frame, and it ends a drop still running.
        if (GameStatus.finalBossMaskResetStart == true)
        {
            maskList[0].transform.localPosition = new Vector3(-0.23f, 0.7f, -0.5f);
            maskList[1].transform.localPosition = new Vector3(0.23f, 0.7f, -0.5f);
            isDropping = false;
            GameStatus.finalBossMaskResetStart = false;
        }
    }
}
