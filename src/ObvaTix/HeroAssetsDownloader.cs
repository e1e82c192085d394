/*
 * Downloads hero animation asset bundles and unpacks each one into a material, an atlas, a
 * skeleton and a texture for callers. GetHeroAssets runs one download per hero id and parks a
 * second request for a hero already in flight. Each finished download clears its id and calls
 * back, then ProcessPendingRequests may start a parked request. DownloadAssets requests every hero
 * whose stored version is not marked downloaded, drives a progress popup and shows a restart alert
 * on failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ObvaTix;

/// <summary>
/// Holds the four assets unpacked from one hero bundle; the empty constructor plus SetValues lets
/// the download callback fill it after creating it.
/// </summary>
public class ChibbiBundleResponse {
	private Material material;
	private TextAsset atlasTextAsset, skeletonTextAsset;
	private Texture2D texture;

	public ChibbiBundleResponse() {
	}

	public ChibbiBundleResponse(Material material, TextAsset atlasTextAsset, TextAsset skeletonTextAsset, Texture2D texture)  {
		SetValues(material, atlasTextAsset, skeletonTextAsset, texture);
	}

	public Material ChibbiMaterial {
		get {
			return material;
		}
	}

	public TextAsset ChibbiAtlasTextAsset {
		get {
			return atlasTextAsset;
		}
	}

	public TextAsset ChibbiSkeletonTextAsset {
		get {
			return skeletonTextAsset;
		}
	}

	public Texture2D ChibbiTexture {
		get {
			return texture;
		}
	}

	public void SetValues(Material material, TextAsset atlasTextAsset, TextAsset skeletonTextAsset, Texture2D texture) {
		this.material = material;
		this.atlasTextAsset = atlasTextAsset;
		this.skeletonTextAsset = skeletonTextAsset;
		this.texture = texture;
	}
}

namespace ObvaTix {
	public class HeroAssetsDownloader : MonoBehaviour {

		private static object _lock = new System.Object();

		private static HeroAssetsDownloader _instance;

		private Dictionary<string, AssetBundle> dictHeroes = new Dictionary<string, AssetBundle>();

		/// <summary>
		/// Hero ids whose download is in flight; GetHeroAssets checks this list to decide between
		/// starting a request and parking it.
		/// </summary>
		private List<int> currentRequestHeroAssetsList = new List<int>();
	
		/// <summary>
		/// Callbacks parked while their hero was in flight, at most one per hero id, drained one at
		/// a time by ProcessPendingRequests.
		/// </summary>
		private Dictionary<int, Action<ChibbiBundleResponse>> assetPendingRequestDict = new Dictionary<int, Action<ChibbiBundleResponse>>();

		private bool isPopupShowing = false;

		public const string HERO_ANIMATION_DOWNLOAD_URL = "https://assets.example/assets/android/heroanimation/{0}";

		/// <summary>
		/// Returns the cached instance, or else the first one found in the scene, or else one added
		/// to a new GameObject.
		/// </summary>
		public static HeroAssetsDownloader Instance {
		
			get {

				lock (_lock) {

					if (_instance == null) {
	              		
						_instance = (HeroAssetsDownloader) FindObjectOfType(typeof(HeroAssetsDownloader));

	              		if (FindObjectsOfType(typeof(HeroAssetsDownloader)).Length > 1) {
							Debug.LogError ("[HeroAssetsDownlaoder] Something went really wrong " +
							" - there should never be more than 1 singleton!" +
							" Reopenning the scene might fix it.");
						}

						if (_instance == null) {
							GameObject singleton = new GameObject();
							_instance = singleton.AddComponent<HeroAssetsDownloader>();
							singleton.name = "(singleton) " + typeof(HeroAssetsDownloader).ToString();

							Debug.Log("[HeroAssetsDownlaoder] An instance of " + typeof(HeroAssetsDownloader) + 
								" is needed in the scene, so '" + singleton +
								"' was created with DontDestroyOnLoad.");

						} else {
							Debug.Log("[HeroAssetsDownlaoder] Using instance already created: " +
								_instance.gameObject.name);
						}
					}				
					return _instance;
				}
			}

		}

		/// <summary>
		/// Returns true at the first hero whose stored version is not marked downloaded, and false
		/// when every hero is marked or none exist; keys must parse as integers.
		/// </summary>
		public bool IsAssetsDownloadRequired() {

			Dictionary<string, MetaHero> heroDict = DBManager.GetAllHeroes ();
			foreach (KeyValuePair<string, MetaHero> heroEntry in heroDict) {

				if (!AssetBundleUtil.IsHeroAssetDownloaded (Convert.ToInt32 (heroEntry.Key), heroEntry.Value.Version)) {
					return true;
				}			
			}

			return false;
		}

		private void _removeFromPendingList(int heroId) {

			if (assetPendingRequestDict.ContainsKey (heroId)) {
				assetPendingRequestDict.Remove (heroId);
			}
		}

		/// <summary>
		/// Resolves the URL and version for the hero, then downloads; completion is always called,
		/// with null when no bundle arrived.
		/// </summary>
		private void _getHeroAssets(int heroId, Action<ChibbiBundleResponse> completion) {

			string heroAssetId = AssetBundleUtil.GetHeroAssetBundleDownloadURL (heroId);

			int assetVersion = AssetBundleUtil.GetHeroAssetBundleVersion (heroId);

			string heroAnimationDownloadURL = string.Format (HERO_ANIMATION_DOWNLOAD_URL, heroAssetId);

			Debug.Log ("Asset Download URL: " + heroAnimationDownloadURL);

			AssetBundleDownloader assetDownloader = AssetBundleDownloader.GetAssetBundleDownloader (heroAnimationDownloadURL, assetVersion);

			assetDownloader.Download (delegate(AssetBundle heroAssets) {

				ChibbiBundleResponse chibbiBundleResponse = null;

				if (heroAssets != null) {
					chibbiBundleResponse = new ChibbiBundleResponse();

					string animId = AssetBundleUtil.GetHeroAnimationId (heroId);

					// For animId "h7" the names are "h7.atlas", "h7" for both the texture and the
					// skeleton (told apart by asset type) and "h7_Material".
					string atlasName = string.Format ("{0}.atlas", animId.ToString ());
					string pngName = string.Format ("{0}", animId.ToString ());
					string materialName = string.Format ("{0}_Material", animId.ToString ());
					string skelName = string.Format ("{0}", animId.ToString ());

					TextAsset atlasTextAsset = GameObject.Instantiate<TextAsset> (heroAssets.LoadAsset<TextAsset> (atlasName));
					TextAsset skelTextAsset = GameObject.Instantiate<TextAsset> (heroAssets.LoadAsset<TextAsset> (skelName));
					Texture2D actualTexture = heroAssets.LoadAsset<Texture2D> (pngName);
					// No pixels are copied: CreateExternalTexture wraps the native texture of the
					// loaded asset, declared as PVRTC RGBA4, and takes its wrap mode, name and
					// aniso level.
					Texture2D texture = Texture2D.CreateExternalTexture (actualTexture.width, actualTexture.height, TextureFormat.PVRTC_RGBA4, false, false, actualTexture.GetNativeTexturePtr ());
					texture.wrapMode = actualTexture.wrapMode;
					texture.name = actualTexture.name;
					texture.anisoLevel = actualTexture.anisoLevel;


					Material requiredAnimMaterial = GameObject.Instantiate<Material> (heroAssets.LoadAsset<Material> (materialName));

					chibbiBundleResponse.SetValues (requiredAnimMaterial, atlasTextAsset, skelTextAsset, texture);

					// Unload(false) releases the bundle but keeps the assets already loaded from
					// it.
					heroAssets.Unload(false);

				}

				// The id leaves the in-flight list before completion runs, so a callback that asks
				// for the same hero again starts a new download, and ProcessPendingRequests can
				// see the list empty.
				currentRequestHeroAssetsList.Remove (heroId);

				Destroy(assetDownloader.gameObject);

				completion (chibbiBundleResponse);

				ProcessPendingRequests();
			});
		}

		/// <summary>
		/// Does nothing while any download is in flight; otherwise it starts one parked request,
		/// and that request's completion calls this method again to start the next.
		/// </summary>
		public void ProcessPendingRequests() {

			if (currentRequestHeroAssetsList.Count == 0 && assetPendingRequestDict.Count > 0) {
			
				foreach (KeyValuePair<int, Action<ChibbiBundleResponse>> keyValue in assetPendingRequestDict) {

					// The entry leaves the queue as its download starts. The same hero is then in
					// flight, so another request for it is added to the queue, not started.
					assetPendingRequestDict.Remove(keyValue.Key);
					GetHeroAssets (keyValue.Key, delegate (ChibbiBundleResponse chibbi) {
						keyValue.Value(chibbi);
					});

					break;
				}
			}
		}

		private bool IsHeroAlreadyRequested(int herodId) {

			for (int index = 0; index < currentRequestHeroAssetsList.Count; index++) {
			
				if (currentRequestHeroAssetsList [index] == herodId) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Starts a download if the hero is not in flight; otherwise parks the callback until a
		/// later ProcessPendingRequests.
		/// </summary>
		public void GetHeroAssets(int heroId, Action<ChibbiBundleResponse> completion) 
		{
			if(!IsHeroAlreadyRequested(heroId)) {

				currentRequestHeroAssetsList.Add (heroId);

				_getHeroAssets (heroId, completion);

			} else {
			
				assetPendingRequestDict.Add (heroId, completion);
			}
		}

		/// <summary>
		/// Every callback shares the two counters, so completion runs only once the success count
		/// reaches the total; a failure shows the connectivity alert instead, and the count can
		/// then never reach the total.
		/// </summary>
		public void DownloadAssets(Action completion) {
			
			AssetsDownloadPopup assetDownloadPopup = AssetsDownloadPopup.GetAssetDownloadPopup (M3Utils.Instance.GetMainCanvasContainer());

			List<MetaHero> assetsToDownload = getModifiedHeroAssetIds();

			int totalAssets = assetsToDownload.Count;
			int successfulDownloadedAssets = 0;

				
			for (int index = 0; index < assetsToDownload.Count; index++) {
				MetaHero requiredHero = assetsToDownload [index];
				GetHeroAssets (requiredHero.Id, delegate(ChibbiBundleResponse heroAssets) {

					if (heroAssets != null) {
						successfulDownloadedAssets++;

						AssetBundleUtil.SetHeroAssetDownloaded (requiredHero.Id, requiredHero.Version);

						string progressText = string.Format(LocalizationManager.Instance.GetString("downloading"), String.Format("{0}/{1}", successfulDownloadedAssets, totalAssets));
						// With 3 of 8 done, the localized "downloading" text gets "3/8" and the
						// bar gets 3 / 8.0 * 100 = 37.5; the float cast keeps the division from
						// being integer division.
						assetDownloadPopup.SetProgress (progressText, (successfulDownloadedAssets / (float)totalAssets) * 100);

						if (successfulDownloadedAssets == totalAssets) {
							assetDownloadPopup.HideAndDestroy ();
							unloadAssets ();
							completion();
						}
					} else {
						
						checkAndShowConnectivityError ();
					
					}
				});
			}

			string progressText1 = string.Format(LocalizationManager.Instance.GetString("downloading"), String.Format("{0}/{1}", 0, totalAssets));
			assetDownloadPopup.SetProgress (progressText1, 0);
			assetDownloadPopup.Show ();
		}

		private void unloadAssets() {
			
			foreach(KeyValuePair<string, AssetBundle> keyVal in dictHeroes)  {
				keyVal.Value.Unload (true);
			}
		}

		/// <summary>
		/// Resets AssetBundleUtil's stored prefs and shows an alert whose callback restarts the
		/// game; the flag stops several failed downloads from stacking alerts.
		/// </summary>
		private void checkAndShowConnectivityError() {

			if (!isPopupShowing) {
				AssetBundleUtil.ResetPref ();

				dictHeroes.Clear ();

				AlertPopup alertPopup = AlertPopup.ShowUnableToConnectError (M3Utils.Instance.GetCriticalPopupContainer (), delegate {
					M3Utils.Instance.RestartGame ();
				});

				alertPopup.Show ();

				isPopupShowing = true;
			}
		}

		/// <summary>
		/// Applies the same per-hero test as IsAssetsDownloadRequired, but collects every hero that
		/// fails it instead of stopping at the first.
		/// </summary>
		private List<MetaHero> getModifiedHeroAssetIds() {

			List<MetaHero> heroToBeDownloaded = new List<MetaHero> ();

			Dictionary<string, MetaHero> heroDict = DBManager.GetAllHeroes ();
			foreach (KeyValuePair<string, MetaHero> heroEntry in heroDict) {

				int id = Convert.ToInt32 (heroEntry.Key);
				if (!AssetBundleUtil.IsHeroAssetDownloaded (id, heroEntry.Value.Version)) {
					heroToBeDownloaded.Add (heroEntry.Value);
				}			
			}

			return heroToBeDownloaded;
		}
	}
}
