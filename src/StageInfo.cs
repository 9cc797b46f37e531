/// <summary>
/// Holds one fight stage's settings with defaults: enemy HP, counts and trick modes for each of
/// three phases, and ten MindScene entries for each of the three choices, built with types 1, 2 and
/// 3.
/// </summary>
public class StageInfo
{
	public int enemyHP;

	public int[] rockNum = new int[3];

	public int[] paperNum = new int[3];

	public int[] scissorNum = new int[3];

	public MindScene[] mindRock = new MindScene[10];

	public MindScene[] mindPaper = new MindScene[10];

	public MindScene[] mindScissor = new MindScene[10];

	public int[] phaseHPLine = new int[3];

	public int[] trickMode = new int[3];

	public int waitSeconds;

	public bool deleteAndSaveAfterBattle;

	public int afterEventFunctionId;

	public int afterEventCoef;

	/// <summary>
	/// gotoFight copies enemyHP into GameStatus when a fight starts, so the default of 1 means a
	/// one-hit stage.
	/// </summary>
	public StageInfo()
	{
		enemyHP = 1;
		for (int i = 1; i <= 10; i++)
		{
			mindRock[i - 1] = new MindScene(1);
			mindPaper[i - 1] = new MindScene(2);
			mindScissor[i - 1] = new MindScene(3);
		}
		for (int j = 1; j <= 3; j++)
		{
			rockNum[j - 1] = 1;
			paperNum[j - 1] = 1;
			scissorNum[j - 1] = 1;
			trickMode[j - 1] = 0;
		}
		phaseHPLine[0] = 10;
		phaseHPLine[1] = 0;
		phaseHPLine[2] = 0;
		waitSeconds = 2;
		// By default deleteAndSaveAfterBattle is set and the stage has no follow-up event, since
		// the event id is 0.
		deleteAndSaveAfterBattle = true;
		afterEventFunctionId = 0;
		afterEventCoef = 0;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
