/*
 * Holds the visitor's dressing and room-item builders and builds the items of one room at a time.
 * Start builds the living room; Kitchen, Bathroom and Room build theirs when called. Each room
 * method calls Create on every item of that room, then sets the room's static flag, which makes
 * later calls of that method do nothing.
 */
using UnityEngine;

/// <summary>
/// The visitor's rooms: each one is built from the rolled indices the first time it is shown.
/// </summary>
public class VisitorCustom : MonoBehaviour {

	public VisitorDressingSkin dressingSkin;
	public VisitorDressingHat dressingHat;
	public VisitorDressingEyes dressingEyes;
	public VisitorDressingCloth dressingCloth;
	public VisitorDressingGlasses dressingGlasses;

	public VisitorLivingSky livingSky;
	public VisitorLivingGround livingGround;
	public VisitorLivingCarpet livingCarpet;
	public VisitorLivingLeft livingLeft;
	public VisitorLivingRight livingRight;

	public VisitorKitchenWall kitchenWall;
	public VisitorKitchenFridge kitchenFridge;
	public VisitorKitchenTable kitchenTable;
	public VisitorKitchenWindow kitchenWindow;

	public VisitorBathroomWall bathroomWall;
	public VisitorBathroomGround bathroomGround;
	public VisitorBathroomCarpet bathroomCarpet;
	public VisitorBathroomMirror bathroomMirror;
	public VisitorBathroomTowel bathroomTowel;

	public VisitorRoomWall roomWall;
	public VisitorRoomShelf roomShelf;
	public VisitorRoomPillow roomPillow;
	public VisitorRoomBed roomBed;
	public VisitorRoomLamp roomLamp;

	/// <summary>
	/// These flags are static, so they are shared by every instance and kept across scene loads. A
	/// later VisitorCustom with new item objects skips any room that is already flagged.
	/// </summary>
	public static bool isVisitorLivingCreated;
	public static bool isVisitorKitchenCreated;
	public static bool isVisitorBathroomCreated;
	public static bool isVisitorRoomCreated;

	void Start () {
		Living();
	}

	public void Living () {
		if (!isVisitorLivingCreated) {
			livingSky.Create();
			livingGround.Create();
			livingCarpet.Create();
			livingLeft.Create();
			livingRight.Create();
			// The flag is set only after every Create has returned. If one throws, the flag stays
			// false and a later call retries, while items already added are skipped by their own
			// Prefab check.
			isVisitorLivingCreated = true;
		}
	}

	public void Kitchen () {
		if (!isVisitorKitchenCreated) {
			kitchenWall.Create();
			kitchenFridge.Create();
			kitchenTable.Create();
			kitchenWindow.Create();
			isVisitorKitchenCreated = true;
		}
	}

	public void Bathroom () {
		if (!isVisitorBathroomCreated) {
			bathroomWall.Create();
			bathroomGround.Create();
			bathroomCarpet.Create();
			bathroomMirror.Create();
			bathroomTowel.Create();
			isVisitorBathroomCreated = true;
		}
	}

	public void Room () {
		if (!isVisitorRoomCreated) {
			roomWall.Create();
			roomShelf.Create();
			roomPillow.Create();
			roomBed.Create();
			roomLamp.Create();
			isVisitorRoomCreated = true;
		}
	}
}
