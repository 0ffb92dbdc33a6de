/*
 * Manages the accessory slots the player carries and keeps three things in step: the string list
 * player.Accessory, the slot images in mainCanvas.accessory, and the behaviour component attached
 * to each slot image. FristFormat looks up the shared GameManager, MainCanvasManager and Player,
 * and it must run before any other method. Copy then remembers one pickup object, and PickUp or
 * Exchange writes it into a slot, shows it on the canvas, removes its minimap marker and destroys
 * it. The per-item switches all use the same 36 object names, so an object's name selects its
 * component type, display name, description and price. GetRandomResource and GetResource turn
 * either a floor-gated random roll or an index into a prefab loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no accessory data of its own. Slot contents live in player.Accessory (one name per slot
/// index) and in mainCanvas.accessory (one UI object per slot index), and the two must line up
/// index for index because every slot method indexes both with the same listNumber.
/// </summary>
public class AcceManager : MonoBehaviour {
	/// <summary>
	/// Canvas whose accessory array holds the slot UI objects; those objects' names double as the
	/// keys for DeleteComponent.
	/// </summary>
	MainCanvasManager mainCanvas;
	Player player;

	/// <summary>
	/// The pickup chosen by the last Copy call. PickUp and Exchange read its name and position and
	/// then destroy it, so a fresh Copy is needed before the next pickup.
	/// </summary>
	GameObject copyObject;
	/// <summary>
	/// Read only for FloorCount, which gates which items GetRandomResource may roll.
	/// </summary>
	GameManager gameManager;

	/// <summary>
	/// Resolves the three collaborators by scene object name ("GameManager", "MainCanvas") and by
	/// the "Player" tag. Every other method except AddComponent, GetAcceName, GetDescription,
	/// GetResource and GetPrice dereferences these fields, so this must run first.
	/// </summary>
	public void FristFormat () {
		gameManager = GameObject.Find ("GameManager").GetComponent <GameManager> ();
		mainCanvas = GameObject.Find ("MainCanvas").GetComponent <MainCanvasManager> ();
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent <Player> ();
	}

	/// <summary>
	/// Only stores the reference. Nothing is validated here, and the object is used later by PickUp
	/// or Exchange.
	/// </summary>
	public void Copy (GameObject accessoryObject) {
		copyObject = accessoryObject;
	}

	/// <summary>
	/// Appends the copied item as a new slot at the end of the list. For example, with two slots
	/// already filled the name lands at index 2, and 2 is passed to the canvas so the new slot
	/// image matches the list entry.
	/// </summary>
	public void PickUp () {
		player.Accessory.Add (copyObject.name);
		Debug.Log ("add:" + player.Accessory[player.Accessory.Count - 1]);

		// The slot index is read after Add, so Count - 1 is the index just written.
		mainCanvas.ReflectionAccessory (copyObject, player.Accessory.Count - 1);
		// The minimap marker is matched by the pickup's world position, so this call must come
		// before Delete destroys the object.
		GameObject.Find ("MiniMapSystem").GetComponent <MiniMapSystem> ().RemoveAccessory (copyObject.transform.position);
		Delete ();
	}

	/// <summary>
	/// Overwrites an existing slot index instead of growing the list. Unlike Exchange, it does not
	/// run DeleteComponent on the slot's current UI object first, so any component already on that
	/// object stays attached.
	/// </summary>
	public void PickUp (int listNumber) {
		player.Accessory[listNumber] = copyObject.name;
		Debug.Log ("add:" + player.Accessory[listNumber] + "num:" + listNumber);

		mainCanvas.ReflectionAccessory (copyObject, listNumber);
		GameObject.Find ("MiniMapSystem").GetComponent <MiniMapSystem> ().RemoveAccessory (copyObject.transform.position);
		Delete ();
	}

	/// <summary>
	/// Replaces the item in an occupied slot. The old slot's component is released and destroyed
	/// first, keyed by the slot UI object's current name, before the list entry and canvas image
	/// take the new item.
	/// </summary>
	public void Exchange (int listNumber) {
		// The UI object's name must still be the old item's key here. If it is "Accessory(Not)" or
		// any other unknown name, no case matches and nothing is released.
		DeleteComponent (mainCanvas.accessory [listNumber], mainCanvas.accessory [listNumber].name);

		player.Accessory[listNumber] = copyObject.name;

		mainCanvas.ReflectionAccessory (copyObject, listNumber);
		GameObject.Find ("MiniMapSystem").GetComponent <MiniMapSystem> ().RemoveAccessory (copyObject.transform.position);
		Delete ();
	}

	/// <summary>
	/// Destroys the copied pickup. copyObject still holds the reference afterwards, so a later
	/// PickUp without a new Copy would work on a destroyed object.
	/// </summary>
	void Delete(){
		Destroy (copyObject);
	}

	/// <summary>
	/// Empties a slot without shrinking the list, so the indices of the other slots stay stable.
	/// The component is released, the image is dimmed and cleared, and both the UI object and the
	/// list entry take the "Accessory(Not)" name.
	/// </summary>
	public void Remove (int listNumber) {
		DeleteComponent (mainCanvas.accessory [listNumber], mainCanvas.accessory [listNumber].name);

		// Color is a struct, so it is copied out, changed and written back. Changing the copy
		// alone would not affect the image.
		Color imageColor = mainCanvas.accessory [listNumber].GetComponent <Image>().color;
		// Sets alpha to 42/255, about 0.165, leaving the empty slot faintly visible while keeping
		// its RGB unchanged.
		imageColor.a = 42f / 255f;
		mainCanvas.accessory [listNumber].GetComponent <Image> ().color = imageColor;
		mainCanvas.accessory [listNumber].GetComponent <Image> ().sprite = null;

		// "Accessory(Not)" matches no case in any switch in this class. A later Remove or Exchange
		// on this slot therefore skips DeleteComponent, and GetPrice would return 0 for it.
		mainCanvas.accessory [listNumber].name = "Accessory(Not)";
		// Keeping a sentinel string instead of removing the entry means
		// HasAccessoryNumber("Accessory(Not)") counts the empty slots.
		player.Accessory[listNumber] = "Accessory(Not)";
	}

	/// <summary>
	/// Attaches the behaviour class whose type name equals acceName to target. A name outside the
	/// 36 keys adds nothing and raises no error.
	/// </summary>
	public void AddComponent (GameObject target, string acceName) {
		// These 36 keys are Tool01-07, Shoes01-05, Clothes01-05, Flower01-10 and Hat01-09. The
		// same list appears in DeleteComponent, GetAcceName, GetDescription, GetPrice and
		// GetResource, so adding an item means adding a case to each of them.
		switch (acceName) {
		case "Tool01":
			target.AddComponent <Tool01> ();
			break;
		case "Tool02":
			target.AddComponent <Tool02> ();
			break;
		case "Tool03":
			target.AddComponent <Tool03> ();
			break;
		case "Tool04":
			target.AddComponent <Tool04> ();
			break;
		case "Tool05":
			target.AddComponent <Tool05> ();
			break;
		case "Tool06":
			target.AddComponent <Tool06> ();
			break;
		case "Tool07":
			target.AddComponent <Tool07> ();
			break;
		case "Shoes01":
			target.AddComponent <Shoes01> ();
			break;
		case "Shoes02":
			target.AddComponent <Shoes02> ();
			break;
		case "Shoes03":
			target.AddComponent <Shoes03> ();
			break;
		case "Shoes04":
			target.AddComponent <Shoes04> ();
			break;
		case "Shoes05":
			target.AddComponent <Shoes05> ();
			break;
		case "Clothes01":
			target.AddComponent <Clothes01> ();
			break;
		case "Clothes02":
			target.AddComponent <Clothes02> ();
			break;
		case "Clothes03":
			target.AddComponent <Clothes03> ();
			break;
		case "Clothes04":
			target.AddComponent <Clothes04> ();
			break;
		case "Clothes05":
			target.AddComponent <Clothes05> ();
			break;
		case "Flower01":
			target.AddComponent <Flower01> ();
			break;
		case "Flower02":
			target.AddComponent <Flower02> ();
			break;
		case "Flower03":
			target.AddComponent <Flower03> ();
			break;
		case "Flower04":
			target.AddComponent <Flower04> ();
			break;
		case "Flower05":
			target.AddComponent <Flower05> ();
			break;
		case "Flower06":
			target.AddComponent <Flower06> ();
			break;
		case "Flower07":
			target.AddComponent <Flower07> ();
			break;
		case "Flower08":
			target.AddComponent <Flower08> ();
			break;
		case "Flower09":
			target.AddComponent <Flower09> ();
			break;
		case "Flower10":
			target.AddComponent <Flower10> ();
			break;
		case "Hat01":
			target.AddComponent <Hat01> ();
			break;
		case "Hat02":
			target.AddComponent <Hat02> ();
			break;
		case "Hat03":
			target.AddComponent <Hat03> ();
			break;
		case "Hat04":
			target.AddComponent <Hat04> ();
			break;
		case "Hat05":
			target.AddComponent <Hat05> ();
			break;
		case "Hat06":
			target.AddComponent <Hat06> ();
			break;
		case "Hat07":
			target.AddComponent <Hat07> ();
			break;
		case "Hat08":
			target.AddComponent <Hat08> ();
			break;
		case "Hat09":
			target.AddComponent <Hat09> ();
			break;
		}
	}

	/// <summary>
	/// Calls Release on the matching component before destroying it, so the item can undo its
	/// effect while the component is still intact. target must carry the component that matches
	/// acceName, because the result of GetComponent is dereferenced directly.
	/// </summary>
	void DeleteComponent (GameObject target, string acceName) {
		switch (acceName) {
		case "Tool01":
			target.GetComponent <Tool01> ().Release ();
			// Unity's Destroy on a component takes effect at the end of the frame, so the
			// component is still present for the rest of this frame.
			Destroy (target.GetComponent <Tool01> ());
			break;
		case "Tool02":
			target.GetComponent <Tool02> ().Release ();
			Destroy (target.GetComponent <Tool02> ());
			break;
		case "Tool03":
			target.GetComponent <Tool03> ().Release ();
			Destroy (target.GetComponent <Tool03> ());
			break;
		case "Tool04":
			target.GetComponent <Tool04> ().Release ();
			Destroy (target.GetComponent <Tool04> ());
			break;
		case "Tool05":
			target.GetComponent <Tool05> ().Release ();
			Destroy (target.GetComponent <Tool05> ());
			break;
		case "Tool06":
			target.GetComponent <Tool06> ().Release ();
			Destroy (target.GetComponent <Tool06> ());
			break;
		case "Tool07":
			target.GetComponent <Tool07> ().Release ();
			Destroy (target.GetComponent <Tool07> ());
			break;
		case "Shoes01":
			target.GetComponent <Shoes01> ().Release ();
			Destroy (target.GetComponent <Shoes01> ());
			break;
		case "Shoes02":
			target.GetComponent <Shoes02> ().Release ();
			Destroy (target.GetComponent <Shoes02> ());
			break;
		case "Shoes03":
			target.GetComponent <Shoes03> ().Release ();
			Destroy (target.GetComponent <Shoes03> ());
			break;
		case "Shoes04":
			target.GetComponent <Shoes04> ().Release ();
			Destroy (target.GetComponent <Shoes04> ());
			break;
		case "Shoes05":
			target.GetComponent <Shoes05> ().Release ();
			Destroy (target.GetComponent <Shoes05> ());
			break;
		case "Clothes01":
			target.GetComponent <Clothes01> ().Release ();
			Destroy (target.GetComponent <Clothes01> ());
			break;
		case "Clothes02":
			target.GetComponent <Clothes02> ().Release ();
			Destroy (target.GetComponent <Clothes02> ());
			break;
		case "Clothes03":
			target.GetComponent <Clothes03> ().Release ();
			Destroy (target.GetComponent <Clothes03> ());
			break;
		case "Clothes04":
			target.GetComponent <Clothes04> ().Release ();
			Destroy (target.GetComponent <Clothes04> ());
			break;
		case "Clothes05":
			target.GetComponent <Clothes05> ().Release ();
			Destroy (target.GetComponent <Clothes05> ());
			break;
		case "Flower01":
			target.GetComponent <Flower01> ().Release ();
			Destroy (target.GetComponent <Flower01> ());
			break;
		case "Flower02":
			target.GetComponent <Flower02> ().Release ();
			Destroy (target.GetComponent <Flower02> ());
			break;
		case "Flower03":
			target.GetComponent <Flower03> ().Release ();
			Destroy (target.GetComponent <Flower03> ());
			break;
		case "Flower04":
			target.GetComponent <Flower04> ().Release ();
			Destroy (target.GetComponent <Flower04> ());
			break;
		case "Flower05":
			target.GetComponent <Flower05> ().Release ();
			Destroy (target.GetComponent <Flower05> ());
			break;
		case "Flower06":
			target.GetComponent <Flower06> ().Release ();
			Destroy (target.GetComponent <Flower06> ());
			break;
		case "Flower07":
			target.GetComponent <Flower07> ().Release ();
			Destroy (target.GetComponent <Flower07> ());
			break;
		case "Flower08":
			target.GetComponent <Flower08> ().Release ();
			Destroy (target.GetComponent <Flower08> ());
			break;
		case "Flower09":
			target.GetComponent <Flower09> ().Release ();
			Destroy (target.GetComponent <Flower09> ());
			break;
		case "Flower10":
			target.GetComponent <Flower10> ().Release ();
			Destroy (target.GetComponent <Flower10> ());
			break;
		case "Hat01":
			target.GetComponent <Hat01> ().Release ();
			Destroy (target.GetComponent <Hat01> ());
			break;
		case "Hat02":
			target.GetComponent <Hat02> ().Release ();
			Destroy (target.GetComponent <Hat02> ());
			break;
		case "Hat03":
			target.GetComponent <Hat03> ().Release ();
			Destroy (target.GetComponent <Hat03> ());
			break;
		case "Hat04":
			target.GetComponent <Hat04> ().Release ();
			Destroy (target.GetComponent <Hat04> ());
			break;
		case "Hat05":
			target.GetComponent <Hat05> ().Release ();
			Destroy (target.GetComponent <Hat05> ());
			break;
		case "Hat06":
			target.GetComponent <Hat06> ().Release ();
			Destroy (target.GetComponent <Hat06> ());
			break;
		case "Hat07":
			target.GetComponent <Hat07> ().Release ();
			Destroy (target.GetComponent <Hat07> ());
			break;
		case "Hat08":
			target.GetComponent <Hat08> ().Release ();
			Destroy (target.GetComponent <Hat08> ());
			break;
		case "Hat09":
			target.GetComponent <Hat09> ().Release ();
			Destroy (target.GetComponent <Hat09> ());
			break;
		}
	}

	/// <summary>
	/// Maps the object's name to its component and returns that component's AcceName. The object's
	/// name must equal one of the 36 keys exactly; otherwise the result is null.
	/// </summary>
	public string GetAcceName (GameObject acceObject) {
		string acceName = null;

		// The switch is on the GameObject's name, not on the components it carries. A renamed
		// object, or one whose name gained a suffix, falls through every case.
		switch (acceObject.name) {
		case "Tool01":
			acceName = acceObject.GetComponent <Tool01> ().AcceName;
			break;
		case "Tool02":
			acceName = acceObject.GetComponent <Tool02> ().AcceName;
			break;
		case "Tool03":
			acceName = acceObject.GetComponent <Tool03> ().AcceName;
			break;
		case "Tool04":
			acceName = acceObject.GetComponent <Tool04> ().AcceName;
			break;
		case "Tool05":
			acceName = acceObject.GetComponent <Tool05> ().AcceName;
			break;
		case "Tool06":
			acceName = acceObject.GetComponent <Tool06> ().AcceName;
			break;
		case "Tool07":
			acceName = acceObject.GetComponent <Tool07> ().AcceName;
			break;
		case "Shoes01":
			acceName = acceObject.GetComponent <Shoes01> ().AcceName;
			break;
		case "Shoes02":
			acceName = acceObject.GetComponent <Shoes02> ().AcceName;
			break;
		case "Shoes03":
			acceName = acceObject.GetComponent <Shoes03> ().AcceName;
			break;
		case "Shoes04":
			acceName = acceObject.GetComponent <Shoes04> ().AcceName;
			break;
		case "Shoes05":
			acceName = acceObject.GetComponent <Shoes05> ().AcceName;
			break;
		case "Clothes01":
			acceName = acceObject.GetComponent <Clothes01> ().AcceName;
			break;
		case "Clothes02":
			acceName = acceObject.GetComponent <Clothes02> ().AcceName;
			break;
		case "Clothes03":
			acceName = acceObject.GetComponent <Clothes03> ().AcceName;
			break;
		case "Clothes04":
			acceName = acceObject.GetComponent <Clothes04> ().AcceName;
			break;
		case "Clothes05":
			acceName = acceObject.GetComponent <Clothes05> ().AcceName;
			break;
		case "Flower01":
			acceName = acceObject.GetComponent <Flower01> ().AcceName;
			break;
		case "Flower02":
			acceName = acceObject.GetComponent <Flower02> ().AcceName;
			break;
		case "Flower03":
			acceName = acceObject.GetComponent <Flower03> ().AcceName;
			break;
		case "Flower04":
			acceName = acceObject.GetComponent <Flower04> ().AcceName;
			break;
		case "Flower05":
			acceName = acceObject.GetComponent <Flower05> ().AcceName;
			break;
		case "Flower06":
			acceName = acceObject.GetComponent <Flower06> ().AcceName;
			break;
		case "Flower07":
			acceName = acceObject.GetComponent <Flower07> ().AcceName;
			break;
		case "Flower08":
			acceName = acceObject.GetComponent <Flower08> ().AcceName;
			break;
		case "Flower09":
			acceName = acceObject.GetComponent <Flower09> ().AcceName;
			break;
		case "Flower10":
			acceName = acceObject.GetComponent <Flower10> ().AcceName;
			break;
		case "Hat01":
			acceName = acceObject.GetComponent <Hat01> ().AcceName;
			break;
		case "Hat02":
			acceName = acceObject.GetComponent <Hat02> ().AcceName;
			break;
		case "Hat03":
			acceName = acceObject.GetComponent <Hat03> ().AcceName;
			break;
		case "Hat04":
			acceName = acceObject.GetComponent <Hat04> ().AcceName;
			break;
		case "Hat05":
			acceName = acceObject.GetComponent <Hat05> ().AcceName;
			break;
		case "Hat06":
			acceName = acceObject.GetComponent <Hat06> ().AcceName;
			break;
		case "Hat07":
			acceName = acceObject.GetComponent <Hat07> ().AcceName;
			break;
		case "Hat08":
			acceName = acceObject.GetComponent <Hat08> ().AcceName;
			break;
		case "Hat09":
			acceName = acceObject.GetComponent <Hat09> ().AcceName;
			break;
		}

		return acceName;
	}

	/// <summary>
	/// Same lookup as GetAcceName but returns the Explanation text. An unknown name yields null, so
	/// callers that display it should expect that.
	/// </summary>
	public string GetDescription (GameObject acceObject) {
		string description = null;

		switch (acceObject.name) {
		case "Tool01":
			description = acceObject.GetComponent <Tool01> ().Explanation;
			break;
		case "Tool02":
			description = acceObject.GetComponent <Tool02> ().Explanation;
			break;
		case "Tool03":
			description = acceObject.GetComponent <Tool03> ().Explanation;
			break;
		case "Tool04":
			description = acceObject.GetComponent <Tool04> ().Explanation;
			break;
		case "Tool05":
			description = acceObject.GetComponent <Tool05> ().Explanation;
			break;
		case "Tool06":
			description = acceObject.GetComponent <Tool06> ().Explanation;
			break;
		case "Tool07":
			description = acceObject.GetComponent <Tool07> ().Explanation;
			break;
		case "Shoes01":
			description = acceObject.GetComponent <Shoes01> ().Explanation;
			break;
		case "Shoes02":
			description = acceObject.GetComponent <Shoes02> ().Explanation;
			break;
		case "Shoes03":
			description = acceObject.GetComponent <Shoes03> ().Explanation;
			break;
		case "Shoes04":
			description = acceObject.GetComponent <Shoes04> ().Explanation;
			break;
		case "Shoes05":
			description = acceObject.GetComponent <Shoes05> ().Explanation;
			break;
		case "Clothes01":
			description = acceObject.GetComponent <Clothes01> ().Explanation;
			break;
		case "Clothes02":
			description = acceObject.GetComponent <Clothes02> ().Explanation;
			break;
		case "Clothes03":
			description = acceObject.GetComponent <Clothes03> ().Explanation;
			break;
		case "Clothes04":
			description = acceObject.GetComponent <Clothes04> ().Explanation;
			break;
		case "Clothes05":
			description = acceObject.GetComponent <Clothes05> ().Explanation;
			break;
		case "Flower01":
			description = acceObject.GetComponent <Flower01> ().Explanation;
			break;
		case "Flower02":
			description = acceObject.GetComponent <Flower02> ().Explanation;
			break;
		case "Flower03":
			description = acceObject.GetComponent <Flower03> ().Explanation;
			break;
		case "Flower04":
			description = acceObject.GetComponent <Flower04> ().Explanation;
			break;
		case "Flower05":
			description = acceObject.GetComponent <Flower05> ().Explanation;
			break;
		case "Flower06":
			description = acceObject.GetComponent <Flower06> ().Explanation;
			break;
		case "Flower07":
			description = acceObject.GetComponent <Flower07> ().Explanation;
			break;
		case "Flower08":
			description = acceObject.GetComponent <Flower08> ().Explanation;
			break;
		case "Flower09":
			description = acceObject.GetComponent <Flower09> ().Explanation;
			break;
		case "Flower10":
			description = acceObject.GetComponent <Flower10> ().Explanation;
			break;
		case "Hat01":
			description = acceObject.GetComponent <Hat01> ().Explanation;
			break;
		case "Hat02":
			description = acceObject.GetComponent <Hat02> ().Explanation;
			break;
		case "Hat03":
			description = acceObject.GetComponent <Hat03> ().Explanation;
			break;
		case "Hat04":
			description = acceObject.GetComponent <Hat04> ().Explanation;
			break;
		case "Hat05":
			description = acceObject.GetComponent <Hat05> ().Explanation;
			break;
		case "Hat06":
			description = acceObject.GetComponent <Hat06> ().Explanation;
			break;
		case "Hat07":
			description = acceObject.GetComponent <Hat07> ().Explanation;
			break;
		case "Hat08":
			description = acceObject.GetComponent <Hat08> ().Explanation;
			break;
		case "Hat09":
			description = acceObject.GetComponent <Hat09> ().Explanation;
			break;
		}

		return description;
	}

	//ランダムに生成する
	public GameObject GetRandomResource () {
		// Stays null only if Resources.Load finds no GameObject at the chosen path, because every
		// category and index below assigns it.
		GameObject carryObjects = null;

		// Unity's integer Random.Range excludes its upper bound, so this yields 0-4: Shoes, Tool,
		// Flower, Clothes, Hat.
		int categoryNumber = Random.Range (0, 5);
		// Below floor 20, Tool (1) is re-rolled until another category comes up. Re-rolling over a
		// uniform range leaves the other four equally likely, so Shoes, Flower, Clothes and Hat
		// each get 1/4 instead of 1/5.
		if (gameManager.FloorCount < 20 && categoryNumber == 1) {
			while (categoryNumber == 1) {
				categoryNumber = Random.Range (0, 5);
			}
		}
		switch (categoryNumber) {
		case 0://Shoes
			// 0-4 maps directly to Shoes01-Shoes05.
			int shoesNumber = Random.Range (0, 5);
			if (shoesNumber == 0) {
				carryObjects = Resources.Load ("Accessory/Shoes/Shoes01") as GameObject;
			}
			if (shoesNumber == 1) {
				carryObjects = Resources.Load ("Accessory/Shoes/Shoes02") as GameObject;
			}
			if (shoesNumber == 2) {
				carryObjects = Resources.Load ("Accessory/Shoes/Shoes03") as GameObject;
			}
			if (shoesNumber == 3) {
				carryObjects = Resources.Load ("Accessory/Shoes/Shoes04") as GameObject;
			}
			if (shoesNumber == 4) {
				carryObjects = Resources.Load ("Accessory/Shoes/Shoes05") as GameObject;
			}
			break;
		case 1://Tool
			// 0-6 maps to Tool01-Tool07. This branch is reached only on floor 20 or higher.
			int toolNumber = Random.Range (0, 7);
			if(toolNumber == 0){
				carryObjects = Resources.Load ("Accessory/Tool/Tool01") as GameObject;
			}
			if(toolNumber == 1){
				carryObjects = Resources.Load ("Accessory/Tool/Tool02") as GameObject;
			}
			if(toolNumber == 2){
				carryObjects = Resources.Load ("Accessory/Tool/Tool03") as GameObject;
			}
			if(toolNumber == 3){
				carryObjects = Resources.Load ("Accessory/Tool/Tool04") as GameObject;
			}
			if(toolNumber == 4){
				carryObjects = Resources.Load ("Accessory/Tool/Tool05") as GameObject;
			}
			if(toolNumber == 5){
				carryObjects = Resources.Load ("Accessory/Tool/Tool06") as GameObject;
			}
			if(toolNumber == 6){
				carryObjects = Resources.Load ("Accessory/Tool/Tool07") as GameObject;
			}
			break;

		case 2://Flower
			// Rolls 0-9 for Flower01-Flower10. The three checks below remap some results when
			// FloorCount is under 10.
			int flowerNumber = Random.Range (0, 10);
			// Below floor 10, 7 (Flower08) becomes 5 (Flower06) and 8 (Flower09) becomes 6
			// (Flower07). These checks run in order, and 5 and 6 are not touched again by the 3/4
			// check.
			if (flowerNumber == 7 && gameManager.FloorCount < 10) {
				flowerNumber = 5;
			}
			if (flowerNumber == 8 && gameManager.FloorCount < 10) {
				flowerNumber = 6;
			}
			// Below floor 10, 3 and 4 (Flower04, Flower05) are re-rolled once into 0-2. Traced
			// out, a low floor gives Flower01, Flower02 and Flower03 1/6 each, Flower06 and
			// Flower07 2/10 each, Flower10 1/10, and never Flower04, Flower05, Flower08 or
			// Flower09.
			if (flowerNumber == 3 || flowerNumber == 4) {
				if (gameManager.FloorCount < 10) {
					flowerNumber = Random.Range (0, 3);
				}
			}
			if (flowerNumber == 0) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower01") as GameObject;
			}
			if (flowerNumber == 1) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower02") as GameObject;
			}
			if (flowerNumber == 2) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower03") as GameObject;
			}
			if (flowerNumber == 3) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower04") as GameObject;
			}
			if (flowerNumber == 4) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower05") as GameObject;
			}
			if (flowerNumber == 5) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower06") as GameObject;
			}
			if (flowerNumber == 6) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower07") as GameObject;
			}
			if (flowerNumber == 7) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower08") as GameObject;
			}
			if (flowerNumber == 8) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower09") as GameObject;
			}
			if (flowerNumber == 9) {
				carryObjects = Resources.Load ("Accessory/Flower/Flower10") as GameObject;
			}
			break;

		case 3://Clothes
			// 0-4 maps to Clothes01-Clothes05, with no floor restriction.
			int clothesNumber = Random.Range (0, 5);
			if (clothesNumber == 0) {
				carryObjects = Resources.Load ("Accessory/Clothes/Clothes01") as GameObject;
			}
			if (clothesNumber == 1) {
				carryObjects = Resources.Load ("Accessory/Clothes/Clothes02") as GameObject;
			}
			if (clothesNumber == 2) {
				carryObjects = Resources.Load ("Accessory/Clothes/Clothes03") as GameObject;
			}
			if (clothesNumber == 3) {
				carryObjects = Resources.Load ("Accessory/Clothes/Clothes04") as GameObject;
			}
			if (clothesNumber == 4) {
				carryObjects = Resources.Load ("Accessory/Clothes/Clothes05") as GameObject;
			}
			break;
		case 4://Hat
			// 0-8 maps to Hat01-Hat09, with no floor restriction.
			int hatNumber = Random.Range (0, 9);
			if (hatNumber == 0) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat01") as GameObject;
			}
			if (hatNumber == 1) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat02") as GameObject;
			}
			if (hatNumber == 2) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat03") as GameObject;
			}
			if (hatNumber == 3) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat04") as GameObject;
			}
			if (hatNumber == 4) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat05") as GameObject;
			}
			if (hatNumber == 5) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat06") as GameObject;
			}
			if (hatNumber == 6) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat07") as GameObject;
			}
			if (hatNumber == 7) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat08") as GameObject;
			}
			if (hatNumber == 8) {
				carryObjects = Resources.Load ("Accessory/Hat/Hat09") as GameObject;
			}
			break;
		}

		// Returns the prefab itself, not an instance. The caller is left to instantiate it.
		return carryObjects;
	}

	//指定ナンバーから生成する
	public GameObject GetResource (int num) {
		// Index layout is 0-4 Shoes, 5-11 Tool, 12-21 Flower, 22-26 Clothes and 27-35 Hat, one
		// slot for each of the 36 keys. Unlike GetRandomResource, no floor gating applies.
		GameObject carryObjects = null;

		// Any index above 35 is clamped to 35, so 40 loads Hat09. A negative index is not clamped;
		// it matches no case, and the method returns null.
		if (num > 35) {
			num = 35;
		}

		switch (num) {
		case 0:
			carryObjects = Resources.Load ("Accessory/Shoes/Shoes01") as GameObject;
			break;
		case 1:
			carryObjects = Resources.Load ("Accessory/Shoes/Shoes02") as GameObject;
			break;
		case 2:
			carryObjects = Resources.Load ("Accessory/Shoes/Shoes03") as GameObject;
			break;
		case 3:
			carryObjects = Resources.Load ("Accessory/Shoes/Shoes04") as GameObject;
			break;
		case 4:
			carryObjects = Resources.Load ("Accessory/Shoes/Shoes05") as GameObject;
			break;

		case 5:
			carryObjects = Resources.Load ("Accessory/Tool/Tool01") as GameObject;
			break;
		case 6:
			carryObjects = Resources.Load ("Accessory/Tool/Tool02") as GameObject;
			break;
		case 7:
			carryObjects = Resources.Load ("Accessory/Tool/Tool03") as GameObject;
			break;
		case 8:
			carryObjects = Resources.Load ("Accessory/Tool/Tool04") as GameObject;
			break;
		case 9:
			carryObjects = Resources.Load ("Accessory/Tool/Tool05") as GameObject;
			break;
		case 10:
			carryObjects = Resources.Load ("Accessory/Tool/Tool06") as GameObject;
			break;
		case 11:
			carryObjects = Resources.Load ("Accessory/Tool/Tool07") as GameObject;
			break;

		case 12:
			carryObjects = Resources.Load ("Accessory/Flower/Flower01") as GameObject;
			break;
		case 13:
			carryObjects = Resources.Load ("Accessory/Flower/Flower02") as GameObject;
			break;
		case 14:
			carryObjects = Resources.Load ("Accessory/Flower/Flower03") as GameObject;
			break;
		case 15:
			carryObjects = Resources.Load ("Accessory/Flower/Flower04") as GameObject;
			break;
		case 16:
			carryObjects = Resources.Load ("Accessory/Flower/Flower05") as GameObject;
			break;
		case 17:
			carryObjects = Resources.Load ("Accessory/Flower/Flower06") as GameObject;
			break;
		case 18:
			carryObjects = Resources.Load ("Accessory/Flower/Flower07") as GameObject;
			break;
		case 19:
			carryObjects = Resources.Load ("Accessory/Flower/Flower08") as GameObject;
			break;
		case 20:
			carryObjects = Resources.Load ("Accessory/Flower/Flower09") as GameObject;
			break;
		case 21:
			carryObjects = Resources.Load ("Accessory/Flower/Flower10") as GameObject;
			break;

		case 22:
			carryObjects = Resources.Load ("Accessory/Clothes/Clothes01") as GameObject;
			break;
		case 23:
			carryObjects = Resources.Load ("Accessory/Clothes/Clothes02") as GameObject;
			break;
		case 24:
			carryObjects = Resources.Load ("Accessory/Clothes/Clothes03") as GameObject;
			break;
		case 25:
			carryObjects = Resources.Load ("Accessory/Clothes/Clothes04") as GameObject;
			break;
		case 26:
			carryObjects = Resources.Load ("Accessory/Clothes/Clothes05") as GameObject;
			break;
		case 27:
			carryObjects = Resources.Load ("Accessory/Hat/Hat01") as GameObject;
			break;
		case 28:
			carryObjects = Resources.Load ("Accessory/Hat/Hat02") as GameObject;
			break;
		case 29:
			carryObjects = Resources.Load ("Accessory/Hat/Hat03") as GameObject;
			break;
		case 30:
			carryObjects = Resources.Load ("Accessory/Hat/Hat04") as GameObject;
			break;
		case 31:
			carryObjects = Resources.Load ("Accessory/Hat/Hat05") as GameObject;
			break;
		case 32:
			carryObjects = Resources.Load ("Accessory/Hat/Hat06") as GameObject;
			break;
		case 33:
			carryObjects = Resources.Load ("Accessory/Hat/Hat07") as GameObject;
			break;
		case 34:
			carryObjects = Resources.Load ("Accessory/Hat/Hat08") as GameObject;
			break;
		case 35:
			carryObjects = Resources.Load ("Accessory/Hat/Hat09") as GameObject;
			break;
		}

		return carryObjects;
	}

	public int GetPrice(GameObject acceObject){//accesory、名前から値段取得
		// Returns directly from each case, so no local variable is needed. An unknown name,
		// including "Accessory(Not)", prices at 0.
		switch (acceObject.name) {
		case "Tool01":
			return acceObject.GetComponent <Tool01> ().Price;
		case "Tool02":
			return acceObject.GetComponent <Tool02> ().Price;
		case "Tool03":
			return acceObject.GetComponent <Tool03> ().Price;
		case "Tool04":
			return acceObject.GetComponent <Tool04> ().Price;
		case "Tool05":
			return acceObject.GetComponent <Tool05> ().Price;
		case "Tool06":
			return acceObject.GetComponent <Tool06> ().Price;
		case "Tool07":
			return acceObject.GetComponent <Tool07> ().Price;
		case "Shoes01":
			return acceObject.GetComponent <Shoes01> ().Price;
		case "Shoes02":
			return acceObject.GetComponent <Shoes02> ().Price;
		case "Shoes03":
			return acceObject.GetComponent <Shoes03> ().Price;
		case "Shoes04":
			return acceObject.GetComponent <Shoes04> ().Price;
		case "Shoes05":
			return acceObject.GetComponent <Shoes05> ().Price;
		case "Clothes01":
			return acceObject.GetComponent <Clothes01> ().Price;
		case "Clothes02":
			return acceObject.GetComponent <Clothes02> ().Price;
		case "Clothes03":
			return acceObject.GetComponent <Clothes03> ().Price;
		case "Clothes04":
			return acceObject.GetComponent <Clothes04> ().Price;
		case "Clothes05":
			return acceObject.GetComponent <Clothes05> ().Price;
		case "Flower01":
			return acceObject.GetComponent <Flower01> ().Price;
		case "Flower02":
			return acceObject.GetComponent <Flower02> ().Price;
		case "Flower03":
			return acceObject.GetComponent <Flower03> ().Price;
		case "Flower04":
			return acceObject.GetComponent <Flower04> ().Price;
		case "Flower05":
			return acceObject.GetComponent <Flower05> ().Price;
		case "Flower06":
			return acceObject.GetComponent <Flower06> ().Price;
		case "Flower07":
			return acceObject.GetComponent <Flower07> ().Price;
		case "Flower08":
			return acceObject.GetComponent <Flower08> ().Price;
		case "Flower09":
			return acceObject.GetComponent <Flower09> ().Price;
		case "Flower10":
			return acceObject.GetComponent <Flower10> ().Price;
		case "Hat01":
			return acceObject.GetComponent <Hat01> ().Price;
		case "Hat02":
			return acceObject.GetComponent <Hat02> ().Price;
		case "Hat03":
			return acceObject.GetComponent <Hat03> ().Price;
		case "Hat04":
			return acceObject.GetComponent <Hat04> ().Price;
		case "Hat05":
			return acceObject.GetComponent <Hat05> ().Price;
		case "Hat06":
			return acceObject.GetComponent <Hat06> ().Price;
		case "Hat07":
			return acceObject.GetComponent <Hat07> ().Price;
		case "Hat08":
			return acceObject.GetComponent <Hat08> ().Price;
		case "Hat09":
			return acceObject.GetComponent <Hat09> ().Price;
		default:
			return 0;
		}
	}

	public void Effect(string acceName){
		// Calls EffectAccessory once for each slot holding acceName, passing that slot's index.
		// For example, Hat01 in slots 0 and 3 triggers calls for 0 and then 3.
		for (int i = 0; i < player.Accessory.Count; i++) {
			if (player.Accessory [i] == acceName) {
				mainCanvas.EffectAccessory (i, acceName);
				// For Tool01, Tool04, Tool05, Tool06 and Tool07 the loop stops after the first
				// matching slot. If Tool01 sits in slots 1 and 2, only slot 1 is passed, so
				// duplicates of these tools trigger once.
				if (acceName == "Tool01") {
					break;
				}
				if (acceName == "Tool04") {
					break;
				}
				if (acceName == "Tool05" || acceName == "Tool06" || acceName == "Tool07") {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Exact, case-sensitive string comparison against the slot names. It returns on the first
	/// match and gives false for an empty list.
	/// </summary>
	public bool HasAccessory(string acceName){
		for (int i = 0; i < player.Accessory.Count; i++) {
			if (player.Accessory[i] == acceName) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Counts every slot whose name equals acceName, duplicates included. An empty list gives 0.
	/// </summary>
	public int HasAccessoryNumber(string acceName){
		int count = 0;
		for (int i = 0; i < player.Accessory.Count; i++) {
			if (player.Accessory[i] == acceName) {
				count++;
			}
		}

		return count;
	}
}
