/*
 * Describes one map layout as parallel grids of room, turning and cell-function data, sized by
 * RPSConst's 10×10 bounds, plus a start pose and an enemy id list. Every grid is indexed [row - 1,
 * col - 1], so rows and columns count from 1.
 */
using UnityEngine;

public class MapScene
{
    public Vector3 startPosition = new Vector3(0, 0, 0);
    public Quaternion startRotation = new Quaternion(0, 0, 0, 0);
    public GameStatus.faceDirection startFaceDirection = GameStatus.faceDirection.north;
    public bool[,] hasRoom = new bool[RPSConst.maxRows, RPSConst.maxCols];
    public bool[,] canTurn = new bool[RPSConst.maxRows, RPSConst.maxCols];
    public int[,] cellFunctionId = new int[RPSConst.maxRows, RPSConst.maxCols];
    public int[,] cellCoef = new int[RPSConst.maxRows, RPSConst.maxCols];
    public bool[,] cellFunctionExist = new bool[RPSConst.maxRows, RPSConst.maxCols];
    public CellEvent[,] cellEvents = new CellEvent[RPSConst.maxRows, RPSConst.maxCols];
    public int startCoordinateRow;
    public int startCoordinateCol;
    public int enemyNum;
    public int[] enemyId = new int[5];
    public MapScene()
    {
        // The loops run 1..max and subtract one, giving each cell no room, turning allowed,
        // function id and coefficient 0, function present, and its own CellEvent.
        for (int i = 1; i <= RPSConst.maxRows; ++i)
            for (int j = 1; j <= RPSConst.maxCols; ++j)
            {
                hasRoom[i - 1, j - 1] = false;
                canTurn[i - 1, j - 1] = true;
                cellFunctionId[i - 1, j - 1] = 0;
                cellCoef[i - 1, j - 1] = 0;
                cellFunctionExist[i - 1, j - 1] = true;
                cellEvents[i - 1, j - 1] = new CellEvent();
            }
        // Defaults to five enemies, each with id 1, filling the whole five-slot array.
        enemyNum = 5;
        for (int i = 1; i <= 5; ++i)
            enemyId[i - 1] = 1;
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
