// The host's scene and prefab tables: what Unity's scene and prefab files would hold, in the
// plainest form: each scene's root objects, their tags, the game's components on them (by type
// name, as a scene file names its scripts) and the few arrays the code indexes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public class SceneObject
	{
		public string Name, Tag, Parent;
		public string[] Components;
		public bool Active = true;
		/// <summary>Sets what a scene file would: the arrays the code indexes, children it reaches by index.</summary>
		public Action<GameObject> Fill;

		public SceneObject(string name, params string[] components) { Name = name; Components = components; }
	}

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
				new SceneObject("MainMenuCanvas", "UnityEngine.Canvas", "UnityEngine.EventSystems.EventTrigger") { Tag = "MessagesCanvas" },
				new SceneObject("MainMenu", "MainMenuSceneManager", "UnityIABPurchaser") { Parent = "MainMenuCanvas" },
				new SceneObject("TopCurrencyBar", "TopCurrencyBar") { Parent = "MainMenuCanvas" },
				new SceneObject("LoadingView", "LoadingView") { Parent = "MainMenuCanvas" },
				new SceneObject("LoadingTips", "LoadingTips") { Parent = "MainMenuCanvas" },
				new SceneObject("PageScroll", "UnityEngine.UI.ScrollRect", "UnityEngine.UI.Extensions.ScrollConflictManager") { Parent = "MainMenuCanvas" },
				new SceneObject("StorePanel", "StoreScrollManager", "InappManager") { Parent = "PageScroll" },
				new SceneObject("CardShop", "CardShopController", "CardShopReference") { Parent = "StorePanel", Fill = go =>
				{
					// Each slot's progress bar is an image the card colours.
					foreach (GameObject card in Elements(go, "CardShopReference", "cards", 6, "CardShopCardReference"))
						Set(Get(card, "CardShopCardReference"), "slider", Child(card, "slider", "UnityEngine.UI.Image").transform);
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
					Set(Get(go, "BattlePanel"), "trophiesLbl", trophies.GetComponent<UnityEngine.UI.Text>());
					Set(Get(trophies, "AmountIncrementAnimation"), "amountLbl", trophies.GetComponent<UnityEngine.UI.Text>());
				} },
				new SceneObject("ChestPanel", "ChestsManager", "ChestPanelReferences") { Parent = "BattlePanel", Fill = go =>
				{
					// Four slots in slot order; each slot's picture flies the chest in.
					foreach (GameObject slot in Elements(go, "ChestPanelReferences", "chests", 4, "ChestSlotReference"))
						Set(Get(slot, "ChestSlotReference"), "image", Child(slot, "image", "UnityEngine.UI.Image", "FlyChestAnimation").GetComponent<UnityEngine.UI.Image>());
				} },
				new SceneObject("Arena", "ArenaController", "ArenaReferences", "ArenaEvents") { Parent = "BattlePanel" },
				new SceneObject("ArenaScroll", "ArenaScrollController", "ArenaScrollReferences", "ArenaScrollEvents") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// The ladder panel; its content's first child is the top of the list, the arenas follow.
					Component references = Get(go, "ArenaScrollReferences");
					GameObject panel = Child(go, "ArenaLadder");
					GameObject content = Child(panel, "ArenaLadderContent");
					Child(content, "ArenaLadderTop");
					Set(references, "parentObject", panel);
					Set(references, "scrollContent", content);
					Set(references, "tutorialBubble", Child(panel, "ArenaLevelUpBubble", "ArenaLevelUpBubble").GetComponent(Find("ArenaLevelUpBubble")));
				} },
				new SceneObject("RankPanel") { Parent = "PageScroll" },
				new SceneObject("BottomBar", "BottomBar") { Parent = "MainMenuCanvas", Fill = go =>
				{
					// Each button shows its second child while selected.
					foreach (string button in new[] { "chestButton", "deckButton", "battleButton", "rankButton", "fizzButton" })
					{
						GameObject b = Child(go, button, "UnityEngine.UI.Button", "UnityEngine.UI.Image");
						Child(b, "icon");
						Child(b, "label", "UnityEngine.UI.Text");
						Set(Get(go, "BottomBar"), button, b.GetComponent<UnityEngine.UI.Button>());
					}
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
			{ "Prefabs/LeaderboardPopup", new[] { new SceneObject("LeaderboardPopup", "LeaderboardPopup", "LeaderboardPopupReferences") } },
			{ "Prefabs/LeaderboardCell", new[] { new SceneObject("LeaderboardCell", "LeaderboardCell") } },
			{ "Prefabs/PurchaseCardPopup", new[] { new SceneObject("PurchaseCardPopup", "PurchaseCardPopup", "PurchaseCardPopupReference", "PurchaseCardEvent") {
				Fill = go => Set(Get(go, "PurchaseCardPopup"), "reference", Get(go, "PurchaseCardPopupReference")) } } },
			{ "ArenaDetailCell", new[] { new SceneObject("ArenaDetailCell", "ArenaScrollCellController", "ArenaScrollCellReferences") { Fill = go =>
				{
					Set(Get(go, "ArenaScrollCellController"), "references", Get(go, "ArenaScrollCellReferences"));
					Set(Get(go, "ArenaScrollCellReferences"), "cardsParent", Child(go, "cards").transform);
				} } } },
			{ "arenaScrollCard", new[] { new SceneObject("arenaScrollCard", "CardItemReference", "ArenaCardCellEvent") } },
		};

		static Type Find(string typeName)
		{
			return Type.GetType(typeName + ", Game") ?? Type.GetType(typeName + ", Engine");
		}

		static Component Get(GameObject go, string typeName) { return go.GetComponent(Find(typeName)); }

		static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

		static GameObject Child(GameObject parent, string name, params string[] components)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			foreach (string typeName in components) go.AddComponent(Find(typeName));
			return go;
		}

		/// <summary>An array field of count children, each carrying the element's component.</summary>
		static List<GameObject> Elements(GameObject go, string typeName, string field, int count, string elementType)
		{
			Component owner = Get(go, typeName);
			Type arrayType = owner.GetType().GetField(field).FieldType;
			Type element = arrayType.GetElementType();
			Array array = Array.CreateInstance(element, count);
			var children = new List<GameObject>();
			for (int i = 0; i < count; i++)
			{
				GameObject child = Child(go, field + i, elementType);
				children.Add(child);
				array.SetValue(element == typeof(GameObject) ? (object)child : child.GetComponent(element), i);
			}
			Set(owner, field, array);
			return children;
		}

		static GameObject Make(SceneObject[] objects)
		{
			var made = new Dictionary<string, GameObject>();
			GameObject root = null;
			foreach (SceneObject o in objects)
			{
				var go = new GameObject(o.Name);
				if (o.Tag != null) go.tag = o.Tag;
				if (o.Parent != null) go.transform.SetParent(made[o.Parent].transform, false);
				foreach (string typeName in o.Components)
				{
					Type type = Find(typeName);
					if (type == null) EngineStandIn.Player.Output("[host] no component " + typeName + " in this build");
					else go.AddComponent(type);
				}
				if (o.Fill != null) o.Fill(go);
				go.SetActive(o.Active);
				made[o.Name] = go;
				root = root ?? go;
			}
			return root;
		}

		public static bool BuildScene(string name)
		{
			if (!Table.TryGetValue(name, out SceneObject[] objects)) return false;
			Make(objects);
			return true;
		}

		public static GameObject BuildPrefab(string path)
		{
			return Prefabs.TryGetValue(path, out SceneObject[] objects) ? Make(objects) : null;
		}
	}
}
