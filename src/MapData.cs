/*
 * The other part of Map: the game's data. sceneList holds scenes 0 to 4 (0 is where the game
 * stands before a scene is entered), storyList the stories from id 1 at index id - 1, and
 * stageList the 15 fight stages from id 1 at index id - 1, one for each enemy. Grids are indexed
 * [row, col] with the row and column values that GameStatus keeps, as Turnandmove reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Map
{
    public List<MapScene> sceneList = new List<MapScene>();
    public List<StoryInfo> storyList = new List<StoryInfo>();
    public List<StageInfo> stageList = new List<StageInfo>();

    public Map()
    {
        for (int i = 0; i <= 4; ++i)
            sceneList.Add(new MapScene());
        for (int i = 1; i <= 40; ++i)
            storyList.Add(new StoryInfo());
        for (int i = 1; i <= 15; ++i)
            stageList.Add(new StageInfo());

        //scene 0: the title, before any scene is entered
        setRooms(0, 7, 3, 7, 3);
        setStart(0, 7, 3, GameStatus.faceDirection.north);
        setEnemies(0);

        //scene 1: the cell story at the start, two fights up the corridor, a fight story at its end
        setRooms(1, 3, 3, 7, 3);
        setRooms(1, 3, 1, 3, 2);
        setStart(1, 7, 3, GameStatus.faceDirection.north);
        setEnemies(1, 1, 2, 3);
        setCell(1, 7, 3, 2, 2);
        setCell(1, 5, 3, 4, 1);
        setCell(1, 3, 2, 4, 2);
        setCell(1, 3, 1, 2, 4);
        //a note on the north wall of [6,3]: a click on it, or Space/Return, plays the wall story
        CellDirectionEvent note = sceneList[1].cellEvents[6, 3].cellEventList[3];
        note.eventNum = 1;
        note.clickRange[0] = new Rect(0.3f, 0.4f, 0.4f, 0.4f);
        note.eventFunctionId[0] = 2;
        note.eventCoef[0] = 3;

        //scene 2: music, the airwall and four fights
        setRooms(2, 3, 3, 7, 3);
        setRooms(2, 3, 4, 3, 5);
        setStart(2, 7, 3, GameStatus.faceDirection.north);
        setEnemies(2, 4, 5, 6, 7);
        setCell(2, 7, 3, 11, 3);
        setCell(2, 6, 3, 4, 4);
        setCell(2, 5, 3, 8, 0);
        setCell(2, 4, 3, 4, 5);
        setCell(2, 3, 4, 4, 6);
        setCell(2, 3, 5, 4, 7);

        //scene 3: music, the signal and four fights
        setRooms(3, 1, 3, 7, 3);
        setStart(3, 7, 3, GameStatus.faceDirection.north);
        setEnemies(3, 8, 9, 10, 11);
        setCell(3, 7, 3, 11, 4);
        setCell(3, 6, 3, 4, 8);
        setCell(3, 5, 3, 9, 0);
        setCell(3, 4, 3, 4, 9);
        setCell(3, 2, 3, 4, 10);
        setCell(3, 1, 3, 4, 11);

        //scene 4: track 3 up to column 2 and track 5 beyond it, as loadGame plays them; the final boss
        setRooms(4, 5, 2, 7, 2);
        setRooms(4, 5, 3, 5, 6);
        setRooms(4, 4, 6, 4, 6);
        setStart(4, 7, 2, GameStatus.faceDirection.north);
        setEnemies(4, 12, 13, 14, 15);
        setCell(4, 7, 2, 11, 3);
        setCell(4, 6, 2, 4, 12);
        setCell(4, 5, 3, 11, 5);
        setCell(4, 5, 4, 4, 13);
        setCell(4, 5, 5, 12, 1);
        setCell(4, 5, 6, 4, 14);
        setCell(4, 4, 6, 10, 0);

        //story 1: the new game, which then jumps into scene 1
        StoryInfo story = setStory(1, 1, 2, 3);
        story.isBlackTransing[0] = true;
        story.playMusicId[0] = 2;
        story.playSoundId[1] = 1;
        story.willJumpAfterStory = true;
        story.jumpSceneId = 1;
        //story 2: on the start cell of scene 1, told once
        story = setStory(2, 4, 5);
        story.playMusicId[0] = 7;
        story.playSoundId[0] = 2;
        story.isCellStory = true;
        //story 3: the note on the wall, read as often as it is clicked
        story = setStory(3, 6);
        story.isWallStory = true;
        //story 4: the meeting before the fight of stage 3
        story = setStory(4, 7, 8);
        story.isBlackTransing[1] = true;
        story.playSoundId[1] = 3;
        story.isCellStory = true;
        story.isFightStory = true;
        story.fightIdAfterStory = 3;
        //story 39: the final boss's mask falls before the last fight
        story = setStory(39, 60, 61, 62);
        story.playMusicId[0] = 2;
        story.playSoundId[2] = 4;
        story.isFightStory = true;
        story.fightIdAfterStory = 15;
        //story 40: the end, after which the game quits
        story = setStory(40, 63, 64, 65);
        story.isBlackTransing[0] = true;
        story.isBlackTransing[2] = true;
        story.playMusicId[0] = 7;
        story.playSoundId[2] = 5;
        story.willQuitAfterStory = true;

        //stages: a won fight removes its enemy and saves; the last fight of a scene leads on
        //instead, to the next scene or, after the final boss, to the last story
        for (int i = 1; i <= 15; ++i)
            setStage(i, 2 + i / 4, (i % 3 == 0) ? 2 : (i % 3 == 1) ? 0 : 1);
        setAfterBattle(3, 1, 2);
        setAfterBattle(7, 1, 3);
        setAfterBattle(11, 1, 4);
        setAfterBattle(15, 2, 40);
        stageList[14].waitSeconds = 1;
    }

    void setRooms(int scene, int fromRow, int fromCol, int toRow, int toCol)
    {
        for (int i = fromRow; i <= toRow; ++i)
            for (int j = fromCol; j <= toCol; ++j)
                sceneList[scene].hasRoom[i, j] = true;
    }

    // The camera stands 4.8 behind the centre of the cell along its facing, as Turnandmove places it after a step.
    void setStart(int scene, int row, int col, GameStatus.faceDirection face)
    {
        MapScene s = sceneList[scene];
        Vector3 centre = new Vector3((col - 3) * 19.2f, (scene - 1) * -20f, (7 - row) * 19.2f);
        switch (face)
        {
            case GameStatus.faceDirection.east:
                s.startPosition = centre + new Vector3(-4.8f, 0, 0);
                s.startRotation = Quaternion.Euler(0f, 90f, 0f);
                break;
            case GameStatus.faceDirection.south:
                s.startPosition = centre + new Vector3(0, 0, 4.8f);
                s.startRotation = Quaternion.Euler(0f, 180f, 0f);
                break;
            case GameStatus.faceDirection.west:
                s.startPosition = centre + new Vector3(4.8f, 0, 0);
                s.startRotation = Quaternion.Euler(0f, 270f, 0f);
                break;
            default:
                s.startPosition = centre + new Vector3(0, 0, -4.8f);
                s.startRotation = Quaternion.Euler(0f, 0f, 0f);
                break;
        }
        s.startCoordinateRow = row;
        s.startCoordinateCol = col;
        s.startFaceDirection = face;
    }

    void setEnemies(int scene, params int[] ids)
    {
        sceneList[scene].enemyNum = ids.Length;
        for (int i = 1; i <= ids.Length; ++i)
            sceneList[scene].enemyId[i - 1] = ids[i - 1];
    }

    void setCell(int scene, int row, int col, int functionId, int coef)
    {
        sceneList[scene].cellFunctionId[row, col] = functionId;
        sceneList[scene].cellCoef[row, col] = coef;
    }

    // One page for each picture id given, the same picture behind and in front.
    StoryInfo setStory(int id, params int[] pictures)
    {
        StoryInfo story = storyList[id - 1];
        story.pages = pictures.Length;
        for (int i = 1; i <= pictures.Length; ++i)
            story.storyPageList[i - 1] = new StoryPage(pictures[i - 1], pictures[i - 1]);
        return story;
    }

    // Three phases at two thirds and one third of the HP, one hint group per choice and phase.
    // Rock hints use pictures 1 to 40, paper 41 to 80 and scissors 81 to 120; a reading shows
    // the phase's number of pictures and up to two more, scattered over the middle of the view.
    void setStage(int id, int hp, int trickMode)
    {
        StageInfo stage = stageList[id - 1];
        stage.enemyHP = hp;
        stage.phaseHPLine[0] = hp;
        stage.phaseHPLine[1] = hp * 2 / 3;
        stage.phaseHPLine[2] = hp / 3;
        for (int phase = 1; phase <= 3; ++phase)
        {
            stage.rockNum[phase - 1] = 1;
            stage.paperNum[phase - 1] = 1;
            stage.scissorNum[phase - 1] = 1;
            stage.trickMode[phase - 1] = (phase == 1) ? 0 : trickMode;
            setHints(stage.mindRock[phase - 1], 0, id, phase);
            setHints(stage.mindPaper[phase - 1], 40, id, phase);
            setHints(stage.mindScissor[phase - 1], 80, id, phase);
        }
    }

    void setAfterBattle(int id, int functionId, int coef)
    {
        stageList[id - 1].deleteAndSaveAfterBattle = false;
        stageList[id - 1].afterEventFunctionId = functionId;
        stageList[id - 1].afterEventCoef = coef;
    }

    void setHints(MindScene hints, int firstPicture, int stage, int phase)
    {
        hints.elementBasicNum = phase;
        hints.elementRandomNum = 2;
        for (int i = 1; i <= 10; ++i)
        {
            hints.elementSpriteId[i - 1] = firstPicture + (stage * 3 + phase + i) % 40 + 1;
            hints.positionXRange[i - 1] = new Vector2(-3f, 3f);
            hints.positionYRange[i - 1] = new Vector2(-1.5f, 1.5f);
        }
    }
}
