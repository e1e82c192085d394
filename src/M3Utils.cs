/*
 * A scene-persistent singleton component that gathers UI and connectivity helpers: it formats
 * countdown text, colours and sizes card level-up bars, loads sprites from Resources, a sprite
 * dictionary or downloaded files, and restarts the game. Connectivity checks go through
 * CheckForInternetConnection. That method reuses the cached answer when the last check ended
 * within one second, and otherwise runs the UpdateInternetConnectivity coroutine on the shared
 * Instance. The coroutine writes _isInternetReachable, _previousState and _lastCheckTime, and
 * raises reconnect or disconnect events only when reachability flips. Downloaded pictures go from
 * DownloadImage's callback into SetImageFromFolder, which tracks the sprites it creates for each
 * Image.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;
using Events;
using UnityEngine.SceneManagement;

public class M3Utils : MonoBehaviour {
	/// <summary>
	/// Both are Resources-relative prefixes: a hero thumbnail path is this prefix plus an animation
	/// id, and SetCardImages loads the whole UserDeckAssets folder under the second one.
	/// </summary>
	public const string HeroesImageBasePath = "Heroes/Images/Thumbs/";
	public const string AssetsImageBasePath = "ui-unity/deck/card-assets/";
	/// <summary>
	/// Stops other code from constructing the component with new, so the shared object is reached
	/// through Instance.
	/// </summary>
	private M3Utils  () {}
	private static object _lock = new object();
	/// <summary>
	/// Once OnDestroy sets this, Instance returns null instead of building a new object.
	/// </summary>
	private static bool applicationIsQuitting = false;
	/// <summary>
	/// Red marks a max-level card, green a card with enough copies to upgrade, and white anything
	/// else; each read returns a new Color.
	/// </summary>
	public Color CardLevelUpMaxColor{
		get{
			return new Color (1, 0, 0);}
	}
	public Color CardLevelUpUpgradeAvailableColor{
		get{
			return new Color (0, 1, 0.298039228f);}
	}
	public Color CardLevelUpNormalColor{
		get{
			return new Color (1, 1, 1);}
	}
	/// <summary>
	/// Negative input is treated as zero, and zero yields an empty string. Worked cases: 90061 s (1
	/// day 1 h 1 min 1 s) gives "25H 1M " with the seconds dropped, 3700 gives "1H 1M ", 125 gives
	/// "2M 5" and 45 gives "45".
	/// </summary>
	public static string GetTimeFrom(int timeInSec){
		// Fixed to true, so the ":" separator branches never run, seconds get no suffix and hour
		// or minute parts end with a space.
		bool  IsAbbrevated = true;
		if (timeInSec <= 0) {
			timeInSec = 0;
		}
		TimeSpan time = TimeSpan.FromSeconds(timeInSec);
		string _hours = "H";
		string _mins = "M";
		string _secs = "S";
		string data = string.Empty;
		if (time.Days > 0) {
			// Days are folded into hours, so 1 day 2 hours prints "26H ".
			data = string.Format ("{0:0}"+ (IsAbbrevated ? _hours + " " : ":" ),time.Days*24+time.Hours);
			if(time.Minutes>0)
				data += string.Format ("{0:0}"+ (IsAbbrevated ? _mins + " " : ":" ),time.Minutes);
		} else if (time.Hours > 0) {
			data = string.Format ("{0:0}"+ (IsAbbrevated ?  _hours + " " : ":" ),time.Hours);
			if(time.Minutes>0)
				data += string.Format ("{0:0}"+ (IsAbbrevated ? _mins + " " : ":" ),time.Minutes);
		}
		else if(time.Minutes>0) {
			data += string.Format ("{0:0}"+ (IsAbbrevated ? _mins + " " : ":" ),time.Minutes);
			if (time.Seconds > 0)
				data += string.Format ("{0:0}"+ (IsAbbrevated ? string.Empty : _secs),time.Seconds);
			
		} else if(time.Seconds>0){
			data = string.Format ("{0:0}"+ (IsAbbrevated ? string.Empty : _secs ),time.Seconds);
		}
		return data;
	}
	/// <summary>
	/// In seconds, compared against Time.time. A reply that arrives later than this counts as
	/// unreachable even if it succeeded.
	/// </summary>
	private const int REQUEST_TIMEOUT = 2;
	private bool _isInternetReachable;
	public static void CheckForInternetConnection(Action<bool> callback)
	{
		// The absolute difference is tested, so a clock that jumps backwards also forces a fresh
		// check. Before the first check _lastCheckTime is its default, so the first call always
		// refreshes. The time is stored only when a check finishes, so each call made while a
		// check is running starts another coroutine.
		double difference = (DateTime.UtcNow - Instance._lastCheckTime).TotalSeconds;
		if (difference > 1 || difference < -1) {

			Debug.Log ("Updating InternetAvailable Response");
			Instance.StartCoroutine (Instance.UpdateInternetConnectivity (callback));
		} else {

			Debug.Log ("Sending cached InternetAvailable Response");
			// In this branch the callback runs at once; in the other it runs when the coroutine
			// completes.
			callback (Instance._isInternetReachable);
		}
	}

	/// <summary>
	/// The max-level test comes first, so a maxed hero shows red even though its bar width is 1.
	/// </summary>
	public void UpdateCardLevelUpBarColor(Image levelUpImage,UserHero userHero){
		if(userHero.Level >= userHero.metaHero.MaxLevel){
			levelUpImage.color = CardLevelUpMaxColor;	
		}
		else if(GetCardLevelUpBarWidth(userHero) == 1){
			levelUpImage.color = CardLevelUpUpgradeAvailableColor;
		}else{
			levelUpImage.color = CardLevelUpNormalColor;
		}


	}

	/// <summary>
	/// The ratio is owned cards over the count needed for the next level, clamped to 0..1. For
	/// example 15 of 20 gives 0.75, and 25 of 20 gives 1.25 clamped to 1, which
	/// UpdateCardLevelUpBarColor turns green. At max level the ratio stays 1.
	/// </summary>
	public float GetCardLevelUpBarWidth(UserHero userHero){
		float barWidthRatio = 1.0f;
		if (!CardLevelUp.IsMaxLevelAchieved (userHero.cardLevelUp.Level, userHero.metaHero)) {
			
			barWidthRatio = userHero.Count/(float)Convert.ToDouble (userHero.NextCardLevelup.CardsCountFormatted);
		}
		barWidthRatio = Mathf.Clamp (barWidthRatio, 0.0f, 1.0f);
		return barWidthRatio;
	}
	/// <summary>
	/// The cost is rounded up: at a mapping of 0.05, 100 s costs 5 gems and 101 s (5.05) costs 6.
	/// </summary>
	public static int GetGemsCost(int timeInSeconds){
		var mapping = ServerConfigurableValues.Instance.ChestTimeToGemsMapping;
		return (int)Mathf.Ceil(timeInSeconds * mapping);
	}
	/// <summary>
	/// Local boards are named by the user's stored location; any other type gives an empty string.
	/// </summary>
	public static string GetLeaderboardName(LeaderboardType leaderboardType)
	{
		if (leaderboardType == LeaderboardType.Global)
			return M3GameCache.KEY_LEADERBOARD_GLOBAL;
		else if (leaderboardType == LeaderboardType.Local)
			return UserPreferenceManager.GetUserLocation ();
		else if (leaderboardType == LeaderboardType.Friends)
			return M3GameCache.KEY_LEADERBOARD_FRIENDS;

		else
			return string.Empty;
		
	}
	/// <summary>
	/// Waits one frame at a time until the ping finishes, logs its time, then releases it.
	/// </summary>
	public IEnumerator PingTimes(){
		Ping p = new Ping("8.8.8.8");
		while (!p.isDone)
			yield return null;
		Debug.Log(p.time);
		p.DestroyPing();
	}
	/// <summary>
	/// Reachable only when the request finished within REQUEST_TIMEOUT, reported no error text and
	/// downloaded at least one byte. Yielding the WWW waits for it to finish; the timeout is judged
	/// afterwards and does not abort the request.
	/// </summary>
	public IEnumerator UpdateInternetConnectivity(Action<bool> callback)
	{  
		WWW www = new WWW(APIContextManager.URL_PING_TEST);
		var startTime = Time.time;
		yield return www;
		var postTime = Time.time;
		if (postTime - startTime > REQUEST_TIMEOUT) {
			this._isInternetReachable = false;
		} else if (www.error == string.Empty || www.error == null) {

			if(www.bytesDownloaded > 0){
				this._isInternetReachable = true;
			}else{
				this._isInternetReachable = false;
			}

		}else{
			this._isInternetReachable = false;
		}
		www.Dispose();
		// _previousState starts true, so a first check that fails raises InternetDisconnected and
		// a first success raises nothing.
		if(_isInternetReachable != _previousState){
			if(_isInternetReachable){
				EventManager.Instance.InternetReconnected();
			}
			else {
				EventManager.Instance.InternetDisconnected();
			}
		}
		_previousState = _isInternetReachable;
		// Stamped after the result is known, so the one-second cache window starts at completion.
		_lastCheckTime = DateTime.UtcNow;
		callback (this._isInternetReachable);
		yield return null;
	}
	private Material _grayScaleMaterial;
	private DateTime _lastCheckTime;
	public void SetHeroImageSprite(Image image,string animationId){
		SetImageSprite(image,HeroesImageBasePath+animationId);
	}
	/// <summary>
	/// Returns null when no active object carries the tag.
	/// </summary>
	public GameObject GetMainCanvasContainer(){
		GameObject canvasContainer = GameObject.FindGameObjectWithTag ("MessagesCanvas");
		return canvasContainer;
	}
	public GameObject GetCriticalPopupContainer(){
		GameObject criticalPopup = GameObject.FindGameObjectWithTag ("CriticalPopup");
		return criticalPopup;
	}
	/// <summary>
	/// An empty name, or a sprite that Resources cannot find, leaves the current sprite in place.
	/// With a sheet, a name that is not a key throws KeyNotFoundException.
	/// </summary>
	public void SetImageSprite(Image image,string imageName, Dictionary<string, Sprite> spriteSheet = null){

		Sprite mySprite = null;
		if(imageName.Length > 0){

			if(spriteSheet != null){

				mySprite = spriteSheet[imageName];

			}else {
				mySprite = Resources.Load<Sprite>(imageName);
			}

			if(mySprite!=null){
				image.sprite = mySprite;
			}
		}

	}
	/// <summary>
	/// The FREE entry is read first as the fallback, so ChestImages must contain it even for other
	/// chest types.
	/// </summary>
	public void SetChestImageSprite(Image image,ChestType chestType){
		string imagePath = ChestConstants.ChestImages[ChestType.FREE.ToString()];
		if (ChestConstants.ChestImages.ContainsKey (chestType.ToString ())) {
			imagePath = ChestConstants.ChestImages[chestType.ToString()];
		}
		if(imagePath.Length > 0){
			Sprite mySprite = Resources.Load<Sprite>(imagePath);
			if(mySprite != null){
				image.sprite = mySprite;
			}
		}
	}
	/// <summary>
	/// Loaded lazily and cached. If the load fails the field stays null, the load is retried on the
	/// next call, and the image gets no custom material.
	/// </summary>
	Material _getGrayScaleMaterial(){

		if(_grayScaleMaterial == null){
			_grayScaleMaterial = Resources.Load ("Shader/GrayScale/GrayScaleMaterial") as Material;
		}
		return _grayScaleMaterial;	}
	public void SetImageToGrayScale(Image image){
		image.material= _getGrayScaleMaterial ();
	}
	public void SetImageToNormal(Image image){

		image.material= null;
	}

	/// <summary>
	/// Built on the first SetCardImages call from every sprite in the folder, keyed by sprite name;
	/// Add throws if two sprites share a name.
	/// </summary>
	public Dictionary<string,Sprite> userDeckSpriteSheet;
	public void SetCardImages(MetaHero metaHero, Image glowImage, Image maskImage, Image overlayImage, Image cardFrame, Image heroImage){

		if (userDeckSpriteSheet == null) {
			Sprite[] UserDeckAssets = Resources.LoadAll<Sprite>(AssetsImageBasePath+"UserDeckAssets");
			userDeckSpriteSheet = new Dictionary<string, Sprite>(UserDeckAssets.Length);
			foreach (Sprite tempSprite in UserDeckAssets) {
				userDeckSpriteSheet.Add (tempSprite.name, tempSprite);
			}
		}

		Faction faction = metaHero.faction;
		CardRarity cardRarity = metaHero.cardRarity;
		string spritePrefix = string.Empty;

		// Keys are built as prefix plus part. A rare Fire hero uses "rare-glow", "rare-mask",
		// "rare-overlay" and frame "rare-fire", and a leader uses "leader-…". An unlisted rarity
		// leaves only "-", and an unlisted faction makes the frame key just the prefix.
		if(!metaHero.IsLeader){			
			switch (cardRarity) {
			case CardRarity.Common:
				spritePrefix = CardRarity.Common.ToString ().ToLower ();
				break;
			case CardRarity.Uncommon:
				spritePrefix = CardRarity.Uncommon.ToString ().ToLower ();
				break;
			case CardRarity.Epic:
				spritePrefix = CardRarity.Epic.ToString ().ToLower ();

				break;
			case CardRarity.Rare:
				spritePrefix = CardRarity.Rare.ToString ().ToLower ();
				break;
			case CardRarity.Legendary:
				spritePrefix = CardRarity.Legendary.ToString ().ToLower ();
				break;
			default:
				break;
			}
		}else{			
			spritePrefix += "leader";
		}
		spritePrefix += "-";
		// Only the glow image is optional; the mask, overlay and frame images are written without
		// a null check.
		if(glowImage != null)
			Instance.SetImageSprite(glowImage, spritePrefix + "glow", userDeckSpriteSheet);
		Instance.SetImageSprite(maskImage, spritePrefix + "mask",userDeckSpriteSheet);
		Instance.SetImageSprite(overlayImage, spritePrefix + "overlay",userDeckSpriteSheet);
		if (faction == Faction.Earth) {
			spritePrefix += "earth";
		} else if (faction == Faction.Fire) {
			spritePrefix += "fire";
		} else if (faction == Faction.Water) {
			spritePrefix += "water";
		}

		Instance.SetImageSprite(cardFrame, spritePrefix, userDeckSpriteSheet);
		// The hero picture comes from Resources, not from the deck sprite sheet.
		Instance.SetImageSprite(heroImage, HeroesImageBasePath+metaHero.AnimationId);
	}



	/// <summary>
	/// The placeholder shows at once and is replaced only if the download succeeds; on failure it
	/// stays.
	/// </summary>
	public void SetImageWithPlaceholder(string fileName, Image ProfilePicture, string imageURL, string placeHolder)
	{
		SetImageSprite (ProfilePicture, placeHolder);

		DownloadImage (fileName, imageURL, (bool status, string imagePath) => {
			if(status){
				SetImageFromFolder(ProfilePicture, imagePath);
			}
		});
	}


	/// <summary>
	/// Deletes only files at the top level of the download directory; subfolders remain.
	/// </summary>
	public void RemoveAllDownloads()
	{
		DirectoryInfo dir = new DirectoryInfo(Helpers.Utility.DownloadDirectoryPath());

		foreach (FileInfo file in dir.GetFiles())
		{
			file.Delete(); 

		}
	}

	/// <summary>
	/// Downloads a single resource and passes the full path of the first requested model to
	/// completion on success, or false and an empty path on failure.
	/// </summary>
	public void DownloadImage(string fileName, string imageURL, System.Action<bool, string> completion)
	{
		Dictionary<string,object> properties = new Dictionary<string, object>();
		properties.Add("title", fileName);
		properties.Add("path", imageURL);
		properties.Add("TITLE_NOT_PART_OF_URL", "true");
		properties.Add("hash", string.Empty);
		properties.Add("isAbsolutePath", string.Empty);
		ResourceModel model = ResourceModel.Create(properties);
		List<ResourceModel> resourceModels = new List<ResourceModel>() { model };
		ResourceDownloader downloader  = ResourceDownloader.Create();
		downloader.SetResourcesToDownload(resourceModels);
		downloader.Download((success)=>{
			var downloadedFiles = success.RequestedDownloadResourceModels;
			string imageFolderPath = downloadedFiles[0].GetResourceFullPath();
			completion(true, imageFolderPath);
		}
			,(failureResponse)=>{
				completion(false, string.Empty);
			}, null);
	}


	// The picture made here for each image; freed when another is loaded into it or the image is gone.
	Dictionary<Image, Sprite> folderSprites = new Dictionary<Image, Sprite>();

	/// <summary>
	/// The 400x400 size is temporary because LoadImage resizes the texture, and the sprite's pivot
	/// is its bottom-left corner. Before storing the new sprite, the loop destroys the old sprite
	/// and texture kept for this image and for any Image Unity has since destroyed. It iterates
	/// over a copy of the keys because removing entries during enumeration would throw.
	/// </summary>
	public void SetImageFromFolder(Image image, string filePath)
	{
		Texture2D tex = null;
		if( image != null && File.Exists(filePath)) {
			byte[] fileData = System.IO.File.ReadAllBytes(filePath);
			tex = new Texture2D(400, 400);
			tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
			Sprite sprite= Sprite.Create(tex, new Rect(0f,0f,tex.width,tex.height),Vector2.zero);
			foreach (Image shown in new List<Image>(folderSprites.Keys)) {
				if (shown == null || shown == image) {
					Destroy(folderSprites[shown].texture);
					Destroy(folderSprites[shown]);
					folderSprites.Remove(shown);
				}
			}
			folderSprites[image] = sprite;
			image.sprite = sprite;
			Debug.Log("Path Correct");
		}
		else {
			Debug.Log("Path Incorrect");
		}
	}


	/// <summary>
	/// Runs one check at startup with an empty callback, only to set the cached state and
	/// timestamp.
	/// </summary>
	void Start()
	{
		StartCoroutine(this.UpdateInternetConnectivity((bool internet) => {
		}));
	}


	private bool _previousState = true;
	// Stores the reference to the singelton instance
	private static M3Utils _instance;

	/// <summary>
	/// Returns null after the quitting flag is set. Otherwise it reuses a scene instance or creates
	/// one on a new GameObject, then marks it DontDestroyOnLoad so it survives scene loads.
	/// </summary>
	public static M3Utils Instance
	{
		get
		{

			if (applicationIsQuitting) {

				Debug.LogWarning("[M3Utils] Instance '" + typeof(M3Utils) +
					"' already destroyed on application quit." +
					" Won't create again - returning null.");
				return null;
			}

			lock(_lock)
			{
				if (_instance == null)
				{
					// Search for existing instance.
					_instance = (M3Utils)FindObjectOfType(typeof(M3Utils));

					// If duplicates exist, the error is logged but the first object found is still
					// used.
					if (FindObjectsOfType(typeof(M3Utils)).Length > 1)
					{
						Debug.LogError("[M3Utils] Something went really wrong " +
							" - there should never be more than 1 singleton!" +
							" Reopenning the scene might fix it.");
					}

					// Create new instance if one doesn't already exist.
					if (_instance == null)
					{
						// Need to create a new GameObject to attach the singleton to.
						var singletonObject = new GameObject();
						_instance =singletonObject.AddComponent<M3Utils>();
						singletonObject.name = "(singleton) " + typeof(M3Utils).ToString();

						Debug.Log("[M3Utils] An instance of " + typeof(M3Utils) +
							" is needed in the scene, so '" + singletonObject +
							"' was created with DontDestroyOnLoad.");
					}
					else {
						Debug.Log("[M3Utils] Using instance already created: " +
							_instance.gameObject.name);
					}
					// Make instance persistent.
					DontDestroyOnLoad(_instance.gameObject);
				}
				return _instance;
			}
		}
	}

	/// <summary>
	/// Any destroyed M3Utils sets the flag, including a duplicate, and from then on Instance
	/// returns null for the rest of the run.
	/// </summary>
	public void OnDestroy()
	{
		applicationIsQuitting = true;
	}

	/// <summary>
	/// Clears the cache, resets the profile, event listeners and server config, then loads the
	/// Loading scene. This object persists through the load, so its sprite sheet and connectivity
	/// state remain.
	/// </summary>
	public void RestartGame(){
		M3GameCache.ClearCache ();
		UserProfile.GetUserProfile ().ResetProfile ();
		EventManager.Instance.Clear ();
		ServerConfigurableValues.ResetInstance ();
		SceneManager.LoadScene ("Loading");	
	}

}
