/*
 * Builds the visitor scene in code: a visitor with body and eyes renderers, four rooms of which
 * only the living room starts active, a VisitorCustom holding one slot per dressing part and room
 * item, and a VisitorManager wired to the reward menu, flags and like label. Every slot is made
 * through Slot. Buttons reach the managers by method name through SendMessage with
 * DontRequireReceiver, so a tap whose method the target lacks does nothing.
 */
using UnityEngine;

/// <summary>
/// The Visit_Player scene: a visitor dressed and housed from the player's level, its flag and likes.
/// </summary>
public class VisitScene : SceneBuilder
{
	/// <summary>
	/// Every slot starts from this table. Slot gives each slot its own clone, so a slot that
	/// changes its array leaves the other slots and this table unchanged.
	/// </summary>
	static readonly int[] LevelRequired = { 0, 1, 2, 3, 5, 8 };

	public override void Build()
	{
		GameObject visitor = Obj("Visitor");
		VisitorCharacterManager characterManager = Add<VisitorCharacterManager>("VisitorCharacterManager");
		characterManager.characterManagerGO = characterManager;
		characterManager.skin = Add<SkinnedMeshRenderer>("Visitor Body", true, visitor);
		characterManager.skin.materials = new[] { new Material { name = "Skin" }, new Material { name = "Cloth" } };
		characterManager.eyes = Add<SkinnedMeshRenderer>("Visitor Eyes", true, visitor);
		characterManager.eyes.materials = new[] { new Material { name = "Eyes" } };
		Add<VisitorLevelManager>("VisitorLevelManager");

		// The index order matters: rooms[i] pairs with roomMethods[i] in the button loop. Only the
		// living room is active at first.
		GameObject[] rooms = { Obj("Room - Living"), Obj("Room - Kitchen", false), Obj("Room - Bathroom", false), Obj("Room - Bedroom", false) };
		VisitorCustom custom = Add<VisitorCustom>("VisitorCustom");
		characterManager.custom = custom;
		// The skin, eyes and cloth slots sit directly on the visitor, while the hat and glasses
		// each get their own child object under it.
		custom.dressingSkin = Slot<VisitorDressingSkin>(visitor);
		custom.dressingHat = Slot<VisitorDressingHat>(Obj("Visitor Hat", true, visitor));
		custom.dressingEyes = Slot<VisitorDressingEyes>(visitor);
		custom.dressingCloth = Slot<VisitorDressingCloth>(visitor);
		custom.dressingGlasses = Slot<VisitorDressingGlasses>(Obj("Visitor Glasses", true, visitor));
		custom.livingSky = Slot<VisitorLivingSky>(rooms[0]);
		custom.livingGround = Slot<VisitorLivingGround>(rooms[0]);
		custom.livingCarpet = Slot<VisitorLivingCarpet>(rooms[0]);
		custom.livingLeft = Slot<VisitorLivingLeft>(rooms[0]);
		custom.livingRight = Slot<VisitorLivingRight>(rooms[0]);
		custom.kitchenWall = Slot<VisitorKitchenWall>(rooms[1]);
		custom.kitchenFridge = Slot<VisitorKitchenFridge>(rooms[1]);
		custom.kitchenTable = Slot<VisitorKitchenTable>(rooms[1]);
		custom.kitchenWindow = Slot<VisitorKitchenWindow>(rooms[1]);
		custom.bathroomWall = Slot<VisitorBathroomWall>(rooms[2]);
		custom.bathroomGround = Slot<VisitorBathroomGround>(rooms[2]);
		custom.bathroomCarpet = Slot<VisitorBathroomCarpet>(rooms[2]);
		custom.bathroomMirror = Slot<VisitorBathroomMirror>(rooms[2]);
		custom.bathroomTowel = Slot<VisitorBathroomTowel>(rooms[2]);
		custom.roomWall = Slot<VisitorRoomWall>(rooms[3]);
		custom.roomShelf = Slot<VisitorRoomShelf>(rooms[3]);
		custom.roomPillow = Slot<VisitorRoomPillow>(rooms[3]);
		custom.roomBed = Slot<VisitorRoomBed>(rooms[3]);
		custom.roomLamp = Slot<VisitorRoomLamp>(rooms[3]);

		VisitorManager manager = Add<VisitorManager>("VisitorManager");
		GameObject rewardMenu = Obj("Menu - Reward");
		manager.rewardLabel = Label("Label - Reward", "", rewardMenu);
		manager.diamonds = Obj("Sprite - Reward Diamonds", false, rewardMenu);
		manager.sticker = Obj("Sprite - Reward Sticker", false, rewardMenu);
		manager.flag = Add<UISprite>("Sprite - Flag");
		manager.flagIntro = Add<UISprite>("Sprite - Flag Intro");
		manager.like = Label("Label - Like");

		string[] roomMethods = { "Living", "Kitchen", "Bathroom", "Room" };
		// Each room button first gets one Show handler per room, true only for its own room, then
		// a call to the VisitorCustom method with the same name. For i = 1 the handlers are Living
		// off, Kitchen on, Bathroom off, Bedroom off, then Kitchen.
		for (int i = 0; i < rooms.Length; i++)
		{
			UIButton button = Button("Button - " + roomMethods[i]);
			foreach (GameObject room in rooms) button.onClick.Add(Show(room, room == rooms[i]));
			button.onClick.Add(Call(custom, roomMethods[i]));
		}
		Button("Button - Like", Call(manager, "Like"));
		Button("Button - Reward", Call(manager, "Reward"));
		Button("Button - Quit", Call(manager, "Quit"));
	}

	static T Slot<T>(GameObject parent) where T : MonoBehaviour, new()
	{
		// The name drops the first seven characters of the type name, so VisitorDressingHat gives
		// "Slot - DressingHat". A type name shorter than seven characters throws here.
		T slot = Add<T>("Slot - " + typeof(T).Name.Substring(7), true, parent);
		Set(slot, "levelRequired", (int[])LevelRequired.Clone());
		// Both spellings are passed because Set skips any field the slot type lacks. Whichever
		// field exists gets the parent object, and a type with neither field keeps its default.
		Set(slot, "Parent", parent);
		Set(slot, "parent", parent);
		return slot;
	}
}
