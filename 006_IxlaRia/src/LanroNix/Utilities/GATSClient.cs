using System;
using System.Collections;
using System.IO;

using UnityEngine;

using BravoNor.Multiplayer.Networking;

namespace LanroNix.Utilities
{
	/// <summary>
	/// Fetches throttle and property values as JSON, caches the last good response in a local file,
	/// and refreshes it on a fixed interval.
	/// </summary>
	public class GATSClient : IThrottle
	{
		protected string mGameThrottleFile;
		private string mLocalFilePath;

		private IDictionary mThrottleValues;
		private IDictionary mPropertiesValues;

		private bool mIsInitialized;

		private IHttp mHttp;
		private ILog mLog;

		private Counter mCounter;
		protected TimeSpan refreshInterval = TimeSpan.FromMinutes(5);
		private string mRawJsonBody = string.Empty;

		private static readonly string GATS_BASE_URL = "https://gats.example";
		private string mGatsUrl = string.Empty;

		private static readonly string GATS_VERSION = "v2";
		private static readonly double DEFAULT_THROTTLE_VALUE = 0.0;
		/// <summary>
		/// Returned by GetSamplingValueFor until the first response arrives, so everything is
		/// sampled at 1.0 before then. A key that is missing after initialization gets 0.0.
		/// </summary>
		private static readonly double UNINITIALIZED_THROTTLE_VALUE = 1.0;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inGameThrottleFile">The name of the throttle file for the given game</param>
		/// <param name="inHttp">An object that implements the IHttp interface</param>
		/// <param name="inLog">An Object that implements the ILog interface</param>
		/// <param name="gatsUrl">The base URL of the throttle service. If not set the default service URL is used.</param>
		/// <param name="localFilePath">The file path for the local GATs config file. If not set it will default to the persistent data path defined by unity.</param>
		public GATSClient(string inGameThrottleFile, IHttp inHttp, ILog inLog, string gatsUrl = "", string localFilePath = null)
		{
			mGameThrottleFile = inGameThrottleFile;
			mHttp = inHttp;
			mLog = inLog;
			mPropertiesValues = new Hashtable();
			// A zero-length counter is already expired, so the first Update call fetches at once.
			mCounter = new Counter(TimeSpan.Zero);
			mGatsUrl = gatsUrl;
			mLocalFilePath = !string.IsNullOrEmpty(localFilePath) ? localFilePath : GetDefaultLocalFilePath(inGameThrottleFile);
			// Loading the cached file fills in values but does not mark the client initialized.
			// Only OnGATSResponse sets that flag.
			TryLoadLocalConfig();
		}

		private static string GetDefaultLocalFilePath(string inGameThrottleFile)
		{
			return Application.persistentDataPath + "/" + inGameThrottleFile;
		}

		private event EventHandler RefreshEventInternal;

		public EventHandler RefreshEvent
		{
			get 
			{
				return RefreshEventInternal;
			}
			set
			{
				RefreshEventInternal = value;
			}
		}

		/// <summary>
		/// This is a sampling value for the given key. The range for this is from 0.0 to 1.0.
		/// This can be used to help determine whether or not to track certain telemetry.
		/// The return value is the value of the sampling 
		/// </summary>
		/// <param name="key">The key that defines a given sampling rate.</param>
		/// <returns>The sampling value for the given key</returns>
		public virtual double GetSamplingValueFor(string key)
		{
			if(!IsInitialized())
			{
				return UNINITIALIZED_THROTTLE_VALUE;
			}

			var throttleValue = DEFAULT_THROTTLE_VALUE;

			if(mThrottleValues != null && mThrottleValues.Contains(key))
			{
				// The cast assumes each throttle entry is an object. An entry that is not an
				// object yields null and throws on Contains.
				var throttle = (mThrottleValues[key] as IDictionary);

				if(throttle.Contains("value"))
				{	
					throttleValue = Convert.ToDouble( throttle["value"] );
				}
			}
			return throttleValue;
		}

		/// <summary>
		/// Checks whether the GATSClient has a property for the given key
		/// </summary>
		/// <param name="key">The key to check</param>
		/// <returns>true if the GATSClient has a property for the given key, false otherwise</returns>
		public virtual bool ContainsProperty(string key)
		{
			return mPropertiesValues.Contains(key);
		}

		/// <summary>
		/// Gets the float property for the given key if it exists.  Otherwise, this returns the default value
		/// </summary>
		/// <param name="key">The key for the property to fetch</param>
		/// <param name="defaultValue">The default value to return if the key does not exist in the property list</param>
		/// <returns>the <see cref="Single"/>property value if it exists; the default value passed in, otherwise</returns>
		public virtual float GetFloatProperty(string key, float defaultValue)
		{
			return GetProperty<float>( key, defaultValue );
		}

		/// <summary>
		/// Gets the integer property for the given key if it exists.  Otherwise, this returns the default value
		/// </summary>
		/// <param name="key">The key for the property to fetch</param>
		/// <param name="defaultValue">The default value to return if the key does not exist in the property list</param>
		/// <returns>the <see cref="Int32"/>property value if it exists; the default value passed in, otherwise</returns>
		public virtual int GetIntegerProperty(string key, int defaultValue)
		{
			return GetProperty<int>( key, defaultValue );
		}

		public virtual bool GetBooleanProperty(string key, bool defaultValue)
		{
			return GetProperty<bool>( key, defaultValue );
		}

		public virtual string GetStringProperty(string key, string defaultValue)
		{
			// Strings skip the FormatException handling that GetProperty uses, because
			// Convert.ToString does not parse.
			return (mPropertiesValues.Contains(key)) ? Convert.ToString(mPropertiesValues[key]) : defaultValue;
		}

		public virtual bool IsInitialized()
		{
			return mIsInitialized;
		}

		public virtual string GetFullPayload()
		{
			return mRawJsonBody;
		}

		public virtual void Update()
		{
			// Expected to be called repeatedly, for example once per frame. The request is only
			// sent after the counter expires, then the counter is restarted at refreshInterval.
			if (mCounter.Expired())
			{
				mHttp.Get(GetGATSUrl(), OnGATSResponse);
				mCounter = new Counter(refreshInterval);
			}
		}

		/// <summary>
		/// Sets the interval time between update calls
		/// </summary>
		/// <param name="timeSpan">The amount of time between update calls</param>
		public virtual void SetRefreshInterval(TimeSpan timeSpan)
		{
			refreshInterval = timeSpan;

			// An already expired counter is left alone so that the next Update still fetches right
			// away.
			if(!mCounter.Expired())
			{
				mCounter = new Counter(refreshInterval);
			}
		}

		protected void TryLoadLocalConfig()
		{
			string data = ReadLocalConfigFile();
			if (!string.IsNullOrEmpty(data))
			{
				ProcessJsonResponse(data);
			}
		}

		protected virtual string ReadLocalConfigFile()
		{
			string data = string.Empty;
			if (File.Exists(mLocalFilePath))
			{
				data = File.ReadAllText(mLocalFilePath);
			}
			else
			{
				Debug.Log("Local config file ("+mLocalFilePath+") does not exist");
			}
			return data;
		}

		protected virtual void WriteLocalConfigFile(string contents)
		{
			// FileMode.Create truncates any existing file, so the cache always holds only the last
			// successful body.
			using (var fileStream = new FileStream(mLocalFilePath, FileMode.Create))
			using (var streamWriter = new StreamWriter(fileStream))
			{
				streamWriter.Write(contents);
			}
		}

		private T GetProperty<T>(string key, T defaultValue) where T : struct
		{
			try
			{
				// Convert.ChangeType can parse strings such as "30". Only FormatException is
				// caught, so other conversion failures still propagate.
				return mPropertiesValues.Contains(key) ? (T)Convert.ChangeType( mPropertiesValues[key], typeof(T) ) : defaultValue;
			}
			catch(FormatException e)
			{
				mLog.Warning("GATS cannot parse value for '" + key + "': " + e.Message);
				return defaultValue;
			}
		}
			
		protected string GetGATSUrl()
		{
			string baseUrl = (string.IsNullOrEmpty(mGatsUrl)) ? GATS_BASE_URL + "/" + GATS_VERSION : mGatsUrl;
			return baseUrl + "/" + mGameThrottleFile;
		}

		protected void OnGATSResponse(int code, string body)
		{
			if(code == 200)
			{
				// The body is cached only on status 200. On error responses the values loaded from
				// the cache or the last fetch are kept.
				ProcessJsonResponse(body);
				WriteLocalConfigFile(body);
			}
			else
			{
				mLog.Error("GATS returned error code " + code + ": " + body);
			}

			// Listeners are notified and the client is marked initialized even on failure, so
			// sampling then falls back to the default 0.0 for unknown keys.
			mIsInitialized = true;

			if (RefreshEventInternal != null)
			{
				RefreshEventInternal(this, null);
			}
		}

		private void ProcessJsonResponse(string body)
		{
			mRawJsonBody = body;
			var obj = JSON.JsonDecode( body ) as IDictionary;
			if (obj != null)
			{
				// A missing Throttles field leaves mThrottleValues null. A missing Properties
				// field yields an empty property map.
				mThrottleValues = obj["Throttles"] as IDictionary;
				mPropertiesValues = (obj["Properties"] as IDictionary) ?? new Hashtable();
				// Reset our refresh time in case a GATS property was changed
				SetRefreshInterval(TimeSpan.FromSeconds(GetIntegerProperty("GATS.RefreshInterval", (int)refreshInterval.TotalSeconds)));
			}
		}
	}
}
