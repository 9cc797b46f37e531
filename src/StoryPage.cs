/*
 * Holds the back and front picture ids for one story page, which StoryManager reads.
 */
using UnityEngine;

public class StoryPage
{
    public int picBackId;

    public int picFrontId;

    public StoryPage(int a, int b)
    {
        picBackId = a;
        picFrontId = b;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
