/*
 * Warp trap that stops the player (Mode 0) on entry and asks through the log which floor to warp
 * to. While the player stays on the tile, up and down change the target between 1 and FloorCount -
 * 1. Enter warps and back steps the player off; both set Mode back to 1, close the question and
 * clear Frag so the tile can fire again.
 */
using UnityEngine;

public class WarpTile : TrapSystem {

	private DungeonManager dungeonManager;
	private KeyControllor key;
	private GameManager gameManager;

	private int warpFloorCount;


	void Start() {
		dungeonManager = GameObject.Find("DungeonManager").GetComponent<DungeonManager>();
		key = GameObject.Find("KeyControllor").GetComponent<KeyControllor>();
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		Format("ワープ", "ワープできる", Resources.Load<Sprite>("Image/Tile/warpTile") );
		this.name = "Warp";
		Frag = false;
	}

	void OnTriggerEnter2D(Collider2D player) {
		if(player.tag == "Player" && !Frag) {
			player.gameObject.GetComponent<Player> ().Mode = 0;
			Frag = true;
			// Example: with FloorCount 5 the offer starts at 4, the highest floor that can be
			// chosen.
			warpFloorCount = gameManager.FloorCount - 1;
			logSystem.Enqueue("何階にワープしますか?   " + warpFloorCount + "階\n　Enterでワープ", "WarpQuestion");
		}
	}

	void OnTriggerStay2D(Collider2D player) {
		if(player.tag == "Player") {
			if(key.wDown() && warpFloorCount != gameManager.FloorCount-1) {
				// The count changes only when the log accepts the current value; the log is then
				// given the new value.
				if(logSystem.ChangeWrapFloorCount(warpFloorCount) ) {
					warpFloorCount++;
					logSystem.ChangeWrapFloorCount(warpFloorCount);
				}
				
			}
			if(key.sDown() && warpFloorCount != 1) {
				if(logSystem.ChangeWrapFloorCount(warpFloorCount) ) {
					warpFloorCount--;
					logSystem.ChangeWrapFloorCount(warpFloorCount);
				}
			}
			if(key.enter()) {
				dungeonManager.AddWarp();
				// Choosing 3 stores 2 in FloorCount before arrivalUpstar runs.
				warpFloorCount--;
				gameManager.FloorCount = warpFloorCount;
				gameManager.arrivalUpstar();
				player.gameObject.GetComponent<Player> ().Mode = 1;
				logSystem.FinishQuestion();
				Frag = false;
			}
			if(key.back()) {
				// Moves the player one unit down, off the tile, and copies the position into Pos
				// so both agree.
				player.gameObject.transform.Translate(0, -1f, 0);
				player.gameObject.GetComponent<Player> ().Pos = player.gameObject.transform.position;

				player.gameObject.GetComponent<Player> ().Mode = 1;
				logSystem.FinishQuestion();
				Frag = false;
			}
		}
	}
}
