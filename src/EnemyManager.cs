/*
 * Controls the colours of fifteen enemy sprites, one per fight stage, with index equal to stage id
 * minus one. Each frame it hides enemies marked gone, turns two sprites toward the camera in scene
 * 2, fades out a beaten enemy and runs its after-battle script, flashes the enemy being hit, and
 * runs one timed effect: a dark pulse or a read-mind fade.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	//GameObject 
	public GameObject[] enemyList = new GameObject[15];
	
	private float CD1 = 1;
	private float CD2 = 0;
	private float CD4 = 0;
	
	/// <summary>
	/// States of the timed effect that CD2 drives; only one runs at a time.
	/// </summary>
	enum transingStatus : int{
		notTransing = 0,
		sceneJumpBlacking = 1,
		readMindTransparenting = 2
	}
	
	private transingStatus ts1 = transingStatus.notTransing;
	
	private bool isdeleting = false;
	
	private float t = 0;
	/* Use this for initialization */
	void  Start ()
	{
		// Every enemy starts marked present; enemyExist is indexed like enemyList.
		for (int i = 1; i <= RPSConst.enemyNum; i++) {
			GameStatus.enemyExist [i - 1] = true;
		}
	}
	
	/* Update is called once per frame */
	void  Update ()
	{
		if (GameStatus.isLoadingEnemySprite) {
			for (int i = 1; i <= RPSConst.enemyNum; i++) {
				if (GameStatus.enemyExist [i - 1] == false) {
					enemyList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				}
			}
			GameStatus.isLoadingEnemySprite = false;
		}
		if (GameStatus.currentSceneId == 2) {
			enemyList [4].transform.rotation = GameStatus.currentCameraRotation;
			enemyList [5].transform.rotation = GameStatus.currentCameraRotation;
		}
		//20100520添加敌人消失 + 战斗后执行相应事件
		
		if (isdeleting == false) {
			// deleteEnemyBodyFlag holds a 1-based stage id, 0 meaning none. A stage set to delete
			// and save starts a one-second fade, is marked gone and is saved before the fade
			// plays.
			if (GameStatus.deleteEnemyBodyFlag > 0) {
				if (MapBank.myMap.stageList [GameStatus.deleteEnemyBodyFlag - 1].deleteAndSaveAfterBattle == true) {
					CD4 = 1;
					isdeleting = true;
					GameStatus.enemyExist [GameStatus.deleteEnemyBodyFlag - 1] = false;
					ScriptAction.saveGame ();
				}
				
				if (MapBank.myMap.stageList [GameStatus.deleteEnemyBodyFlag - 1].afterEventFunctionId > 0) {
					
					ScriptAction.doScriptAction (MapBank.myMap.stageList [GameStatus.deleteEnemyBodyFlag - 1].afterEventFunctionId,
					                            MapBank.myMap.stageList [GameStatus.deleteEnemyBodyFlag - 1].afterEventCoef);
					// A fading enemy keeps the flag until its fade ends.
					if (isdeleting == false) {
						GameStatus.deleteEnemyBodyFlag = 0;
					}
				}
			}
		} else {
			CD4 -= Time.deltaTime;
			// Alpha follows CD4 from 1 down to 0; the flag is cleared when the fade ends.
			if (CD4 >= 0) {
				enemyList [GameStatus.deleteEnemyBodyFlag - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, CD4);
			} else {
				enemyList [GameStatus.deleteEnemyBodyFlag - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				isdeleting = false;
				GameStatus.deleteEnemyBodyFlag = 0;
			}
		}
		
		
		
		
		//防止敌人颜色在被攻击之后出现问题
		if (GameStatus.enemyGetDamageFlag == true) {
			CD1 -= Time.deltaTime;
			if (CD1 > 0.5f) {
				// Three-argument Color sets alpha to 1; red and green drop to 0 over the first
				// half second, tinting the sprite blue, then return to 1.
				enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color ((CD1 - 0.5f) * 2, (CD1 - 0.5f) * 2, 1);
			} else if (CD1 > 0) {
				enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1 - CD1 * 2, 1 - CD1 * 2, 1);
			} else {
				CD1 = 1;
				GameStatus.enemyGetDamageFlag = false;
			}
		}
		//普遍存在的变暗效果
		if (ts1 == transingStatus.notTransing) {
			if (GameStatus.superBlackInLocked == true) {
				// Two-second pulse: colour falls from white to black over one second and returns
				// over the next; superBlackInLocked is not cleared here, so the pulse restarts
				// while it stays set.
				CD2 = 2;
				ts1 = transingStatus.sceneJumpBlacking;
			} else if (GameStatus.enemyTransparentStart == true) {
				// Other present enemies go transparent at once; the current one fades over a
				// timeline of waitSeconds t plus three seconds.
				t = MapBank.myMap.stageList [GameStatus.currentFightStageId - 1].waitSeconds;
				CD2 = t + 3f;
				for (int i = 1; i <= RPSConst.enemyNum; i++) {
					if (GameStatus.enemyExist [i - 1] == true && i != GameStatus.currentFightStageId) {
						enemyList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
					}
				}
				GameStatus.enemyTransparentStart = false;
				ts1 = transingStatus.readMindTransparenting;
			}
		} else {
			if (transingStatus.sceneJumpBlacking == ts1) {
				CD2 -= Time.deltaTime;
				if (CD2 >= 1) {
					for (int i = 1; i <= RPSConst.enemyNum; i++) {
						if (GameStatus.enemyExist [i - 1] == true) {
							enemyList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (CD2 - 1, CD2 - 1, CD2 - 1);
						}
					}
				} else if (CD2 >= 0) {
					for (int i = 1; i <= RPSConst.enemyNum; i++) {
						if (GameStatus.enemyExist [i - 1] == true) {
							enemyList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1 - CD2, 1 - CD2, 1 - CD2);
						}
					}
				} else {
					ts1 = transingStatus.notTransing;
				}
			} else if (ts1 == transingStatus.readMindTransparenting) {
				CD2 -= Time.deltaTime;
				// Example t 2: CD2 starts at 5; nothing changes until 4.5, alpha fades until 4,
				// holds until 1, rises until 0.5, then holds until CD2 drops below 0 and the
				// others are restored.
				if (CD2 < t + 2.5f) {
					if (CD2 >= t + 2f) {
						if (15 == GameStatus.currentFightStageId) {
							enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1 - (t + 2.5f - CD2) * 2);
						} else {
							// Stage 15 fades fully to 0 and comes back from 0; other stages stop
							// at 0.2, since 1 - 0.5 * 2 * 0.8 = 0.2.
							enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1 - (t + 2.5f - CD2) * 2 * 0.8f);
						}
					} else if (CD2 >= 1) {//升高颜色时停顿0.5s来显示颜色的改变
						if (15 == GameStatus.currentFightStageId) {
							enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
						}
					} else if (CD2 >= 0.5f) {
						if (15 == GameStatus.currentFightStageId) {
							enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (1 - CD2) * 2);
						} else {
							enemyList [GameStatus.currentFightStageId - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, (1 - CD2) * 2 * 0.8f + 0.2f);
						}
					} else if (CD2 < 0) {
						for (int i = 1; i <= RPSConst.enemyNum; i++) {
							if (GameStatus.enemyExist [i - 1] == true && i != GameStatus.currentFightStageId) {
								enemyList [i - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
							}
						}
						ts1 = transingStatus.notTransing;
					}
				}
			}
		}
	}
}
