using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Events;

/// <summary>
/// The battle scene's board (tag "BattleField"). It builds the grid of cells and jewels, takes the
/// player's swaps, finds matches through BattleFieldPatternUtility, breaks the matched jewels (and
/// what the special ones take with them), settles and refills the columns, and repeats while the
/// refill makes matches; then it waits for the next swap with the hint timer running. The jewels'
/// animations report back to it by SendMessage.
/// </summary>
public class BattleField : MonoBehaviour
{
	/// <summary>
	/// The board's own states first, then a hero's spell, then the ends of the battle: the jewels
	/// count mana only below SpellCasting, and the AI plays only below Won.
	/// </summary>
	public enum BattleFieldState
	{
		Idle,
		Swapping,
		SwappingBack,
		Breaking,
		SettlingDown,
		SpellCasting,
		Won,
		Lost,
		Draw
	}

	public BattleFieldState state = BattleFieldState.Idle;

	public BoardType boardType = BoardType.SwapMatch;

	public bool skillsAutoProc;

	public bool isGameActive;

	public bool isGameEnd;

	public bool firstBattleTutorial;

	public bool secondBattleTutorial;

	/// <summary>Shows each matched jewel's combination group number on it.</summary>
	public bool isBoardInManualTransmission;

	public bool VersusScreenKilled;

	/// <summary>The local player's side (tag "Brigade1"); the board reads its leader jewel.</summary>
	public HeroBrigade brigade1;

	/// <summary>The local player and the opponent (the AI, or the other player in a Photon room).</summary>
	public BattleUser player1;

	public BattleUser player2;

	public BattleTimer BattleTimerRef;

	public GameObject messagesCanvas;

	/// <summary>The gem board: the cells are its children, centred on it.</summary>
	public GameObject battleFieldParent;

	public GameObject manaFlyContainer;

	public GameObject comboAEPField;

	/// <summary>The prefab of a special jewel's break effect.</summary>
	public GameObject comboAEP;

	public GameObject jewelPrefab;

	public JewelHint jewelHint;

	public Vector2 cardFieldCentre;

	public Vector2 gemFieldCentre;

	static readonly JewelType[] jewelTypes = { JewelType.Attack, JewelType.Health, JewelType.Fire, JewelType.Water, JewelType.Earth };

	BattleFieldCell[,] cells;

	/// <summary>The board as BattleFieldPatternUtility reads it: "row,col" to cell.</summary>
	Dictionary<string, BattleFieldCell> grid = new Dictionary<string, BattleFieldCell>();

	BattleFieldCell touchedCell, swapFrom, swapTo;

	/// <summary>The swap made no match and its jewels go back.</summary>
	bool swappingBack;

	/// <summary>Jewel animations still running in the current step; the last to end moves on.</summary>
	int animationsRunning;

	List<BattleFieldJewel> breakingJewels = new List<BattleFieldJewel>();

	List<BattleFieldJewel> settlingJewels = new List<BattleFieldJewel>();

	List<BattleFieldJewel> droppingJewels = new List<BattleFieldJewel>();

	public int RowCount
	{
		get { return M3Constants.BATTLE_FIELD_GRID_SIZE.rows; }
	}

	int ColCount
	{
		get { return M3Constants.BATTLE_FIELD_GRID_SIZE.cols; }
	}

	void Start()
	{
		skillsAutoProc = ServerConfigurableValues.Instance.SkillsAutoProc;
		buildGrid();
		gemFieldCentre = battleFieldParent.transform.position;
		cardField = GameObject.FindGameObjectWithTag("CardField").GetComponent<CardField>();
		cardFieldCentre = cardField.transform.position;
		startGame();
	}

	/// <summary>
	/// RowCount by ColCount cells, row 0 on top, each with a jewel; no three in a line at the start,
	/// and at least one swap that makes one.
	/// </summary>
	void buildGrid()
	{
		cells = new BattleFieldCell[RowCount, ColCount];
		float stepX = M3Constants.BATTLE_FIELD_GRID_CELL_SIZE.x + M3Constants.BATTLE_FIELD_GRID_CELL_SPACING.x;
		float stepY = M3Constants.BATTLE_FIELD_GRID_CELL_SIZE.y + M3Constants.BATTLE_FIELD_GRID_CELL_SPACING.y;
		for (int row = 0; row < RowCount; row++)
		{
			for (int col = 0; col < ColCount; col++)
			{
				var pos = new GridPos(row, col);
				var cellObject = new GameObject("Cell" + pos);
				cellObject.transform.SetParent(battleFieldParent.transform, false);
				cellObject.transform.localPosition = new Vector3((col - (ColCount - 1) / 2f) * stepX, ((RowCount - 1) / 2f - row) * stepY, 0f);
				BattleFieldCell cell = cellObject.AddComponent<BattleFieldCell>();
				cell.pos = pos;
				cell.battleField = this;
				cell.jewel = Instantiate(jewelPrefab, cellObject.transform).GetComponent<BattleFieldJewel>();
				cells[row, col] = cell;
				grid[pos.ToString()] = cell;
			}
		}
		fillWithoutMatches();
	}

	void fillWithoutMatches()
	{
		do
		{
			for (int row = 0; row < RowCount; row++)
			{
				for (int col = 0; col < ColCount; col++)
				{
					JewelType[] allowed = jewelTypes.Where(t => !makesLineOfThree(row, col, t)).ToArray();
					cells[row, col].jewel.setJewelType(allowed[UnityEngine.Random.Range(0, allowed.Length)]);
				}
			}
		}
		while (getIndexOfFirstPossibleMatch() == null);
	}

	/// <summary>Whether the type would make three with the two jewels left of or above the cell.</summary>
	bool makesLineOfThree(int row, int col, JewelType type)
	{
		return (col >= 2 && typeAt(row, col - 1) == type && typeAt(row, col - 2) == type)
			|| (row >= 2 && typeAt(row - 1, col) == type && typeAt(row - 2, col) == type);
	}

	JewelType typeAt(int row, int col)
	{
		return cells[row, col].jewel.getJewelType();
	}

	/// <summary>
	/// The battle starts: the board takes touches and the hint timer runs.
	/// </summary>
	void startGame()
	{
		setUpPlayers();
		isGameActive = true;
		EventManager.Instance.GameStartEvent();
		jewelHint.StartTimer();
	}

	#region Cells

	public BattleFieldCell getCell(int row, int col)
	{
		return cells[row, col];
	}

	public BattleFieldCell[] getRow(int row)
	{
		return Enumerable.Range(0, ColCount).Select(col => cells[row, col]).ToArray();
	}

	public List<BattleFieldCell> getCellsWithJewelType(JewelType type)
	{
		return grid.Values.Where(cell => (cell.jewel.getJewelType() & type) != 0).ToList();
	}

	bool inside(int row, int col)
	{
		return row >= 0 && row < RowCount && col >= 0 && col < ColCount;
	}

	/// <summary>
	/// The first swap (scanning from the top left) that makes three in a line, as
	/// "row,row,row,col,col,col": the rows of the jewel to move and the two it lines up with, then
	/// their columns in the same order; null when no swap makes a match.
	/// </summary>
	public string getIndexOfFirstPossibleMatch()
	{
		for (int row = 0; row < RowCount; row++)
		{
			for (int col = 0; col < ColCount; col++)
			{
				foreach (GridPos next in new[] { new GridPos(row, col + 1), new GridPos(row + 1, col) })
				{
					if (!inside(next.row, next.col))
						continue;
					string match = matchAfterMove(new GridPos(row, col), next) ?? matchAfterMove(next, new GridPos(row, col));
					if (match != null)
						return match;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The jewel at from moved onto to (the one there going to from): the two jewels it would line up
	/// with there, or null.
	/// </summary>
	string matchAfterMove(GridPos from, GridPos to)
	{
		JewelType type = typeAt(from.row, from.col);
		foreach (GridPos dir in new[] { new GridPos(0, 1), new GridPos(1, 0) })
		{
			for (int start = -2; start <= 0; start++)
			{
				var others = new List<GridPos>();
				for (int i = start; i <= start + 2; i++)
				{
					var at = new GridPos(to.row + dir.row * i, to.col + dir.col * i);
					if (i == 0)
						continue;
					if (!inside(at.row, at.col) || (at.row == from.row && at.col == from.col) || (typeAt(at.row, at.col) & type) == 0)
						break;
					others.Add(at);
				}
				if (others.Count == 2)
					return from.row + "," + others[0].row + "," + others[1].row + "," + from.col + "," + others[0].col + "," + others[1].col;
			}
		}
		return null;
	}

	#endregion

	#region Swap

	/// <summary>
	/// A touch on a cell's jewel while the board is still (and not stopped by a spell): the first
	/// touch picks the jewel, a touch on one of its four neighbours swaps the two.
	/// </summary>
	public void jewelTouched(BattleFieldCell cell)
	{
		if (!isGameActive || state != BattleFieldState.Idle || player1.BoardMoves <= 0 || boardDragSpeed <= 0)
			return;
		cell.jewel.touchJewel();
		if (touchedCell != null && Math.Abs(touchedCell.pos.row - cell.pos.row) + Math.Abs(touchedCell.pos.col - cell.pos.col) == 1)
		{
			BattleFieldCell from = touchedCell;
			touchedCell = null;
			swap(from, cell);
			return;
		}
		touchedCell = cell;
	}

	void swap(BattleFieldCell from, BattleFieldCell to)
	{
		jewelHint.StopTimer();
		state = BattleFieldState.Swapping;
		swapFrom = from;
		swapTo = to;
		animateSwap();
	}

	void animateSwap()
	{
		BattleFieldJewel jewel = swapFrom.jewel;
		putJewel(swapTo.jewel, swapFrom);
		putJewel(jewel, swapTo);
		animationsRunning = 2;
		swapFrom.jewel.swapAnimationBegin("swapAnimationEnded", gameObject);
		swapTo.jewel.swapAnimationBegin("swapAnimationEnded", gameObject);
	}

	/// <summary>
	/// Gives the jewel to the cell; it stays where it is on screen, so its animation runs from there
	/// to the cell's centre.
	/// </summary>
	static void putJewel(BattleFieldJewel jewel, BattleFieldCell cell)
	{
		Vector3 at = jewel.transform.position;
		cell.jewel = jewel;
		jewel.transform.SetParent(cell.transform, true);
		jewel.transform.position = at;
	}

	/// <summary>
	/// Both jewels have arrived: a swap that makes a match breaks it; one that does not is swapped
	/// back.
	/// </summary>
	void swapAnimationEnded()
	{
		if (--animationsRunning > 0)
			return;
		swapFrom.jewel.swapAnimationEnd();
		swapTo.jewel.swapAnimationEnd();
		if (swappingBack)
		{
			swappingBack = false;
			boardStill();
		}
		else if (markMatches())
		{
			player1.BoardMoves--;
			player1.battleUserUpdated();
			StartCoroutine(punchPlayerMovesLabel("TurnsBGP1"));
			breakMatches();
		}
		else
		{
			swappingBack = true;
			setBoardState(BattleFieldState.SwappingBack);
			animateSwap();
		}
	}

	#endregion

	#region Match, break, settle

	bool markMatches()
	{
		BattleFieldPatternUtility.Instance.markMatches(grid);
		return grid.Values.Any(cell => (cell.jewel.state & (JewelState.JewelWillBeBroken | JewelState.JewelWillBeUpgraded)) != 0);
	}

	/// <summary>
	/// Breaks the matched jewels and what each special one among them takes with it (its row,
	/// column, both, diagonals, the squares around it, or every jewel of its colour), each special
	/// once; a jewel being upgraded stays and becomes its special.
	/// </summary>
	void breakMatches()
	{
		setBoardState(BattleFieldState.Breaking);
		List<BattleFieldCell> breaking = grid.Values.Where(cell => willBreak(cell.jewel)).ToList();
		for (int i = 0; i < breaking.Count; i++)
		{
			BattleFieldJewel jewel = breaking[i].jewel;
			if (jewel.getJewelBreakType() <= JewelBreakType.None || jewel.jewelBreakTypeChecked())
				continue;
			jewel.visitJewelBreakType();
			foreach (BattleFieldCell cell in cellsBrokenBy(breaking[i]))
			{
				if (!breaking.Contains(cell) && (cell.jewel.state & JewelState.JewelWillBeUpgraded) == 0)
				{
					cell.jewel.state |= JewelState.JewelWillBeBroken;
					breaking.Add(cell);
				}
			}
		}
		foreach (BattleFieldCell cell in grid.Values)
		{
			if ((cell.jewel.state & JewelState.JewelWillBeUpgraded) != 0)
				cell.jewel.upgradeJewel();
		}
		// The local player's score: the attack the broken jewels deliver and the HP they heal.
		brigade1.calculateAttackValueFromBreakingJewels(breaking);
		brigade1.applyHealFromBreakingJewels(breaking);
		brigade1.procPreTypeSkills();
		breakingJewels = breaking.Select(cell => cell.jewel).ToList();
		animationsRunning = breakingJewels.Count;
		foreach (BattleFieldJewel jewel in breakingJewels)
			jewel.breakAnimationBegin("jewelBreakEnded", gameObject);
	}

	static bool willBreak(BattleFieldJewel jewel)
	{
		return (jewel.state & JewelState.JewelWillBeBroken) != 0 && (jewel.state & JewelState.JewelWillBeUpgraded) == 0;
	}

	IEnumerable<BattleFieldCell> cellsBrokenBy(BattleFieldCell special)
	{
		int row = special.pos.row;
		int col = special.pos.col;
		switch (special.jewel.getJewelBreakType())
		{
			case JewelBreakType.RowEliminator:
				return getRow(row);
			case JewelBreakType.ColumnEliminator:
				return grid.Values.Where(cell => cell.pos.col == col);
			case JewelBreakType.RowAndColumnEliminator:
				return grid.Values.Where(cell => cell.pos.row == row || cell.pos.col == col);
			case JewelBreakType.DiagonalEliminator:
				return grid.Values.Where(cell => Math.Abs(cell.pos.row - row) == Math.Abs(cell.pos.col - col));
			case JewelBreakType.CubeBombBreak:
				return grid.Values.Where(cell => Math.Abs(cell.pos.row - row) <= 1 && Math.Abs(cell.pos.col - col) <= 1);
			case JewelBreakType.JewelEliminator:
				return getCellsWithJewelType(special.jewel.getJewelType());
			default:
				return Enumerable.Empty<BattleFieldCell>();
		}
	}

	void jewelBreakEnded()
	{
		if (--animationsRunning > 0)
			return;
		foreach (BattleFieldJewel jewel in breakingJewels)
			jewel.breakAnimationEnd();
		settleDown();
	}

	/// <summary>
	/// In each column the jewels left slide down over the broken ones, and the broken ones come
	/// back from above as new jewels of random colours.
	/// </summary>
	void settleDown()
	{
		setBoardState(BattleFieldState.SettlingDown);
		settlingJewels.Clear();
		droppingJewels.Clear();
		for (int col = 0; col < ColCount; col++)
		{
			var left = new List<BattleFieldJewel>();
			var broken = new List<BattleFieldJewel>();
			for (int row = RowCount - 1; row >= 0; row--)
			{
				BattleFieldJewel jewel = cells[row, col].jewel;
				if ((jewel.state & JewelState.JewelDestroyed) != 0)
					broken.Add(jewel);
				else
					left.Add(jewel);
			}
			int to = RowCount - 1;
			foreach (BattleFieldJewel jewel in left)
			{
				BattleFieldCell cell = cells[to--, col];
				if (cell.jewel != jewel)
				{
					putJewel(jewel, cell);
					settlingJewels.Add(jewel);
				}
			}
			foreach (BattleFieldJewel jewel in broken)
			{
				BattleFieldCell cell = cells[to--, col];
				cell.jewel = jewel;
				jewel.transform.SetParent(cell.transform, false);
				jewel.transform.localPosition = Vector3.zero;
				jewel.setJewelType(jewelTypes[UnityEngine.Random.Range(0, jewelTypes.Length)]);
				droppingJewels.Add(jewel);
			}
		}
		animationsRunning = settlingJewels.Count + droppingJewels.Count;
		foreach (BattleFieldJewel jewel in settlingJewels)
			jewel.settleDownAnimationBegin("jewelSettled", gameObject);
		foreach (BattleFieldJewel jewel in droppingJewels)
			jewel.droppingDownAnimationBegin("jewelSettled", gameObject);
	}

	/// <summary>
	/// Every jewel has landed: the matches the fall made break in turn (a cascade); else the board
	/// is still.
	/// </summary>
	void jewelSettled()
	{
		if (--animationsRunning > 0)
			return;
		foreach (BattleFieldJewel jewel in settlingJewels)
			jewel.settleDownAnimationEnd();
		foreach (BattleFieldJewel jewel in droppingJewels)
			jewel.droppingDownAnimationEnd();
		if (markMatches())
		{
			breakMatches();
			return;
		}
		if (getIndexOfFirstPossibleMatch() == null)
			fillWithoutMatches();
		boardStill();
	}

	/// <summary>A board at its end keeps its end state and starts no hint.</summary>
	void boardStill()
	{
		if (isGameEnd)
			return;
		state = BattleFieldState.Idle;
		jewelHint.StartTimer();
	}

	/// <summary>The board's step; after the battle's end the jewels only finish their animations.</summary>
	void setBoardState(BattleFieldState step)
	{
		if (!isGameEnd)
			state = step;
	}

	#endregion

	#region Battle

	/// <summary>
	/// How fast the swapped jewels move: 1, or the factor of the opponent's board spell (a freeze's
	/// 0 stops the board) until AlterBoardDragSpeedEnd.
	/// </summary>
	public float boardDragSpeed = 1f;

	public void AlterBoardDragSpeed(float speedFactor)
	{
		boardDragSpeed = speedFactor;
	}

	public void AlterBoardDragSpeedEnd()
	{
		boardDragSpeed = 1f;
	}

	/// <summary>
	/// Before the start event: the two players, their brigades, the versus screen's opponent and the
	/// battle timer. With no Photon room the opponent is the AI, in the offline room the timer keeps
	/// its end time under.
	/// </summary>
	void setUpPlayers()
	{
		UserProfile profile = UserProfile.GetUserProfile();
		player1 = new BattleUser(profile.UserId, true, false) { nick = profile.Nick, battleDeck = M3GameCache.GetDefaultBattleDeck() };
		M3MatchMaker.IS_AI_MATCH = PhotonNetwork.room == null;
		if (M3MatchMaker.IS_AI_MATCH)
		{
			PhotonNetwork.offlineMode = true;
			PhotonNetwork.CreateRoom(null, new RoomOptions(), null);
			player2 = createAIPlayer(player1.battleDeck, profile.ArenaLevel);
		}
		else
		{
			// The other player's nick, deck and values come with its Photon properties, and this
			// player's go to it.
			PhotonPlayer other = PhotonNetwork.otherPlayers[0];
			player2 = new BattleUser(other.UserId, false, false) { nick = (string)other.CustomProperties["PHOTON_PLAYER_NICK_NAME"] };
			PhotonNetwork.player.SetCustomProperties(player1.NetValues());
			player2.ApplyNetValues(other.CustomProperties);
		}
		cardField.player1Brigade.SetBrigadeData(player1, cardField.player2Brigade);
		if (player2.ValuesSyncedOverNet)
			setOpponentBrigade();
		cardField.ChangeBackground(profile.ArenaLevel);
		EventManager.Instance.GameEndEventHandler += OnGameEnd;
		EventManager.Instance.BattleUserUpdateEventHandler += OnBattleUserUpdate;

		BattleTimerRef.StartTimer(ServerConfigurableValues.Instance.BattleTimeInSeconds);
		int grant = ServerConfigurableValues.Instance.GrantMovesTimeInSeconds;
		if (grant > 0)
			InvokeRepeating("grantMoves", grant, grant);
		OnBattleUserUpdate(this, EventArgs.Empty);
	}

	/// <summary>The opponent's cards, once its deck is known; the versus screen, if up, shows who it is and ends.</summary>
	void setOpponentBrigade()
	{
		cardField.player2Brigade.SetBrigadeData(player2, cardField.player1Brigade);
		// Only a versus screen that is up (a friendly battle's); after the search the loading view shows instead.
		VersusScreen versus = FindObjectOfType<VersusScreen>();
		if (versus == null || !versus.animatorContainer.gameObject.activeInHierarchy)
			return;
		versus.SetOpponentName(player2.nick);
		versus.SetOpponentLeaderId(player2.battleDeck.LeaderMeta.Id);
		versus.EndAnimation();
	}

	/// <summary>
	/// The AI's deck: a leader and heroes of the player's arena at random, at the levels of the
	/// player's cards, so the sides are even.
	/// </summary>
	static BattleUser createAIPlayer(BattleDeck playerDeck, int arenaLevel)
	{
		List<MetaHero> heroes = DBManager.getAllCharacters();
		List<MetaHero> leaders = heroes.Where(h => h.IsLeader).ToList();
		List<MetaHero> others = heroes.Where(h => !h.IsLeader && h.ArenaLevel <= arenaLevel).OrderBy(h => UnityEngine.Random.value).ToList();
		int count = playerDeck.userHeros.Length;
		var ids = new int[count];
		var levels = new int[count];
		MetaHero leader = leaders[UnityEngine.Random.Range(0, leaders.Count)];
		ids[0] = leader.Id;
		for (int i = 0; i < count; i++)
		{
			if (i > 0)
				ids[i] = others[(i - 1) % others.Count].Id;
			levels[i] = playerDeck.userHeros[i].Level;
		}
		return new BattleUser("AI", false, true) { nick = leader.Name, arrHeroIds = ids, arrHeroLevels = levels };
	}

	/// <summary>Each side gets a move every GrantMovesTimeInSeconds.</summary>
	void grantMoves()
	{
		player1.AddMovesToPlayer(1);
		player2.AddMovesToPlayer(1);
	}

	void OnBattleUserUpdate(object sender, EventArgs args)
	{
		GameObject.Find("TurnsBGP1").GetComponentInChildren<UnityEngine.UI.Text>().text = player1.BoardMoves.ToString();
		GameObject.Find("TurnsBGP2").GetComponentInChildren<UnityEngine.UI.Text>().text = player2.BoardMoves.ToString();
	}

	/// <summary>Photon: the other player's values changed.</summary>
	void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
	{
		var other = (PhotonPlayer)playerAndUpdatedProps[0];
		if (other == PhotonNetwork.player || player2 == null)
			return;
		bool first = !player2.ValuesSyncedOverNet;
		player2.ApplyNetValues(other.CustomProperties);
		if (first && player2.ValuesSyncedOverNet)
			setOpponentBrigade();
	}

	public void AddMoves(int amount, BattleUser user)
	{
		brigadeOf(user).AddMovesToPlayer(amount);
	}

	/// <summary>The opponent of the thief loses the moves.</summary>
	public void StealMoves(int amount, BattleUser thief)
	{
		brigadeOf(thief).opponentBrigade.StealMovesFromPlayer(amount);
	}

	/// <summary>The opponent of the thief loses the share of its mana.</summary>
	public void StealMana(float share, BattleUser thief)
	{
		brigadeOf(thief).opponentBrigade.StealManaFromPlayer(share);
	}

	HeroBrigade brigadeOf(BattleUser user)
	{
		return user == player1 ? cardField.player1Brigade : cardField.player2Brigade;
	}

	/// <summary>
	/// HP 0, time over or no moves left: the higher HP wins, equal HP is a draw. The heroes play
	/// victory or defeat, the end screen shows, and the result goes to the server.
	/// </summary>
	void OnGameEnd(object sender, EventArgs args)
	{
		if (isGameEnd)
			return;
		isGameEnd = true;
		isGameActive = false;
		CancelInvoke("grantMoves");
		jewelHint.StopTimer();
		BattleTimerRef.StopTimer();
		// The moves labels keep following the players' updates (the AI's last move comes after the end).
		EventManager.Instance.GameEndEventHandler -= OnGameEnd;
		if (player1.HP > player2.HP)
		{
			state = BattleFieldState.Won;
			cardField.player1Brigade.VictoryAnimation();
			cardField.player2Brigade.DefeatAnimation();
		}
		else if (player1.HP < player2.HP)
		{
			state = BattleFieldState.Lost;
			cardField.player1Brigade.DefeatAnimation();
			cardField.player2Brigade.VictoryAnimation();
		}
		else
		{
			state = BattleFieldState.Draw;
		}
		player1.Release();
		player2.Release();
		M3MatchMaker.EraseRoomNameAndTime();
		Debug.Log("Battle over: " + state + " (HP " + player1.HP + " to " + player2.HP + ")");

		GameObject screen = Instantiate(Resources.Load<GameObject>("Prefabs/GameOver" + state), messagesCanvas.transform, false);
		gameOverAnimation = screen.GetComponent<GameOverAnimation>();
		gameOverAnimation.continueCallback = backToMainMenu;
		gameOverAnimation.Play();

		string winnerId = state == BattleFieldState.Won ? player1.id : state == BattleFieldState.Lost ? player2.id : M3Constants.KEY_MATCH_DRAW;
		WebAPIManager.BattleResult(winnerId, player2.id, M3GameCache.GetBattleChestType(), OnBattleResult);
	}

	/// <summary>The server's reward: the player's new values, the chests and the end screen's numbers.</summary>
	void OnBattleResult(Dictionary<string, object> response)
	{
		if (!APIResponseManager.IsValidResponse(response))
		{
			Debug.LogError("Battle result not taken: " + APIResponseManager.ParseErrorResponse(response));
			return;
		}
		BattleRewardResponse reward = APIResponseManager.ParseBattleResult(response);
		UserProfile.SetUserProfile(APIResponseManager.ParseUserProfileResponse(response));
		M3GameCache.SetUserChestDic(APIResponseManager.ParseUserChests(response));
		M3GameCache.SetBattleChestType(ChestType.NONE);
		M3GameCache.SetLeaderboardReloadFlag(true);
		BattleWinReward win = reward.UserWinReward;
		gameOverAnimation.ShowReward(win.Trophies - reward.UserLoseReward, win.Gold, win.Gems, win.ChestType);
	}

	/// <summary>A battle left before its end stops listening too.</summary>
	void OnDestroy()
	{
		if (EventManager.Instance)
		{
			EventManager.Instance.GameEndEventHandler -= OnGameEnd;
			EventManager.Instance.BattleUserUpdateEventHandler -= OnBattleUserUpdate;
		}
		if (player1 != null)
		{
			player1.Release();
			player2.Release();
		}
	}

	void backToMainMenu()
	{
		PhotonNetwork.offlineMode = false;
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}

	CardField cardField;

	GameOverAnimation gameOverAnimation;

	public IEnumerator punchPlayerMovesLabel(string labelName)
	{
		iTween.PunchScale(GameObject.Find(labelName), Vector3.one * 0.5f, 0.5f);
		yield return new WaitForSeconds(0.5f);
	}

	#endregion
}
