/*
 * Loads local default values from a bundled JSON resource and, when Google Play services are
 * present, hands them to Firebase Remote Config and starts a fetch. On a successful fetch it
 * activates the fetched values, reports the experiment identifier as a user property and copies
 * the offer, hero-unlock and ad-model values into static preference holders. The component status
 * moves from INITIALIZING to INITIALIZED or ERROR, and the typed getters read whatever values
 * Firebase currently holds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Firebase.RemoteConfig;

public class StationEngineRemoteConfigRetriever : AbstractStationEngineComponent {

	Dictionary<string, object> defaultRemoteValues;

	private  const string LOCAL_JSON_FILENAME = "Data/RemoteConfigDefaults";
	private StationEngineFirebase stationEngineFirebase;
	private const string EXPERIMENT_ID_USER_PROPERTY = "Experiment_id";
	private const string EXPERIMENT_ID_KEY = "experiment_id";
	private const string OFFER_DURATION = "offer_duration";
	private const string OFFER_WAVES = "offer_waves";
	private const string OFFER_START = "offer_start";
	private const string UNLOCK_HERO = "unlock_hero";
	private const string ADS_EXPERIMENT = "ads_experiment";
	bool firebaseEnabled = true;
	ConfigSettings settings;
	public void Initialize(StationEngine stationEngine, bool isDebugEnabled){

		status = ComponentStatus.INITIALIZING;
		this.stationEngine = stationEngine;

		TryLogDebugInfo("FIREBASE REMOTE CONFIG - Initializing");

		defaultRemoteValues = new Dictionary<string, object>();
		// Defaults are parsed even when Firebase turns out to be unavailable, but they reach
		// Firebase only inside the branch below.
		GetLocalDefaultValues(LOCAL_JSON_FILENAME);

		firebaseEnabled = firebaseEnabled && IsPlayServicesAvailable();
		if (firebaseEnabled) {
			settings = FirebaseRemoteConfig.Settings;
			settings.IsDeveloperMode = isDebugEnabled;
			debugEnabled = isDebugEnabled;
		
		//assign realistic default when release
		TimeSpan timeSpan = new TimeSpan (6, 0, 0);
		
		FirebaseRemoteConfig.SetDefaults(defaultRemoteValues);

			// Looked up before the fetch, since its continuation may run at once on another thread.
			stationEngineFirebase = StationInjector.the.InjectInstance<StationEngineFirebase>();

			FirebaseRemoteConfig.FetchAsync(settings.IsDeveloperMode ? new TimeSpan(0) : timeSpan)
			.ContinueWith(ContinueFirebaseRemote)
			.ContinueWith(FailFirebaseRemote, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
		}else {
			TryLogDebugInfo ("No google play services found, firebase remote config will not be inited");
			// No fetch is started here, so the JSON defaults are never handed to Firebase.
			status = ComponentStatus.ERROR;
		}
	}

	public bool IsPlayServicesAvailable(){
		AndroidJavaClass googleApiDialog = new AndroidJavaClass("com.google.android.gms.common.GoogleApiAvailability");
		AndroidJavaObject gApi = googleApiDialog.CallStatic<AndroidJavaObject> ("getInstance");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		int isPlayServicesAvailable = gApi.Call<int>("isGooglePlayServicesAvailable",activity);
		// A result of zero is the success code of GoogleApiAvailability; any other code counts as
		// unavailable.
		return isPlayServicesAvailable==0;
	}
	/*! \brief This retrieves the default values for the given file that comes locally in a json format
	*/
	private void GetLocalDefaultValues(string fileName)
	{
		TextAsset jsonFile = Resources.Load<TextAsset>(fileName);
		if (jsonFile != null) {
			JSONObject json = new JSONObject(jsonFile.text);

			// keys and list are read in step, so entry i of list holds the value of key i.
			for(int i = 0; i < json.keys.Count; ++i)
			{
				string key = json.keys[i];
				JSONObject value = json.list[i];
				// Numbers, then booleans, are checked first; anything else is stored as its string
				// form. Dictionary.Add throws if a key repeats.
				if(value.IsNumber)
					defaultRemoteValues.Add(key,value.n);
				else if(value.IsBool)
					defaultRemoteValues.Add(key,value.b);
				else
					defaultRemoteValues.Add(key,value.str);
			}
		} else {
			// The dictionary stays empty, so Firebase gets no local defaults.
			TryLogDebugError("Local game balance JSON file not resources with name: " + fileName);
		}
	}
	
	/*! \brief These retrieve the values from the firebase config, after succeeding at retrieving the file, also doing the appropriate conversion
	*/
	public int GetInteger(string key) {
		return (int)GetLongInteger(key);
	}
	
	public long GetLongInteger(string key) {
		return GetValue(key).LongValue;
	}
	
	public float GetFloat(string key) {
		return (float)GetValue(key).DoubleValue;
	}
	
	public double GetDouble(string key) {
		return GetValue(key).DoubleValue;
	}
	
	public bool GetBool(string key) {
		return GetValue (key).BooleanValue;
	}
	
	public string GetString(string key) {
		return GetValue (key).StringValue;
	}
	//******Remote Functions*******
	private ConfigValue GetValue(string key){
		ConfigValue configValue = FirebaseRemoteConfig.GetValue(key, null);
		TryLogDebugInfo("FIREBASE REMOTE CONFIG - Got key: " + key + " ; value: " + configValue.StringValue);
		return configValue;
	}


	void ContinueFirebaseRemote(System.Threading.Tasks.Task fetchTask)
	{
		// Only a completion seen while still initializing is applied, so a status already set to
		// ERROR is left alone.
		if (status == ComponentStatus.INITIALIZING) {

			if (fetchTask.IsCanceled) {
				TryLogDebugInfo ("FIREBASE REMOTE CONFIG - Fetch canceled : " + FirebaseRemoteConfig.Info.LastFetchFailureReason);
				status = ComponentStatus.ERROR;
			} else if (fetchTask.IsFaulted) {
				TryLogDebugInfo ("FIREBASE REMOTE CONFIG - Fetch encountered an error: " + FirebaseRemoteConfig.Info.LastFetchFailureReason);
				status = ComponentStatus.ERROR;
			} else if (fetchTask.IsCompleted) {
				TryLogDebugInfo ("FIREBASE REMOTE CONFIG - Fetch completed successfully!");
			
				// Must come before the reads below, or they would return the defaults instead of
				// the fetched values.
				FirebaseRemoteConfig.ActivateFetched ();
				var experimentID = GetString(EXPERIMENT_ID_KEY);
				TryLogDebugInfo ("FIREBASE REMOTE CONFIG - Experiment ID: " + experimentID);
				stationEngineFirebase.SetUserProp (EXPERIMENT_ID_USER_PROPERTY,experimentID);

			// If this throws, status stays INITIALIZING and FailFirebaseRemote sets ERROR.
			SetRemoteValues ();
			status = ComponentStatus.INITIALIZED;

		

			}
		}
	}

	// An exception while the fetched values are applied ends initialization in error.
	void FailFirebaseRemote(System.Threading.Tasks.Task continueTask)
	{
		TryLogDebugError ("FIREBASE REMOTE CONFIG - Applying the fetched values failed: " + continueTask.Exception.InnerException.Message);
		status = ComponentStatus.ERROR;
	}

	void SetRemoteValues(){
		ConfigPrefsController.offerDuration = GetFloat (OFFER_DURATION);
		ConfigPrefsController.offerWaveFlag = GetInteger (OFFER_WAVES);
		ConfigPrefsController.offerMinWave = GetInteger (OFFER_START);
		ConfigPrefsController.heroTutorialWaveUnlock = GetInteger (UNLOCK_HERO);
		string remoteAdModel = GetString(ADS_EXPERIMENT);
		// Only the exact strings "Android" and "IOS" change the ad model; "none" or any other
		// value, such as "android", leaves the previous setting.
		if (remoteAdModel!="none") {
			if (remoteAdModel=="Android") {
				PlayerPrefsController.remoteAdModelToSet=AdModel.Android;
			} else if (remoteAdModel=="IOS") {
				PlayerPrefsController.remoteAdModelToSet=AdModel.IOS;
			}
		}
	}
}
