/// <summary>
/// Describes one story of up to ten pages, with per-page music, sound and black-transition
/// settings. playStory reads entry 0 of each for the first page.
/// </summary>
public class StoryInfo
{
	public int pages;

	public StoryPage[] storyPageList = new StoryPage[10];

	/// <summary>
	/// Has one more entry than storyPageList, so the constructor clears index 10 separately.
	/// </summary>
	public bool[] isBlackTransing = new bool[11];

	public bool willJumpAfterStory;

	public int jumpSceneId;

	public int[] playSoundId = new int[10];

	public int[] playMusicId = new int[10];

	public bool isCellStory;

	public bool isWallStory;

	public bool isFightStory;

	public bool willQuitAfterStory;

	public int fightIdAfterStory;

	public StoryInfo()
	{
		pages = 1;
		for (int i = 1; i <= 10; i++)
		{
			storyPageList[i - 1] = new StoryPage(1, 1);
			isBlackTransing[i - 1] = false;
			playSoundId[i - 1] = 0;
			playMusicId[i - 1] = 0;
		}
		isBlackTransing[10] = false;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
