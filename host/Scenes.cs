// The host's scene and prefab tables: what Unity's scene and prefab files would hold, in the
// plainest form: each scene's root objects, their tags, the game's components on them (by type
// name, as a scene file names its scripts) and the few arrays the code indexes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// One row of a scene or prefab table; Make turns each row into a GameObject in array order, so
	/// a row's Parent and any object its Fill looks up by tag must come from an earlier row.
	/// </summary>
	public class SceneObject
	{
		/// <summary>
		/// Name is both the GameObject's name and the key later rows give as Parent; a null Tag
		/// leaves the tag as it is, and a null Parent makes the object a root.
		/// </summary>
		public string Name, Tag, Parent;
		/// <summary>
		/// Type names, resolved by Find and added in array order before Fill runs, so Fill can Get
		/// any of them.
		/// </summary>
		public string[] Components;
		/// <summary>
		/// Make applies Active only after Fill has run, so a row with Active = false is still fully
		/// wired before it is hidden.
		/// </summary>
		public bool Active = true;
		/// <summary>Sets what a scene file would: the arrays the code indexes, children it reaches by index.</summary>
		public Action<GameObject> Fill;

		/// <summary>
		/// params lets a row list its components inline; a row with no components gets an empty
		/// array, so Make adds nothing for it.
		/// </summary>
		public SceneObject(string name, params string[] components) { Name = name; Components = components; }
	}

	/// <summary>
	/// Holds the scene and prefab rows and the helpers their Fill delegates use: Child, Label,
	/// Timer and Btn build children, and Get and Set find a component by type name and write one of
	/// its public fields by reflection.
	/// </summary>
	public static class Scenes
	{
		/// <summary>Scene name: its objects, parents before children.</summary>
		public static readonly Dictionary<string, SceneObject[]> Table = new Dictionary<string, SceneObject[]>
		{
			{ "Loading", new[] {
				new SceneObject("LoadingCanvas", "LoadingSceneManager"),
			} },
			{ "LeaderSelection", new[] {
				new SceneObject("LeaderSelection", "LeaderSelectionSceneManager"),
			} },
			{ "MainMenu", new[] {
				new SceneObject("Main Camera", "UnityEngine.Camera") { Tag = "MainCamera" },
				new SceneObject("MainMenuCanvas", "UnityEngine.Canvas", "UnityEngine.EventSystems.EventTrigger") { Tag = "MessagesCanvas" },
				new SceneObject("MainMenu", "MainMenuSceneManager", "UnityIABPurchaser") { Parent = "MainMenuCanvas", Tag = "MainMenuPanelObject" },
				new SceneObject("TopCurrencyBar", "TopCurrencyBar") { Parent = "MainMenuCanvas" },
				new SceneObject("LoadingView", "LoadingView") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// The status line sits on the loading panel, hidden until loading starts.
					GameObject panel = Child(go, "loadingPanel");
					// Set writes a public instance field by name; if the component has no public
					// field of that name, GetField returns null and the call throws.
					Set(Get(go, "LoadingView"), "loadingPanel", panel);
					// The label starts empty; Get hands the field the label's Text component, not
					// its GameObject.
					Set(Get(go, "LoadingView"), "statusText", Get(Label(panel, "statusText", string.Empty), "UnityEngine.UI.Text"));
					// The panel is hidden after its child is made, so statusText exists but stays
					// inactive in the hierarchy until the panel is shown.
					panel.SetActive(false);
				} },
				new SceneObject("LoadingTips", "LoadingTips") { Parent = "MainMenuCanvas" },
				new SceneObject("PageScroll", "UnityEngine.UI.ScrollRect", "UnityEngine.UI.Extensions.ScrollConflictManager") { Parent = "MainMenuCanvas" },
				new SceneObject("StorePanel", "StoreScrollManager", "InappManager") { Parent = "PageScroll" },
				new SceneObject("CardShop", "CardShopController", "CardShopReference") { Parent = "StorePanel", Fill = go =>
				{
					// Each slot's progress bar is an image the card colours; its sold-out mark is hidden until bought out.
					List<GameObject> cards = Elements(go, "CardShopReference", "cards", 6, "CardShopCardReference");
					// Elements has already made cards0 to cards5 under the shop and filled the
					// CardShopReference array with their CardShopCardReference components.
					foreach (GameObject card in cards)
					{
						// The field takes the Transform of the slider child, not its Image.
						Set(Get(card, "CardShopCardReference"), "slider", Child(card, "slider", "UnityEngine.UI.Image").transform);
						// Made active, then hidden at once, so the field points at an inactive
						// object.
						GameObject soldOut = Child(card, "soldOut");
						soldOut.SetActive(false);
						Set(Get(card, "CardShopCardReference"), "soldOut", soldOut);
					}
					// Cards 4-6 sit in the second grid, which a three-offer day hides.
					GameObject grid2ndCards = Child(go, "grid2ndCards");
					// Skip(3) moves cards3, cards4 and cards5 under the second grid; false keeps
					// their local position, and the array built by Elements still holds them in
					// slot order.
					foreach (GameObject card in cards.Skip(3)) card.transform.SetParent(grid2ndCards.transform, false);
					// The shop's parent is StorePanel, whose StoreScrollManager is the one that
					// hides the second grid.
					Set(Get(go.transform.parent.gameObject, "StoreScrollManager"), "grid2ndCards", grid2ndCards);
					// The shop counts down to the next day's offers on its own timer.
					Set(Get(go, "CardShopReference"), "timerScript", Timer(go, "timerLbl"));
				} },
				new SceneObject("ChestShop", "ChestShopController", "ChestShopReferences") { Parent = "StorePanel",
					Fill = go => Elements(go, "ChestShopReferences", "item", 3, "ChestShopItemReference") },
				new SceneObject("GoldShop", "GoldShopController", "GoldShopReference") { Parent = "StorePanel",
					Fill = go => Elements(go, "GoldShopReference", "items", 3, "ShopItemReference") },
				new SceneObject("GemShop", "GemShopController", "GemShopReference") { Parent = "StorePanel",
					Fill = go => Elements(go, "GemShopReference", "items", 6, "ShopItemReference") },
				new SceneObject("DeckPanel", "DeckPanel") { Parent = "PageScroll" },
				new SceneObject("BattlePanel", "BattlePanel") { Parent = "PageScroll", Fill = go =>
				{
					// The trophies label counts up with its AmountIncrementAnimation.
					GameObject trophies = Child(go, "trophiesLbl", "UnityEngine.UI.Text", "AmountIncrementAnimation");
					// BattlePanel and the animation below share one Text, so the count the panel
					// sets is the one the animation counts up.
					Set(Get(go, "BattlePanel"), "trophiesLbl", trophies.GetComponent<UnityEngine.UI.Text>());
					// Same Text as trophiesLbl above: both components write the same label.
					Set(Get(trophies, "AmountIncrementAnimation"), "amountLbl", trophies.GetComponent<UnityEngine.UI.Text>());
				} },
				new SceneObject("ChestPanel", "ChestsManager", "ChestPanelReferences") { Parent = "BattlePanel", Fill = go =>
				{
					// Four slots in slot order; each slot's picture flies the chest in.
					foreach (GameObject slot in Elements(go, "ChestPanelReferences", "chests", 4, "ChestSlotReference"))
					{
						// The child carries an Image and FlyChestAnimation; only the Image goes
						// into the slot's field.
						Set(Get(slot, "ChestSlotReference"), "image", Child(slot, "image", "UnityEngine.UI.Image", "FlyChestAnimation").GetComponent<UnityEngine.UI.Image>());
						// Each slot counts down on its own label.
						Match3Timer timer = Timer(slot, "timerLbl");
						// The slot keeps both the timer and, below, that timer's own label.
						Set(Get(slot, "ChestSlotReference"), "timerScript", timer);
						// timer.timerLbl was set inside Timer, so this is the same Text the timer
						// writes.
						Set(Get(slot, "ChestSlotReference"), "timerLbl", timer.timerLbl);
					}
				} },
				new SceneObject("FreeChestPanel", "FreeChestController", "FreeChestReferences", "FreeChestEvents") { Parent = "BattlePanel", Fill = go =>
				{
					// Two chests, each with its bounce, "Open" label and timer.
					Component refs = Get(go, "FreeChestReferences");
					// Field names are built by joining strings: for "1" they are chest1,
					// chest1Image, chestBounce1, chest1Opentext and chest1timerScript.
					foreach (string n in new[] { "1", "2" })
					{
						// Each chest carries its picture, bounce and animator on one object.
						GameObject chest = Child(go, "chest" + n, "UnityEngine.UI.Image", "ChestBounce", "UnityEngine.Animator");
						// The reference keeps the chest's GameObject, and its parts below.
						Set(refs, "chest" + n, chest);
						Set(refs, "chest" + n + "Image", Get(chest, "UnityEngine.UI.Image"));
						Set(refs, "chestBounce" + n, Get(chest, "ChestBounce"));
						// Label returns the GameObject, so chest1Opentext holds the label object,
						// not its Text.
						Set(refs, "chest" + n + "Opentext", Label(chest, "chest" + n + "Opentext", "Open"));
						// The timer is a child of the chest, so it shows and hides with it.
						Set(refs, "chest" + n + "timerScript", Timer(chest, "chest" + n + "Timer"));
					}
				} },
				new SceneObject("StarChestPanel", "StarChestController", "StarChestReferences", "StarChestEvents") { Parent = "BattlePanel", Fill = go =>
				{
					// The star chest has one chest, wired like a free chest but with field names
					// that carry no number.
					Component refs = Get(go, "StarChestReferences");
					// Image, bounce and animator sit on one child, as on the free chests.
					GameObject chest = Child(go, "starChest", "UnityEngine.UI.Image", "ChestBounce", "UnityEngine.Animator");
					Set(refs, "chestImage", Get(chest, "UnityEngine.UI.Image"));
					Set(refs, "chestBounce", Get(chest, "ChestBounce"));
					// openbtnGO holds the label's GameObject, which the controller can show or
					// hide.
					Set(refs, "openbtnGO", Label(chest, "openbtnGO", "Open"));
					// This timer sits on the panel, not on the chest.
					Match3Timer timer = Timer(go, "timerGO");
					Set(refs, "timerScript", timer);
					// The reference also keeps the timer's GameObject to switch it as a whole.
					Set(refs, "timerGO", timer.gameObject);
					// A Slider child counts the stars; its label is a child of it.
					GameObject sliding = Child(go, "slidingGO", "UnityEngine.UI.Slider");
					Set(refs, "slidingGO", sliding);
					// The field is named silder in StarChestReferences; Set needs that exact name.
					Set(refs, "silder", Get(sliding, "UnityEngine.UI.Slider"));
					// The star count starts empty and is held as its Text.
					Set(refs, "starsCountLbl", Get(Label(sliding, "starsCountLbl", string.Empty), "UnityEngine.UI.Text"));
				} },
				new SceneObject("LocalNotifications", "LocalNotificationController") { Parent = "MainMenuCanvas" },
				new SceneObject("Arena", "ArenaController", "ArenaReferences", "ArenaEvents") { Parent = "BattlePanel" },
				new SceneObject("ArenaScroll", "ArenaScrollController", "ArenaScrollReferences", "ArenaScrollEvents") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// The ladder panel; its content's first child is the top of the list, the arenas follow.
					Component references = Get(go, "ArenaScrollReferences");
					// The ladder panel sits under the scroll object and holds both the content and
					// the level-up bubble.
					GameObject panel = Child(go, "ArenaLadder");
					// The content is the ladder panel's first child.
					GameObject content = Child(panel, "ArenaLadderContent");
					// Its return is unused: only its place as the content's first child matters.
					Child(content, "ArenaLadderTop");
					// parentObject is the ladder panel, not the scroll object itself.
					Set(references, "parentObject", panel);
					Set(references, "scrollContent", content);
					// The bubble child carries ArenaLevelUpBubble, and the reference keeps that
					// component.
					Set(references, "tutorialBubble", Get(Child(panel, "ArenaLevelUpBubble", "ArenaLevelUpBubble"), "ArenaLevelUpBubble"));
				} },
				new SceneObject("RankPanel") { Parent = "PageScroll",
					Fill = go => Set(GameObject.FindGameObjectWithTag("MainMenuPanelObject").GetComponent<MainMenuSceneManager>(), "rankObject", go) },
				new SceneObject("BottomBar", "BottomBar") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// Each button shows its second child while selected, and calls the main menu's handler for it.
					MainMenuSceneManager menu = GameObject.FindGameObjectWithTag("MainMenuPanelObject").GetComponent<MainMenuSceneManager>();
					// Each pair gives the child's name, which is also the BottomBar field it
					// fills, and the MainMenuSceneManager handler it calls; MainMenu is an earlier
					// row, so the tag lookup finds it.
					foreach (var (button, pressed) in new (string, Action<UnityEngine.UI.Button>)[] { ("chestButton", menu.OnChestPressed),
						("deckButton", menu.OnDeckPressed), ("battleButton", menu.OnBattlePressed), ("rankButton", menu.OnRankPressed), ("fizzButton", menu.OnFizzPressed) })
					{
						// Each button carries a Button and an Image.
						GameObject b = Child(go, button, "UnityEngine.UI.Button", "UnityEngine.UI.Image");
						// icon is made first and label second, so label is the button's second
						// child.
						Child(b, "icon");
						// The label has a Text but no text is set here.
						Child(b, "label", "UnityEngine.UI.Text");
						// Taken once, so the field and the listener hold the same Button.
						var click = b.GetComponent<UnityEngine.UI.Button>();
						// The field name equals the child's name, for example chestButton.
						Set(Get(go, "BottomBar"), button, click);
						// click is declared inside the loop, so each listener passes its own
						// button to its handler.
						click.onClick.AddListener(() => pressed(click));
					}
				} },
				new SceneObject("MetaDataVersionChecker", "MetaDataVersionChecker") { Parent = "MainMenuCanvas" },
				new SceneObject("FriendlyBattle", "M3FriendlyBattleController", "PhotonEventsHelper") { Parent = "MainMenuCanvas" },
				// The versus screen of a friendly battle waits in the scene, started, until a challenge shows it.
				new SceneObject("VersusCanvas", "UnityEngine.Canvas", "VersusScreen") { Fill = Versus },
				new SceneObject("StartButton", "UnityEngine.UI.Button") { Parent = "BattlePanel", Fill = go =>
				{
					// The start button says which training battle it starts; a label beside it too.
					go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(((BattlePanel)Get(go.transform.parent.gameObject, "BattlePanel")).onStartPressed);
					// AddComponent takes the Type that Find resolves from the name; the label sits
					// under the start button, the training label beside it under BattlePanel.
					Label(go, "label", "Battle").AddComponent(Find("BattleButtonText"));
					// TrainingLabel is a child of BattlePanel, the start button's parent, so both
					// labels sit side by side.
					Label(go.transform.parent.gameObject, "TrainingLabel", "Battle").AddComponent(Find("BattleButtonTutorialText"));
				} },
				new SceneObject("MainMenuTutorial", "MainMenuTutorialReference") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// The blocker and dimmer, and each step's bubble (and arrow), in the fields the steps read.
					Component tutorial = Blockers(go, "MainMenuTutorialReference");
					// Each tuple is (step name, bubble text, whether it has an arrow); the step
					// name is also the reference field it fills.
					foreach (var step in new[] {
						("tapOnChest", "You won a chest! Tap it to open it.", true),
						("welcomeToHeroView", "New heroes joined your army. Here is your deck.", false),
						("tapOnUpgrade", "Tap your Fire hero to upgrade it.", true),
						("tapOnUpgrade2", "Tap Upgrade to make it stronger.", true),
						("NoteMessage", "Stronger heroes win battles. Time for your second training battle!", false),
						("tapOnSecondBattle", "Tap Battle to start it.", true) })
					{
						// TutorialStep returns the step object, which carries TutorialBubbleData.
						GameObject bubble = TutorialStep(go, step.Item1, step.Item2, step.Item3);
						// The field takes the TutorialBubbleData component, not the object.
						Set(tutorial, step.Item1, Get(bubble, "TutorialBubbleData"));
						// transform.Find looks for the NAMEArrow child that TutorialStep made only
						// when the flag is true, so this runs only for those steps; the field is
						// named NAMEArrow too.
						if (step.Item3) Set(tutorial, step.Item1 + "Arrow", Get(bubble.transform.Find(step.Item1 + "Arrow").gameObject, "TutorialArrow"));
					}
				} },
			} },
			{ "BattleField", new[] {
				new SceneObject("Main Camera", "UnityEngine.Camera") { Tag = "MainCamera" },
				new SceneObject("BattleCanvas", "UnityEngine.Canvas") { Tag = "MessagesCanvas" },
				new SceneObject("CardField", "CardField") { Parent = "BattleCanvas", Tag = "CardField" },
				new SceneObject("Brigade1", "HeroBrigade") { Parent = "CardField", Tag = "Brigade1", Fill = go => Cards(go, "") },
				new SceneObject("Brigade2", "HeroBrigade") { Parent = "CardField", Tag = "Brigade2", Fill = go =>
				{
					// The prefix gives the opponent's cards OLeader, OMinion1, OMinion2 and
					// OMinion3.
					Cards(go, "O");
					// The card field's two sides, its arena backgrounds and its lights.
					Component field = Get(go.transform.parent.gameObject, "CardField");
					// Brigade1 is an earlier row, so its tag already resolves here.
					Set(field, "player1Brigade", Get(GameObject.FindGameObjectWithTag("Brigade1"), "HeroBrigade"));
					// This row's own brigade is the second player's.
					Set(field, "player2Brigade", Get(go, "HeroBrigade"));
					// Three sprites, arenaBackground0 to arenaBackground2.
					Set(field, "battleBackgrounds", Sprites("arenaBackground", 3));
					// The background image is a child of CardField, not of the brigade.
					Set(field, "cardFieldBackground", Child(go.transform.parent.gameObject, "cardFieldBackground", "UnityEngine.UI.Image"));
					// Child returns the object, and Get then takes its LightFromTop component.
					Component lights = Get(Child(go.transform.parent.gameObject, "lightFromTop", "LightFromTop"), "LightFromTop");
					// A light over each card of each side.
					foreach (string side in new[] { "ownlights", "opponentLights" })
						Set(lights, side, Enumerable.Range(0, 4).Select(i => Child(lights.gameObject, side + i, "UnityEngine.UI.Image").GetComponent<UnityEngine.UI.Image>()).ToList());
					// Set after both light lists are filled, so CardField gets the light with all
					// eight images.
					Set(field, "lightFromTop", lights);
				} },
				new SceneObject("ManaBars", "BattleSwordsIcon") { Parent = "CardField", Fill = go =>
				{
					// A mana bar per card, named as its card (the opponent's start with "O").
					foreach (string card in new[] { "Leader", "Minion1", "Minion2", "Minion3", "OLeader", "OMinion1", "OMinion2", "OMinion3" })
					{
						// Each bar is a CardHeroManaView child named as its card, with a Filler
						// child holding the name and images.
						GameObject filler = Child(Child(go, card, "CardHeroManaView"), "Filler");
						// HeroName is made first under Filler, then the four images.
						Child(filler, "HeroName", "UnityEngine.UI.Text");
						foreach (string image in new[] { "ManaBarBg", "ManaBarFill", "ManaBarBgGlow", "FactionIcon" })
							Child(filler, image, "UnityEngine.UI.Image");
					}
				} },
				new SceneObject("HPBar1", "BattleHPBar") { Parent = "CardField", Fill = go => Set(Get(go, "BattleHPBar"), "HPFlyByPrefab", Resources.Load<GameObject>("Prefabs/HPFlyBy")) },
				new SceneObject("HPBar2", "BattleHPBar") { Parent = "CardField", Fill = go =>
				{
					// Only HPBar2 is set to Remote; HPBar1 keeps its default playerType.
					Set(Get(go, "BattleHPBar"), "playerType", PlayerType.Remote);
					// Both bars get the same prefab path for their fly-by.
					Set(Get(go, "BattleHPBar"), "HPFlyByPrefab", Resources.Load<GameObject>("Prefabs/HPFlyBy"));
				} },
				new SceneObject("P1PowerUps") { Parent = "CardField", Fill = PowerUps },
				new SceneObject("P2PowerUps") { Parent = "CardField", Fill = PowerUps },
				new SceneObject("TurnsBGP1") { Parent = "CardField", Fill = go => Label(go, "moves", string.Empty) },
				new SceneObject("TurnsBGP2") { Parent = "CardField", Fill = go => Label(go, "moves", string.Empty) },
				new SceneObject("BattleTimer", "UnityEngine.UI.Image", "BattleTimer") { Parent = "BattleCanvas" },
				new SceneObject("SkillMessage", "SkillMessage") { Parent = "BattleCanvas", Tag = "SkillMessage" },
				// The hero skills' board effects, which follow the heroes' skill animations.
				new SceneObject("FullScreenFlash", "UnityEngine.UI.Image") { Parent = "BattleCanvas" },
				new SceneObject("BoardFreeze", "BoardFreezeSFX") { Parent = "BattleCanvas" },
				new SceneObject("BoardRock", "BoardRockSFX") { Parent = "BattleCanvas" },
				new SceneObject("BattleFieldSFX", "BattleFieldSFX") { Parent = "BattleCanvas" },
				new SceneObject("ManaFullTextContainer") { Parent = "BattleCanvas", Tag = "ManaFullTextContainer" },
				new SceneObject("LeaderManaBar") { Parent = "CardField", Tag = "LeaderManaBar" },
				new SceneObject("Minion1ManaBar") { Parent = "CardField", Tag = "Minion1ManaBar" },
				new SceneObject("Minion2ManaBar") { Parent = "CardField", Tag = "Minion2ManaBar" },
				new SceneObject("Minion3ManaBar") { Parent = "CardField", Tag = "Minion3ManaBar" },
				new SceneObject("HpPlayer1") { Parent = "CardField", Tag = "HpPlayer1" },
				new SceneObject("JewelHint", "JewelHint") { Parent = "BattleCanvas" },
				new SceneObject("BattleField", "BattleField") { Parent = "BattleCanvas", Tag = "BattleField", Fill = go =>
				{
					// The cells go on the gem board; the jewels and a special's break effect are prefabs.
					Component field = Get(go, "BattleField");
					// messagesCanvas is BattleCanvas, the board's parent.
					Set(field, "messagesCanvas", go.transform.parent.gameObject);
					// GemField is the child the cells are made under.
					Set(field, "battleFieldParent", Child(go, "GemField"));
					// The mana that flies off broken jewels goes in this container.
					Set(field, "manaFlyContainer", Child(go, "ManaFlyContainer"));
					// Combo break effects are made under this child.
					Set(field, "comboAEPField", Child(go, "ComboAEPField"));
					// Brigade1 is an earlier row, so the tag lookup finds it.
					Set(field, "brigade1", Get(GameObject.FindGameObjectWithTag("Brigade1"), "HeroBrigade"));
					// The jewel prefab path matches an entry of the Prefabs table.
					Set(field, "jewelPrefab", Resources.Load<GameObject>("Prefabs/BattleFieldJewel"));
					// ComboAEP is also an entry of the Prefabs table.
					Set(field, "comboAEP", Resources.Load<GameObject>("Prefabs/ComboAEP"));
				} },
				new SceneObject("BoardState", "UnityEngine.UI.Text", "BoardStateDebug") { Parent = "BattleCanvas" },
				new SceneObject("BattleFieldTutorial", "BattleFieldTutorialReference") { Parent = "BattleCanvas", Fill = go =>
				{
					// A bubble per BattleFieldTutorial.TutorialStep, in the enum's order.
					Component tutorial = Blockers(go, "BattleFieldTutorialReference");
					// Each tuple is (step name, bubble text); TutorialStep makes each bubble
					// without an arrow, and the cast needs the component to be a
					// TutorialBubbleData, so the array holds the eight bubbles' data.
					Set(tutorial, "steps", new[] {
						("Step1", "Welcome to your first battle! Break jewels to fight the enemy."),
						("Match3JewelsAttackMove", "Swap two jewels to line up three swords: they attack the enemy."),
						("Match3JewelsLeaderMove", "Line up three jewels of your leader's colour: they attack too."),
						("Match3JewelsHealthMove", "Line up three hearts to heal your army."),
						("Step9", "Now defeat the enemy before the time runs out!"),
						("Step10", "Line up jewels of your heroes' colours to charge them."),
						("Step11", "Your hero is charged: tap it to use its skill!"),
						("Step15", "Use your heroes' skills and defeat the enemy!") }
						.Select(step => (TutorialBubbleData)Get(TutorialStep(go, step.Item1, step.Item2, false), "TutorialBubbleData")).ToArray());
				} },
			} },
		};

		/// <summary>Prefab name (its Resources path): its objects, the first one the root.</summary>
		public static readonly Dictionary<string, SceneObject[]> Prefabs = new Dictionary<string, SceneObject[]>
		{
			{ "Prefabs/AlertPopup", new[] { new SceneObject("AlertPopup", "AlertPopup") } },
			{ "Prefabs/LoginPopup", new[] { new SceneObject("LoginPopup", "LoginPopup") } },
			{ "Prefabs/WebViewPopup", new[] { new SceneObject("WebViewPopup", "WebViewPopup") } },
			{ "Prefabs/UserCard", new[] { new SceneObject("UserCard", "UserCard") } },
			{ "Prefabs/MessageFlyBy", new[] { new SceneObject("MessageFlyBy", "MessageFlyBy") } },
			{ "Prefabs/LeaderboardPopup", new[] { new SceneObject("LeaderboardPopup", "LeaderboardPopup", "LeaderboardPopupReferences") {
				// The popup's own references are a second component on the same root.
				Fill = go => Set(Get(go, "LeaderboardPopup"), "leaderboardPopupReferences", Get(go, "LeaderboardPopupReferences")) } } },
			{ "Prefabs/LeaderboardCell", new[] { new SceneObject("LeaderboardCell", "LeaderboardCell") } },
			{ "Prefabs/CardDetailPopup", new[] { new SceneObject("CardDetailPopup", "CardDetailPopup") } },
			{ "Prefabs/UserLevelUp", new[] { new SceneObject("UserLevelUp", "UserLevelUpController") } },
			{ "Prefabs/ProfilePopup", new[] {
				new SceneObject("ProfilePopup", "ProfilePopup"),
				new SceneObject("userDeck", "UserDeck") { Parent = "ProfilePopup",
					Fill = go => Set(Get(go.transform.parent.gameObject, "ProfilePopup"), "userDeck", Get(go, "UserDeck")) },
			} },
			{ "Prefabs/SettingsPopup", new[] {
				new SceneObject("SettingsPopup", "SettingsPopup"),
				new SceneObject("NickNameChanger", "NickNameChanger") { Parent = "SettingsPopup", Active = false,
					Fill = go => Set(Get(go.transform.parent.gameObject, "SettingsPopup"), "nickNameChanger", Get(go, "NickNameChanger")) },
			} },
			{ "Prefabs/LinkDevicePopup", new[] {
				new SceneObject("LinkDevicePopup", "LinkDevicePopupController", "LinkDevicePopupReferences", "LinkDevicePopupEvents") { Fill = LinkDeviceViews },
			} },
			{ "Prefabs/UnlockInfoPopup", new[] { new SceneObject("UnlockInfoPopup", "UnlockChestPopup", "UnlockChestInfoReferences", "ChestUnlockInfoEvents") { Fill = go =>
			{
				// Its own timer, and the button label on the main button.
				Component refs = Get(go, "UnlockChestInfoReferences");
				// The timer gets its own container so the reference can show or hide it as a
				// whole.
				GameObject unlockTimer = Child(go, "unlockTimerGO");
				// The container is kept apart from the timer inside it.
				Set(refs, "unlockTimerGO", unlockTimer);
				// The timer's label is a child of the container.
				Set(refs, "timerScript", Timer(unlockTimer, "timerLbl"));
				// The main button carries a Button and an Image.
				GameObject mainBtn = Child(go, "mainBtn", "UnityEngine.UI.Button", "UnityEngine.UI.Image");
				// The reference keeps the button's GameObject.
				Set(refs, "mainBtn", mainBtn);
				// The main button's label starts empty and is held as its Text.
				Set(refs, "buttonText", Get(Label(mainBtn, "buttonText", string.Empty), "UnityEngine.UI.Text"));
				// The unlock button shows only when the popup offers to start unlocking.
				GameObject unlockNowBtn = Child(go, "unlockNowBtn", "UnityEngine.UI.Button", "UnityEngine.UI.Image");
				// The label is made before the button is hidden, so it stays inactive with it.
				Label(unlockNowBtn, "label", "Start Unlock");
				// The reference keeps the object so the popup can show it.
				Set(refs, "unlockNowBtn", unlockNowBtn);
				// Hidden after its label exists, so the whole button starts inactive.
				unlockNowBtn.SetActive(false);
				// The popup reads its children through this reference.
				Set(Get(go, "UnlockChestPopup"), "references", refs);
				// The events component forwards to the popup on the same object.
				Set(Get(go, "ChestUnlockInfoEvents"), "popupController", Get(go, "UnlockChestPopup"));
			} } } },
			{ "Prefabs/ChestOpenAnimation", new[] { new SceneObject("ChestOpenAnimation", "ChestOpenAnimation") { Tag = "ChestOpeningAnimationPrefab", Fill = go =>
			{
				// The rewards child holds both amount labels.
				GameObject rewards = Child(go, "rewards");
				// The animation keeps the rewards object to show it.
				Set(Get(go, "ChestOpenAnimation"), "rewardsGO", rewards);
				// Both labels start empty and are held as Text.
				Set(Get(go, "ChestOpenAnimation"), "goldLbl", Get(Label(rewards, "goldLbl", string.Empty), "UnityEngine.UI.Text"));
				// The gems label sits beside the gold label under rewards.
				Set(Get(go, "ChestOpenAnimation"), "gemsLbl", Get(Label(rewards, "gemsLbl", string.Empty), "UnityEngine.UI.Text"));
			} } } },
			{ "Prefabs/BattleFieldJewel", new[] { new SceneObject("Jewel", "BattleFieldJewel") { Fill = go =>
			{
				// The faces, the break frames and the sprite sets, indexed Attack, Health, Fire, Water, Earth, none.
				Component jewel = Get(go, "BattleFieldJewel");
				// The front face carries BattleFieldJewelFace and a glint child.
				GameObject face = Child(go, "jewelFace", "BattleFieldJewelFace");
				// The glint is an Image child that moves on its own.
				Set(Get(face, "BattleFieldJewelFace"), "glint", Child(face, "glint", "UnityEngine.UI.Image", "BattleFieldJewelGlintMove"));
				// The second face has no glint.
				GameObject second = Child(go, "secondFace", "BattleFieldJewelFace");
				// Only the second face is marked, so the two faces can be told apart.
				Set(Get(second, "BattleFieldJewelFace"), "isSecondFace", true);
				// The jewel keeps both faces' components.
				Set(jewel, "jewelFace", Get(face, "BattleFieldJewelFace"));
				// The second face is the one marked above.
				Set(jewel, "secondFace", Get(second, "BattleFieldJewelFace"));
				// Get returns the child's BattleFieldJewelUpgradeIcon.
				Set(jewel, "upgradeIcon", Get(Child(go, "upgradeIcon", "BattleFieldJewelUpgradeIcon"), "BattleFieldJewelUpgradeIcon"));
				// Three sets, each filling normalJewels, frostJewels or rockJewels.
				foreach (string set in new[] { "normal", "frost", "rock" })
					Set(jewel, set + "Jewels", new[] { "Attack", "Health", "Fire", "Water", "Earth", "none" }.Select(type => new Sprite { name = set + " " + type }).ToArray());
				// Five break lists, one per jewel type.
				foreach (string list in new[] { "fireBreakAnimationList", "earthBreakAnimationList", "waterBreakAnimationList", "healthBreakAnimationList", "attackBreakAnimationList" })
					Set(jewel, list, Sprites(list, 4));
				// JewelManaFly is also an entry of the Prefabs table.
				Set(jewel, "jewelBreakTrail", Resources.Load<GameObject>("Prefabs/JewelManaFly"));
			} } } },
			{ "Prefabs/JewelBreakValue", new[] { new SceneObject("JewelBreakValue", "JewelBreakValue") } },
			{ "Prefabs/HPFlyBy", new[] { new SceneObject("HPFlyBy", "HPFlyByScript") } },
			{ "Prefabs/ManaFullMessage", new[] { new SceneObject("ManaFullMessage") { Fill = go => Label(go, "text", "Mana Full") } } },
			{ "Prefabs/VersusCanvas", new[] { new SceneObject("VersusCanvas", "UnityEngine.Canvas", "VersusScreen") { Fill = Versus } } },
			{ "Prefabs/GameOverWon", GameOver("GameOverAnimationVictory") },
			{ "Prefabs/GameOverLost", GameOver("GameOverAnimationDefeat") },
			{ "Prefabs/GameOverDraw", GameOver("GameOverAnimationDraw") },
			{ "Prefabs/JewelManaFly", new[] { new SceneObject("JewelManaFly", "JewelManaFly") { Fill = go => Set(Get(go, "JewelManaFly"), "speed", 1200f) } } },
			{ "Prefabs/ComboAEP", new[] { new SceneObject("ComboAEP", "ComboAEP") { Fill = go =>
			{
				// Each effect's timeline is switched on by the break type.
				Component combo = Get(go, "ComboAEP");
				// The field names are spelled as the ComboAEP fields are; each is a child of that
				// name.
				foreach (string timeline in new[] { "diagonalAnimantion", "rowAnimantion", "columnAnimantion", "explodeAnimantion" })
				{
					// Each timeline child carries CustomAnimationTimeline.
					GameObject child = Child(go, timeline, "CustomAnimationTimeline");
					// Every timeline starts inactive until a break type switches it on.
					child.SetActive(false);
					// The combo keeps the timeline component, not the object.
					Set(combo, timeline, Get(child, "CustomAnimationTimeline"));
				}
				// The bomb effect is its own child with BombComboAEP.
				Component bomb = Get(Child(go, "bombComboAEP", "BombComboAEP"), "BombComboAEP");
				// Five fields on the bomb, one per jewel type.
				foreach (string frames in new[] { "earth", "water", "attack", "health", "fire" })
					Set(bomb, frames, Sprites(frames, 1));
				// The combo keeps the bomb effect after its frames are set.
				Set(combo, "bombComboAEP", bomb);
			} } } },
			{ "Prefabs/PurchaseCardPopup", new[] { new SceneObject("PurchaseCardPopup", "PurchaseCardPopup", "PurchaseCardPopupReference", "PurchaseCardEvent") {
				// The reference is a second component on the popup's root.
				Fill = go => Set(Get(go, "PurchaseCardPopup"), "reference", Get(go, "PurchaseCardPopupReference")) } } },
			{ "ArenaDetailCell", new[] { new SceneObject("ArenaDetailCell", "ArenaScrollCellController", "ArenaScrollCellReferences") { Fill = go =>
				{
					// The cell controller reads its children through the references component.
					Set(Get(go, "ArenaScrollCellController"), "references", Get(go, "ArenaScrollCellReferences"));
					// cardsParent is the Transform of the cards child, under which the cards go.
					Set(Get(go, "ArenaScrollCellReferences"), "cardsParent", Child(go, "cards").transform);
				} } } },
			{ "arenaScrollCard", new[] { new SceneObject("arenaScrollCard", "CardItemReference", "ArenaCardCellEvent") } },
			{ "Prefabs/Guild", new[] { new SceneObject("FizzGuild", "GuildController") { Fill = GuildPanel } } },
			{ "Prefabs/MyGuild", new[] { new SceneObject("MyGuild", "MyGuildController", "MyGuildReferences") { Fill = MyGuildPage } } },
			{ "Prefabs/GuildCreate", new[] { new SceneObject("GuildCreate", "GuildCreateController", "GuildCreateEvent") { Fill = GuildCreateForm } } },
			{ "Prefabs/GuildInfo", new[] { new SceneObject("GuildInfo", "GuildInfoController", "GuildInfoEvents") { Fill = go =>
			{
				// Both components sit on the root, so no lookup by name is needed.
				go.GetComponent<GuildInfoEvents>().controller = go.GetComponent<GuildInfoController>();
				// The close button calls the events component's CloseClicked.
				Btn(go, "GuildInfoCloseButton", go.GetComponent<GuildInfoEvents>().CloseClicked);
			} } } },
			{ "Prefabs/Requests", new[] { new SceneObject("Requests", "JoinRequestPopup", "JoinRequestPopupReference") { Fill = go =>
			{
				// The popup, its reference and its events all sit on the root.
				JoinRequestPopup popup = go.GetComponent<JoinRequestPopup>();
				// The reference holds the children the popup shows.
				popup.reference = go.GetComponent<JoinRequestPopupReference>();
				// The empty-list text is set here and held as its Text.
				popup.reference.noRequests = Label(go, "noRequests", "No requests").GetComponent<UnityEngine.UI.Text>();
				// The list child carries JoinRequestScroll and EnhancedScroller; the popup keeps
				// JoinRequestScroll.
				popup.scroll = Child(go, "JoinRequestList", "JoinRequestScroll", "EnhancedUI.EnhancedScroller.EnhancedScroller").GetComponent<JoinRequestScroll>();
				// The close button calls the popup's Close.
				Btn(go, "RequestsCloseButton", popup.Close);
			} } } },
			{ "Prefabs/GuildChatView", new[] { new SceneObject("GuildChatView", "FizzUI.Components.UIChatView") { Fill = go =>
			{
				// The chat view's container and input are its children.
				var view = go.GetComponent<FizzUI.Components.UIChatView>();
				// Messages are made under this child's Transform.
				view.messageContainer = Child(go, "GuildChatMessages").transform;
				// The input field takes the message the player types.
				view.messageInput = Child(go, "GuildChatInput", "UnityEngine.UI.InputField").GetComponent<UnityEngine.UI.InputField>();
			} } } },
			{ "GuildSearchCell", new[] { new SceneObject("GuildSearchCell", "GuildSearchCell", "GuildSearchCellReference", "GuildCellEvent", "UnityEngine.UI.Button") { Fill = go =>
			{
				// Cell, reference, event and Button all sit on the cell's root.
				GuildSearchCell cell = go.GetComponent<GuildSearchCell>();
				// The cell reads its labels through the reference.
				cell.reference = go.GetComponent<GuildSearchCellReference>();
				// The event forwards clicks to this cell.
				go.GetComponent<GuildCellEvent>().searchCell = cell;
				// Clicking the cell's root calls GuildSearchCellClicked.
				go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(go.GetComponent<GuildCellEvent>().GuildSearchCellClicked);
			} } } },
			{ "GuildInfoCell", new[] { new SceneObject("GuildInfoCell", "GuildInfoCell", "GuildInfoCellReference", "UnityEngine.UI.Button") { Fill = go =>
			{
				// The cell reads its labels through the reference.
				go.GetComponent<GuildInfoCell>().reference = go.GetComponent<GuildInfoCellReference>();
				// Clicking the root calls GuildMemberCellClicked.
				go.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(go.GetComponent<GuildInfoCell>().GuildMemberCellClicked);
			} } } },
			{ "JoinRequestCell", new[] { new SceneObject("JoinRequestCell", "JoinRequestCell", "JoinRequestCellReference") { Fill = go =>
			{
				// The cell and its reference share the root.
				JoinRequestCell cell = go.GetComponent<JoinRequestCell>();
				// The reference holds the cell's labels.
				cell.reference = go.GetComponent<JoinRequestCellReference>();
				// Accept and Reject are separate buttons, each calling the cell.
				Btn(go, "JoinRequestAccept", cell.Accept);
				// Both buttons are children of the cell.
				Btn(go, "JoinRequestReject", cell.Reject);
			} } } },
		};

		/// <summary>An end-of-battle screen: its timeline, the reward labels and the continue button.</summary>
		static SceneObject[] GameOver(string screen)
		{
			// The screen name is both the root's name and its component type, for example
			// GameOverAnimationVictory; each call builds a new one-row array whose Fill keeps its
			// own screen.
			return new[] { new SceneObject(screen, screen) { Fill = go =>
			{
				// Get resolves the component by the same name as the root.
				Component gameOver = Get(go, screen);
				// The timeline child carries CustomAnimationTimeline, which the screen keeps.
				Set(gameOver, "timeline", Get(Child(go, "timeline", "CustomAnimationTimeline"), "CustomAnimationTimeline"));
				// The continue button is held as its Button component.
				Set(gameOver, "continueBtn", Child(go, "continueBtn", "UnityEngine.UI.Button", "UnityEngine.UI.Image").GetComponent<UnityEngine.UI.Button>());
			} } };
		}

		/// <summary>A brigade's four cards (leader first), each a CardHero with its view.</summary>
		static void Cards(GameObject brigade, string prefix)
		{
			// Collected in card order, leader first.
			var heros = new List<CardHero>();
			// Four cards per brigade, leader then three minions.
			foreach (string card in new[] { "Leader", "Minion1", "Minion2", "Minion3" })
			{
				// With prefix "O" this names OLeader, OMinion1 and so on.
				GameObject hero = Child(brigade, prefix + card, "CardHero", "CardHeroView");
				// The list holds CardHero components, not objects.
				heros.Add(hero.GetComponent<CardHero>());
				// The frost and rock of the opponent's board spells, hidden until one hits.
				foreach (string overlay in new[] { "frost", "rock" })
				{
					// Each overlay is an Image child of the hero.
					GameObject look = Child(hero, overlay, "UnityEngine.UI.Image");
					// Made active, then hidden at once.
					look.SetActive(false);
					// The field name joins the overlay name, for example frostOverlay and
					// rockOverlay.
					Set(Get(hero, "CardHeroView"), overlay + "Overlay", look);
				}
			}
			// The brigade keeps the four heroes in the order made.
			Set(Get(brigade, "HeroBrigade"), "heros", heros);
		}

		/// <summary>A tutorial's blocker and dimmer (full-screen images), set on its reference.</summary>
		static Component Blockers(GameObject go, string reference)
		{
			// Get finds the reference component on the tutorial object.
			Component tutorial = Get(go, reference);
			// The blocker and dimmer are separate Image children.
			Set(tutorial, "blocker", Child(go, "Blocker", "UnityEngine.UI.Image"));
			// The dimmer is made after the blocker.
			Set(tutorial, "dimmer", Child(go, "Dimmer", "UnityEngine.UI.Image"));
			// Returned so the caller can set step fields on the same reference.
			return tutorial;
		}

		/// <summary>A tutorial step: the bubble typing its text (a tap on it goes on: `send NAMEBubble
		/// Tapped`), the NPC beside it and, when asked, the arrow NAMEArrow.</summary>
		static GameObject TutorialStep(GameObject parent, string name, string text, bool arrow)
		{
			// The step object carries TutorialBubbleData.
			GameObject step = Child(parent, name, "TutorialBubbleData");
			// The NPC is the step's first child.
			Child(step, "NPCParent", "TutorialNPCAnimation");
			// The bubble child's name joins the step name with Bubble, for example
			// tapOnChestBubble.
			GameObject bubble = Child(step, name + "Bubble", "TutorialBubble");
			// A plain child under the bubble, with no component.
			Child(bubble, "bubble");
			// The view is the bubble's TutorialBubble.
			Component view = Get(bubble, "TutorialBubble");
			// The text label holds the step's text and is stored as its Text.
			Set(view, "textObj", Get(Label(bubble, "text", text), "UnityEngine.UI.Text"));
			// The continue text is the same for every step.
			Set(view, "continueText", Get(Label(bubble, "continueText", "Tap to continue"), "UnityEngine.UI.Text"));
			// The step's data points at its bubble's view.
			Set(Get(step, "TutorialBubbleData"), "view", view);
			// The arrow is made only when asked, named NAMEArrow with TutorialArrow.
			if (arrow) Child(step, name + "Arrow", "TutorialArrow");
			// The step object is returned for the caller to read its components.
			return step;
		}

		/// <summary>A side's attack and defence badges, each with its count and icon.</summary>
		static void PowerUps(GameObject side)
		{
			// Two badges per side, attack then defence.
			foreach (PowerUpIconType type in new[] { PowerUpIconType.Attack, PowerUpIconType.Defense })
			{
				// The badge name comes from the enum name, for example AttackPowerUp.
				GameObject view = Child(side, type + "PowerUp", "UnityEngine.CanvasGroup", "PowerUpView");
				// The badge's view knows which power-up it shows.
				Set(Get(view, "PowerUpView"), "powerUpType", type);
				// The count label starts at "0".
				Label(view, "count", "0");
				// The icon child is also told its type.
				Set(Get(Child(view, "icon", "PowerUpIcon"), "PowerUpIcon"), "powerUpType", type);
			}
		}

		/// <summary>The versus screen's animated container with the names, picture and tip on it; the end
		/// of its closing clip (the "end" parameter) sends AnimationEndCallback, as the clip's event does.</summary>
		static void Versus(GameObject go)
		{
			// The screen's fields are filled by reflection below.
			Component screen = Get(go, "VersusScreen");
			// The animator sits on a child that holds every other part.
			var animator = Child(go, "animatorContainer", "UnityEngine.Animator").GetComponent<Animator>();
			// When the "end" clip ends, the root gets AnimationEndCallback by SendMessage.
			animator.clipEndEvents["end"] = () => go.SendMessage("AnimationEndCallback");
			// The screen keeps the animator.
			Set(screen, "animatorContainer", animator);
			// Every public field whose type is a Graphic, such as Text or Image, gets a child of
			// its own name under the animator.
			foreach (var field in screen.GetType().GetFields().Where(f => typeof(UnityEngine.UI.Graphic).IsAssignableFrom(f.FieldType)))
				field.SetValue(screen, Child(animator.gameObject, field.Name, field.FieldType.FullName).GetComponent(field.FieldType));
		}

		/// <summary>The link-device popup's fixed texts, which the controller leaves to the prefab.</summary>
		static readonly Dictionary<string, string> LinkDeviceTexts = new Dictionary<string, string>
		{
			{ "DeviceSelectionContainerHeadingText", "Link Device" },
			{ "DeviceSelectionContainerDescriptionText", "Move your progress from one device to another." },
			{ "DeviceSelectionContainerOldDeviceButtonText", "This is my old device" },
			{ "DeviceSelectionContainerNewDeviceButtonText", "This is my new device" },
			{ "MessageContainerOKText", "OK" },
			{ "GeneratePinContainerDescriptionText", "Enter this code on your new device." },
			{ "GeneratePinContainerWarningText", "Do not share this code with anyone." },
			{ "VerifyPinContainerHeadingText", "Enter the code shown on your old device" },
			{ "LinkConfirmationContainerCancelButtonText", "Cancel" },
			{ "LinkConfirmationContainerConfirmButtonText", "Confirm" },
		};

		/// <summary>The link-device popup's views, hidden until shown, each holding its own labels; the
		/// PIN field's edit events go to LinkDevicePopupEvents, as the prefab binds them.</summary>
		static void LinkDeviceViews(GameObject go)
		{
			// References and events are taken once and used below.
			var references = go.GetComponent<LinkDevicePopupReferences>();
			// The events receive the PIN field's edits.
			var events = go.GetComponent<LinkDevicePopupEvents>();
			// The controller reads its views through this reference.
			go.GetComponent<LinkDevicePopupController>().linkDevicePopupReferences = references;
			// Public fields of the reference, read once for both loops.
			System.Reflection.FieldInfo[] fields = references.GetType().GetFields();
			// Each public GameObject field not marked HideInInspector counts as a view container.
			foreach (var view in fields.Where(f => f.FieldType == typeof(GameObject) && !f.IsDefined(typeof(HideInInspector), false)))
			{
				// The container is a child named as the field.
				GameObject container = Child(go, view.Name);
				// Each view starts hidden.
				container.SetActive(false);
				// The container is stored before its labels are made.
				view.SetValue(references, container);
				// Fields whose names start with the view's name are its labels; for example
				// MessageContainer gets MessageContainerOKText.
				foreach (var label in fields.Where(f => f != view && f.Name.StartsWith(view.Name)))
				{
					// Each label child gets a component of the field's exact type.
					label.SetValue(references, Child(container, label.Name, label.FieldType.FullName).GetComponent(label.FieldType));
					// Only names found in LinkDeviceTexts get a text; the cast needs that field to
					// be a Text.
					if (LinkDeviceTexts.TryGetValue(label.Name, out string text)) ((UnityEngine.UI.Text)label.GetValue(references)).text = text;
				}
			}
			// The field is set only by the loop above, so its name must start with a view's name;
			// the typed text is dropped.
			references.VerifyPinContainerPinInputField.onEndEdit.AddListener(text => events.OnEditingEnded());
			// Value changes go on to the events with the text.
			references.VerifyPinContainerPinInputField.onValueChanged.AddListener(events.OnInputFieldValueChanged);
		}

		/// <summary>
		/// A type is looked up in the Game assembly, then in Engine; null if neither has it.
		/// </summary>
		static Type Find(string typeName)
		{
			// A type in both assemblies resolves to Game's.
			return Type.GetType(typeName + ", Game") ?? Type.GetType(typeName + ", Engine");
		}

		/// <summary>
		/// Null when the object lacks that component.
		/// </summary>
		static Component Get(GameObject go, string typeName) { return go.GetComponent(Find(typeName)); }

		/// <summary>
		/// Reads the field from the runtime type of the component.
		/// </summary>
		static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

		/// <summary>A sprite array of count blank sprites, named for the art they stand for.</summary>
		static Sprite[] Sprites(string name, int count)
		{
			// For example Sprites("arenaBackground", 3) gives arenaBackground0, arenaBackground1
			// and arenaBackground2.
			return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
		}

		/// <summary>
		/// Every helper builds children through this.
		/// </summary>
		static GameObject Child(GameObject parent, string name, params string[] components)
		{
			// The child gets its name before it is parented.
			var go = new GameObject(name);
			// false keeps the child's local position under the parent.
			go.transform.SetParent(parent.transform, false);
			// Components are added in the order given.
			foreach (string typeName in components) go.AddComponent(Find(typeName));
			// The caller keeps wiring through the returned object.
			return go;
		}

		/// <summary>A child with a Text label holding text.</summary>
		static GameObject Label(GameObject parent, string name, string text)
		{
			// The label is a child with a Text only.
			GameObject label = Child(parent, name, "UnityEngine.UI.Text");
			// The text is set once here.
			label.GetComponent<UnityEngine.UI.Text>().text = text;
			// The object is returned; callers wanting the Text take it with Get.
			return label;
		}

		/// <summary>A child counting down on its own Text label (a Match3Timer).</summary>
		static Match3Timer Timer(GameObject parent, string name)
		{
			// The label's Text and the Match3Timer share one child.
			GameObject label = Child(parent, name, "UnityEngine.UI.Text", "Match3Timer");
			// The timer is read back from the child.
			Match3Timer timer = label.GetComponent<Match3Timer>();
			// The timer writes its count to this Text.
			timer.timerLbl = label.GetComponent<UnityEngine.UI.Text>();
			// The caller can reach the label through timerLbl.
			return timer;
		}

		/// <summary>An array field of count children, each carrying the element's component.</summary>
		static List<GameObject> Elements(GameObject go, string typeName, string field, int count, string elementType)
		{
			// The owner is the component whose array field is filled.
			Component owner = Get(go, typeName);
			// The field's declared type decides the array's element type.
			Type arrayType = owner.GetType().GetField(field).FieldType;
			// GetElementType gives, for example, CardShopCardReference for a CardShopCardReference
			// array.
			Type element = arrayType.GetElementType();
			// A new array of count elements replaces whatever the field held.
			Array array = Array.CreateInstance(element, count);
			// The children are returned so the caller can wire them further.
			var children = new List<GameObject>();
			// Each child gets its index in the name and in the array.
			for (int i = 0; i < count; i++)
			{
				// Named as the field plus its index, for example cards0.
				GameObject child = Child(go, field + i, elementType);
				// Kept in index order.
				children.Add(child);
				// A GameObject array takes the child itself; any other array takes the child's
				// component of the element type.
				array.SetValue(element == typeof(GameObject) ? (object)child : child.GetComponent(element), i);
			}
			// The array is written once, after all children exist.
			Set(owner, field, array);
			// Returned in index order, matching the array.
			return children;
		}

		/// <summary>
		/// Builds the rows in order; the first row is the root and is returned.
		/// </summary>
		static GameObject Make(SceneObject[] objects)
		{
			// Rows made so far, by name, for Parent lookups.
			var made = new Dictionary<string, GameObject>();
			// Stays null only if there are no rows.
			GameObject root = null;
			// Each row becomes one object.
			foreach (SceneObject o in objects)
			{
				// A new object with the row's name.
				var go = new GameObject(o.Name);
				// The tag is set only if the row gives one.
				if (o.Tag != null) go.tag = o.Tag;
				// Parent must name an earlier row, or the lookup throws KeyNotFoundException; a
				// name made twice resolves to the later one.
				if (o.Parent != null) go.transform.SetParent(made[o.Parent].transform, false);
				// Each type name is resolved in turn.
				foreach (string typeName in o.Components)
				{
					// Find may return null for a type this build lacks.
					Type type = Find(typeName);
					// A missing type is reported and skipped; a Fill that Gets it then gets null.
					if (type == null) EngineStandIn.Player.Output("[host] no component " + typeName + " in this build");
					else go.AddComponent(type);
				}
				// Fill runs after all components are added and before Active applies.
				if (o.Fill != null) o.Fill(go);
				// Active is applied last, after Fill.
				go.SetActive(o.Active);
				// Recorded after Fill, so a Fill cannot find its own row by name here.
				made[o.Name] = go;
				// Only the first row sets root.
				root = root ?? go;
			}
			// BuildScene drops the root; BuildPrefab returns it.
			return root;
		}

		/// <summary>The chat screen's guild part: the no-guild view (search, top guilds, create) and
		/// the container of the player's own guild page, both hidden until the controller picks one.</summary>
		static void GuildPanel(GameObject go)
		{
			// The controller gets both parts as fields.
			GuildController guild = go.GetComponent<GuildController>();
			// The no-guild view holds search, top guilds and create.
			guild.noGuild = Child(go, "NoGuild");
			// The container is empty here; the guild page goes into it.
			guild.myGuildContainer = Child(go, "MyGuildContainer");
			// The search object carries its controller, reference and event.
			GameObject search = Child(guild.noGuild, "GuildSearch", "GuildSearchController", "GuildSearchReference", "GuildSearchEvent");
			// The controller is wired to its reference below.
			GuildSearchController searchController = search.GetComponent<GuildSearchController>();
			// The reference holds the search input and no-results label.
			searchController.reference = search.GetComponent<GuildSearchReference>();
			// TextInput returns the Text the field shows, which searchText holds.
			searchController.reference.searchText = TextInput(search, "GuildSearchInput", "searchText");
			// The no-results label is made active, then hidden.
			GameObject noResults = Label(search, "noSearchResults", "No guild found");
			// Hidden until a search finds nothing.
			noResults.SetActive(false);
			// The reference keeps the label's Text.
			searchController.reference.noSearchResults = noResults.GetComponent<UnityEngine.UI.Text>();
			// The results list carries GuildSearchScroll and EnhancedScroller.
			searchController.scroll = Child(search, "GuildSearchResults", "GuildSearchScroll", "EnhancedUI.EnhancedScroller.EnhancedScroller").GetComponent<GuildSearchScroll>();
			// The search controller can reach the guild controller.
			searchController.guildController = guild;
			// The event forwards clicks to this search controller.
			search.GetComponent<GuildSearchEvent>().controller = searchController;
			// The search button calls SearchGuild.
			Btn(search, "GuildSearchButton", search.GetComponent<GuildSearchEvent>().SearchGuild);
			// Top guilds sit beside search under the no-guild view.
			GameObject top = Child(guild.noGuild, "TopGuilds", "TopGuildsController");
			// The guild controller keeps the top guilds controller.
			guild.topGuildsController = top.GetComponent<TopGuildsController>();
			// Top guilds use the same scroll type as search results.
			guild.topGuildsController.scroll = Child(top, "TopGuildsList", "GuildSearchScroll", "EnhancedUI.EnhancedScroller.EnhancedScroller").GetComponent<GuildSearchScroll>();
			// Top guilds can reach the guild controller.
			guild.topGuildsController.guildController = guild;
			// The create button sits on the no-guild view and calls ShowCreateGuild.
			Btn(guild.noGuild, "GuildCreateNewButton", guild.ShowCreateGuild);
			// Both parts start hidden, so neither shows until the controller picks one.
			guild.noGuild.SetActive(false);
			// Hidden after its siblings, once all children exist.
			guild.myGuildContainer.SetActive(false);
		}

		/// <summary>A guild's page: its members and its buttons, as MyGuildReferences links them; the
		/// join requests button carries its badge.</summary>
		static void MyGuildPage(GameObject go)
		{
			// The page and its references share the root.
			MyGuildController page = go.GetComponent<MyGuildController>();
			// The references hold the page's buttons and list.
			MyGuildReferences references = go.GetComponent<MyGuildReferences>();
			// The page reads its children through these references.
			page.references = references;
			// The member list carries MyGuildScroll and EnhancedScroller.
			references.scroll = Child(go, "GuildMembers", "MyGuildScroll", "EnhancedUI.EnhancedScroller.EnhancedScroller").GetComponent<MyGuildScroll>();
			// Each button is a Btn child calling the page's handler; the reference keeps its
			// GameObject.
			references.join = Btn(go, "GuildJoinButton", page.Join);
			// Request calls the page's Request.
			references.request = Btn(go, "GuildRequestButton", page.Request);
			// Leave calls the page's Leave.
			references.leave = Btn(go, "GuildLeaveButton", page.Leave);
			// Delete calls the page's Delete.
			references.delete = Btn(go, "GuildDeleteButton", page.Delete);
			// The edit button fills settingsBtn.
			references.settingsBtn = Btn(go, "GuildEditButton", page.EditGuild);
			// The requests button carries its own controller and reference.
			GameObject requests = Child(go, "GuildRequestsButton", "UnityEngine.UI.Button", "UnityEngine.UI.Image", "JoinRequestController", "JoinRequestReference");
			// Its controller is wired to its reference below.
			JoinRequestController requestsController = requests.GetComponent<JoinRequestController>();
			// The reference holds the badge count.
			requestsController.reference = requests.GetComponent<JoinRequestReference>();
			// The count is a Text under a badge child of the button.
			requestsController.reference.notificationCount = Child(Child(requests, "badge"), "notificationCount", "UnityEngine.UI.Text").GetComponent<UnityEngine.UI.Text>();
			// The click calls ShowNotifcations, as it is named.
			requests.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(requestsController.ShowNotifcations);
			// The field is named joindRequestsBtn.
			references.joindRequestsBtn = requests;
			// The friendly battle button calls FriendlyBattleGuild.
			references.friendlyBattleGuild = Btn(go, "friendlyBattleGuild", page.FriendlyBattleGuild);
		}

		/// <summary>The create or edit guild form: name and description fields, the emblem, trophies
		/// and type pickers, create, update and cancel.</summary>
		static void GuildCreateForm(GameObject go)
		{
			// The controller and events share the root.
			GuildCreateController controller = go.GetComponent<GuildCreateController>();
			// The events forward clicks to the controller.
			GuildCreateEvent events = go.GetComponent<GuildCreateEvent>();
			// Set before the buttons are bound to the events.
			events.controller = controller;
			// The form child carries GuildCreateView and its references.
			GameObject form = Child(go, "GuildCreateView", "GuildCreateView", "GuildCreateReferences");
			// The view reads its children through references.
			GuildCreateView view = form.GetComponent<GuildCreateView>();
			// Set before its fields are filled below.
			view.references = form.GetComponent<GuildCreateReferences>();
			// The controller drives the view.
			controller.view = view;
			// TextInput returns the Text the field shows.
			view.references.guildName = TextInput(form, "GuildNameInput", "guildName");
			// Same for the description.
			view.references.description = TextInput(form, "GuildDescInput", "description");
			// Create and update are separate buttons on the form.
			view.references.CreateBtn = Btn(form, "GuildCreateButton", events.Create);
			// Update calls UpdateGuild.
			view.references.UpdateBtn = Btn(form, "GuildUpdateButton", events.UpdateGuild);
			// The cancel button sits on the root, not the form.
			Btn(go, "GuildCreateCancelButton", events.Cancel);
			// Each picker is a child with its component and references.
			view.emblem = Child(form, "emblemPicker", "GuildCreateEmblem", "GuildCreateEmblemReferences").GetComponent<GuildCreateEmblem>();
			view.emblem.references = view.emblem.GetComponent<GuildCreateEmblemReferences>();
			// The trophies picker is wired like the emblem.
			view.trophies = Child(form, "trophiesPicker", "GuildCreateTrophies", "GuildCreateTrophiesReferences").GetComponent<GuildCreateTrophies>();
			view.trophies.references = view.trophies.GetComponent<GuildCreateTrophiesReferences>();
			// The type picker is wired like the emblem.
			view.guildType = Child(form, "guildTypePicker", "GuildCreateType", "GuildCreateTypeReferences").GetComponent<GuildCreateType>();
			// Each picker reads its references from its own object.
			view.guildType.references = view.guildType.GetComponent<GuildCreateTypeReferences>();
		}

		/// <summary>A button calling onClick, as the prefab binds it.</summary>
		static GameObject Btn(GameObject parent, string name, UnityEngine.Events.UnityAction onClick)
		{
			// Every button carries a Button and an Image.
			GameObject button = Child(parent, name, "UnityEngine.UI.Button", "UnityEngine.UI.Image");
			// The action is added as a listener.
			button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onClick);
			// The object is returned for the caller to keep.
			return button;
		}

		/// <summary>An input field showing its text on a Text child; returns that Text.</summary>
		static UnityEngine.UI.Text TextInput(GameObject parent, string name, string textName)
		{
			// The input field is a child with InputField.
			GameObject input = Child(parent, name, "UnityEngine.UI.InputField");
			// The shown text is a child of the input.
			UnityEngine.UI.Text text = Child(input, textName, "UnityEngine.UI.Text").GetComponent<UnityEngine.UI.Text>();
			// The input field draws its text on this Text.
			input.GetComponent<UnityEngine.UI.InputField>().textComponent = text;
			// Returned so callers can keep the shown Text.
			return text;
		}

		/// <summary>
		/// Unknown scene names return false.
		/// </summary>
		public static bool BuildScene(string name)
		{
			// Scene names are matched exactly.
			if (!Table.TryGetValue(name, out SceneObject[] objects)) return false;
			// The root is not needed for a scene.
			Make(objects);
			return true;
		}

		/// <summary>
		/// Prefab paths are matched exactly, including keys without "Prefabs/".
		/// </summary>
		public static GameObject BuildPrefab(string path)
		{
			// Returns the root, or null for an unknown path.
			return Prefabs.TryGetValue(path, out SceneObject[] objects) ? Make(objects) : null;
		}
	}
}
