using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanroNix.Utilities;
using BravoNor.Multiplayer.Networking;

namespace Lanronix.Copernicus
{
	/// <summary>
	/// This is the core interface to the Copernicus metrics service.
	/// </summary>
	public class Copernicus : ICopernicus
	{
		private ICopernicus _impl;

		public Copernicus(MonoBehaviour parent, IThrottleProvider throttleProvider, string metricsServiceUrl, string product, string platform, string productVersion, string metricsVersion, string deviceId, ILog logger, IPersistor persistor, SamplingKeyProvider samplingKeyProvider)
		{
			// All members forward to this CopernicusBase, which gets the shared UnityHttp instance
			// for the given logger.
			_impl = new CopernicusBase(
				metricsServiceUrl, product, platform, productVersion, metricsVersion, 
				throttleProvider, LanroNix.Utilities.UnityHttp.GetInstance(logger), persistor, logger, deviceId,
				samplingKeyProvider

				);
		}

		public void SendMetric(string inMetricsType, Hashtable inPayload)
		{
			_impl.SendMetric(inMetricsType, inPayload);
		}

		public void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider)
		{
			_impl.SendMetric(inMetricsType, inPayload, samplingKeyProvider);
		}

		public void Update()
		{
			_impl.Update();
		}

		public void Close()
		{
			_impl.Close();
		}
	}

	public class CopernicusBase : ICopernicus
	{

		/// <summary>
		/// Nil is never assigned to mState; Update uses it as the "nothing handled yet" start value
		/// so its loop runs at least once.
		/// </summary>
		private enum ESubmitState
		{
			Nil				=	0,
			Uninitialized	=	1,
			Empty			=	2,
			Pending			=	3,
			Sending			=	4,
		};

		private List<Hashtable> mMetricsQueue			=	new List<Hashtable>();

		/// <summary>
		/// Nil plays the same role for the persistent-queue loop in Update.
		/// </summary>
		private enum EQueueState
		{
			Nil				=	0,
			Uninitialized	=	1,
			Dirty			=	2,
			Saved			=	3,
		};

		/// <summary>
		/// Enforced by ensureQueueLimit, which drops the oldest entries first.
		/// </summary>
		private const int mMaxQueueSize = 100;

		public string metricsServiceUrl;
		public string product;
		public string platform;
		public string productVersion;
		public string metricsVersion;
		public IHttp mHttp;
		public ILog mLog;
		public IPersistor mPersistor;
		public SamplingKeyProvider mSamplingKeyProvider;
		EQueueState mQueueState			=	EQueueState.Uninitialized;
		string mDeviceID;
		private readonly byte[] SALT = System.Text.Encoding.UTF8.GetBytes("DEVICE_ID_SALT_PLACEHOLDER");
		ESubmitState mState				=	ESubmitState.Uninitialized;
		IThrottleProvider mThrottleProvider;
		bool mIsGatsInitialized			=	false;
		/// <summary>
		/// Built with zero delay at start; a failed post replaces it with a DEFAULT_RETRY_DELAY
		/// counter that gates the next send.
		/// </summary>
		Counter mCounter;


		public CopernicusBase(string metricsServiceUrl, string product, string platform, string productVersion, string metricsVersion, IThrottleProvider throttleProvider, IHttp http, IPersistor persistor, ILog log, string deviceId, SamplingKeyProvider samplingKeyProvider)
		{
			this.metricsServiceUrl			=	metricsServiceUrl;
			this.product					=	product;
			this.platform					=	platform;
			this.productVersion				=	productVersion;
			this.metricsVersion				=	metricsVersion;
			mThrottleProvider				=	throttleProvider;
			mHttp							=	http;
			mPersistor						=	persistor;
			mLog							=	log;
			mDeviceID						=	deviceId;
			mSamplingKeyProvider			=	samplingKeyProvider;
			mCounter						=	new Counter(TimeSpan.Zero);
			setSubmitState(ESubmitState.Uninitialized);
		}

		private static readonly string METRICS_VERSION 					=	"1.0";
		private static readonly string PERSISTANT_METRICS_QUEUE_KEY		=	"metrics_data_v1";
		private static readonly string IN_FLIGHT_KEY					=	"__internal_inFlight";
		private static readonly TimeSpan DEFAULT_RETRY_DELAY			=	TimeSpan.FromSeconds(5);

		/// <summary>
		/// Queues a metric only when samplingKey &lt; probability: key 0.3 against probability 0.5
		/// is kept, key 0.7 is dropped. Until the throttle reports initialized, every metric is
		/// queued and filterQueueBySample trims them later.
		/// </summary>
		public void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider)
		{
			IThrottle throttle				=	mThrottleProvider.GetThrottle();
			var samplingKey					=	samplingKeyProvider.GetSamplingKey();
			double samplingProbability		=	throttle.GetSamplingValueFor(inMetricsType);

			// Send the metric only if it is selected OR if the throttle hasn't yet initialized.
			if(samplingKey < samplingProbability || !mIsGatsInitialized)
			{
				// Make a copy, and don't modify the caller's hashtable for them.
				Hashtable payload			=	new Hashtable(inPayload);
				// These keys overwrite any the caller supplied; ClientVersion is filled only when
				// it is absent, empty or not a string.
				payload["MetricsType"]		=	inMetricsType;
				payload["MetricsVersion"]	=	METRICS_VERSION;
				payload["SamplingProb"]		=	samplingProbability;
				payload["UnixTime"]			=	timestamp();

				if(string.IsNullOrEmpty(payload["ClientVersion"] as string))
				{
					payload["ClientVersion"] = productVersion;
				}

				lock (mMetricsQueue)
				{
					mMetricsQueue.Add(payload);
					// The first Dirty transition leaves Uninitialized, which loads the persisted
					// queue and places it ahead of this entry.
					setQueueState(EQueueState.Dirty);
				}
			}
		}

		public void SendMetric(string inMetricsType, Hashtable inPayload)
		{
			SendMetric(inMetricsType, inPayload, mSamplingKeyProvider);
		}

		/// <summary>
		/// Updates this instance. Called on the Unity thread, though, so the heavy stuff will be in threads below.
		/// </summary>
		public void Update()
		{
			IThrottle throttle				=	mThrottleProvider.GetThrottle();
			// When throttle initialization changes, the queue is sampled again, since metrics
			// queued before it was ready skipped sampling.
			if(mIsGatsInitialized != throttle.IsInitialized())
			{
				mIsGatsInitialized			= throttle.IsInitialized();
				filterQueueBySample();
			}

			// -------------------------------------------------------------------
			// PERSISTENT QUEUE
			EQueueState queueStateHandled = EQueueState.Nil;
			// Each pass handles the current state, and the loop repeats until a pass leaves the
			// state unchanged, so several transitions can happen in one call.
			while(queueStateHandled != mQueueState)
			{
				queueStateHandled		=	mQueueState;
				switch(mQueueState)
				{
					case EQueueState.Uninitialized:
						break;
					// Moving to Saved writes the queue through saveMetricsQueue.
					case EQueueState.Dirty:
						// store the data.
						setQueueState(EQueueState.Saved);
						break;
					case EQueueState.Saved:
						break;
				}
			};

			// -------------------------------------------------------------------
			// SUBMIT QUEUE
			ESubmitState syncStateHandled	=	ESubmitState.Nil;
			// This runs after the persistent loop, so a Dirty mark set here is written on the next
			// Update or Close. With a non-empty queue, Uninitialized, Empty, Pending and Sending
			// can all be passed in one call.
			while(syncStateHandled != mState)
			{
				syncStateHandled			=	mState;
				switch (mState)
				{
					case ESubmitState.Uninitialized:
						setSubmitState(ESubmitState.Empty);
						break;

					case ESubmitState.Empty:
						if(mMetricsQueue.Count > 0)
						{
							setSubmitState(ESubmitState.Pending);
						}
						break;

					case ESubmitState.Pending:
						// Waits out the retry delay and for the throttle, so nothing is posted
						// before sampling is configured.
						if(mCounter.Expired() && throttle.IsInitialized())
						{
							mLog.Debug("Sending payload to Copernicus");
							// Entering Sending calls submitQueue right away.
							setSubmitState(ESubmitState.Sending);
						}
						break;

					case ESubmitState.Sending:
						// Covers a submit that found nothing to send; otherwise the state stays
						// Sending until the post callback moves it.
						if(mMetricsQueue.Count == 0)
						{
							setSubmitState(ESubmitState.Empty);
						}
						break;

					default:
						break;
				}
			};
		}

		public void Close()
		{
			// Writes only unsaved changes; a Saved or Uninitialized queue is left as it is.
			if(mQueueState == EQueueState.Dirty)
			{
				saveMetricsQueue();
			}
		}
			
		/// <summary>
		/// Whole seconds since the Unix epoch, truncated: 90.9 s after the epoch gives 90.
		/// </summary>
		protected ulong timestamp()
		{
			return (ulong) (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
		}

		/// <summary>
		/// Submits the metrics queue to Copernicus; this HAS to be called inside a thread.
		/// </summary>
		protected void submitQueue()
		{
			// Trimming before tagging means dropped entries are never sent.
			ensureQueueLimit();
			if (mMetricsQueue.Count == 0)
			{
				return;
			}

			string data = generatePayloadJsonFromQueueAndTagInFlightEntries();
			mLog.Debug("Sending metrics to Copernicus [" + metricsServiceUrl + "]: " + data);
			Hashtable headers = new Hashtable();
			headers.Add("Content-Type", "application/json");
			mHttp.Post (metricsServiceUrl, data, delegate(int status, string body) {
				if(status == 200)
				{
					mLog.Debug("Copernicus call succeeded. Return value was: " + body);
					//no need to keep sending this data
					clearInFlightQueueEntries();
					// Empty marks the queue Dirty, then Saved writes the shortened queue at once.
					setSubmitState(ESubmitState.Empty);
					setQueueState(EQueueState.Saved);
				}
				else
				{
					mLog.Warning("Unable to sent metrics to Copernicus at this time: " + body);
	
					// Failed entries stay queued with their in-flight tag; the next payload build
					// clears and re-tags them.
					mCounter = new Counter(DEFAULT_RETRY_DELAY);
					setSubmitState(ESubmitState.Pending);
					mLog.Debug("Attempting to resend to Copernicus in 5 seconds");
				}
			});
		}

		/// <summary>
		/// After sending the metrics queue to Copernicus, this removes all entries that were sent (which are flagged as "inFlight")
		/// </summary>
		protected void clearInFlightQueueEntries()
		{
			lock(mMetricsQueue)
			{
				// Walking backwards since we are deleting items in this list using RemoveAt(), which doesn't safely allow us
				// to use an iterator pattern.
				for(int i = mMetricsQueue.Count - 1; i >= 0; --i)
				{
					// Only entries tagged when the payload was built carry the key, so metrics
					// added during the post stay queued.
					if(mMetricsQueue[i].ContainsKey(IN_FLIGHT_KEY))
					{
						mMetricsQueue.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// HMAC-MD5 of the UTF-8 device id keyed with SALT, Base64 encoded: 16 hash bytes give a
		/// 24-character string. A null device id makes GetBytes throw.
		/// </summary>
		protected string getHashedDeviceId()
		{
			System.Security.Cryptography.HMACMD5 crypto = new System.Security.Cryptography.HMACMD5 (SALT);

			byte[] deviceIdBytes = System.Text.Encoding.UTF8.GetBytes(mDeviceID);
			byte[] deviceIdHash = crypto.ComputeHash (deviceIdBytes);

			string deviceIdHashed = System.Convert.ToBase64String(deviceIdHash);
			return deviceIdHashed;
		}

		/// <summary>
		/// This wraps the internal metrics queue along with all of the top-level metadata needed
		/// by Copernicus into an single JSON string, while also cleverly flagging the entries as
		/// it makes this JSON string.
		/// </summary>
		/// <returns></returns>
		protected string generatePayloadJsonFromQueueAndTagInFlightEntries()
		{

			// Resulting JSON shape: {"meta":{"posttime":...},"payloads":[...]}.
			string deviceIdHash					=	this.getHashedDeviceId();
			Hashtable payload					=	new Hashtable();
			ArrayList queue						=	new ArrayList();
			Hashtable meta						=	new Hashtable();

			// This meta info is used across all queue entries.
			meta.Add("posttime", timestamp());
			payload.Add("meta", meta);

			lock(mMetricsQueue)
			{
				foreach(Hashtable item in mMetricsQueue)
				{
					// Clear in flight entries before we create the JSON, just to make sure we didn't leave any
					// sitting around from a previously sent packet that never got the GOOD signal from Copernicus.
					item.Remove(IN_FLIGHT_KEY);

					// Product, platform and device id go only on the sent copy, so queued and
					// persisted entries do not carry them.
					Hashtable duplicate			=	new Hashtable(item);
                    duplicate["ProductName"] = product;
                    duplicate["PlatformName"] = platform;
                    duplicate["DeviceID"] = deviceIdHash;
                    queue.Add(duplicate);

					// Flag that this event is now in flight, so we don't write any duplicate entries
					// to the queue while waiting to hear how the POST went.
					item[IN_FLIGHT_KEY] = null;
				}
			}
			payload.Add("payloads", queue);

			return LanroNix.Utilities.JSON.JsonEncode(payload);
		}

		/// <summary>
		/// Checks to see if the persistent queue is too large, and has to be cleaned.
		/// </summary>
		private void ensureQueueLimit()
		{
			lock(mMetricsQueue)
			{
				int sizeOverflow = mMetricsQueue.Count - mMaxQueueSize;
				if (sizeOverflow > 0)
				{
					Debug.LogError("Removing " + sizeOverflow + " messages from the metrics queue.");
					mLog.Debug("Removing " + sizeOverflow + " messages from the metrics queue.");
					// The oldest entries sit at the front: 130 queued removes the first 30.
					mMetricsQueue.RemoveRange(0, sizeOverflow);
				}
			}
		}

		/// <summary>
		/// Saves the metrics queue to a persistant location.
		/// </summary>
		private void saveMetricsQueue()
		{
			Hashtable[] copy = null;

			lock(mMetricsQueue)
			{
				this.ensureQueueLimit();
				// The copy is taken under the lock, so the persistor write happens without holding
				// it.
				copy	=	mMetricsQueue.ToArray();
			}

			mLog.Debug("Saving metrics to file: " + copy.Length);
			mPersistor.Write(PERSISTANT_METRICS_QUEUE_KEY, copy);
		}

		/// <summary>
		/// Loads the metrics queue back up from the persistant location.
		/// </summary>
		private void loadMetricsQueue ()
		{
			if(mPersistor.Has(PERSISTANT_METRICS_QUEUE_KEY))
			{
				// Anything that is not a Hashtable[] counts as corrupt, and nothing is loaded.
				Hashtable[] persisted = mPersistor.Read(PERSISTANT_METRICS_QUEUE_KEY) as Hashtable[];

				if (persisted == null)
				{
					mLog.Warning ("Persisted metrics queue is corrupted: discarding.");
					return;
				}

				List<Hashtable> list = new List<Hashtable> (mMaxQueueSize);
				for (int i = 0; i < persisted.Length; ++i) 
				{
					list.Add (persisted [i]);

				}

				mLog.Debug (string.Format ("Loading {0} metrics from file", list.Count));

				lock (mMetricsQueue)
				{
					// Persisted entries go first as the older ones, so the cap drops them first:
					// 80 persisted plus 40 in memory keeps the last 100.
					list.AddRange (mMetricsQueue);
					mMetricsQueue = list;
					ensureQueueLimit ();
				}
			}
		}

		/// <summary>
		/// Sets the submitState; this is the core heart of our heartbeat.
		/// </summary>
		/// <param name="inState">In state.</param>
		private void setSubmitState(ESubmitState inState)
		{
			// Setting the current state again does nothing, so the entry actions below run once
			// per change.
			if(inState == mState)
			{
			}
			else
			{
				mState		=	inState;
				switch(mState)
				{
					case ESubmitState.Empty:
						// Mark the queue dirty so it gets written again.
						setQueueState(EQueueState.Dirty);

						break;

					case ESubmitState.Sending:
						submitQueue();
						break;
				}

			}
		}

		/// <summary>
		/// Sets the queue state and initiate the appropriate serialization
		/// </summary>
		/// <param name="inQueueState">In queue state.</param>
		private void setQueueState(EQueueState inQueueState)
		{
			if(inQueueState == mQueueState)
			{
			}
			else
			{
				// Leaving Uninitialized loads the persisted queue before the new state takes
				// effect; this happens once per instance, since nothing sets Uninitialized again.
				switch (mQueueState)
				{
					case EQueueState.Uninitialized:
						loadMetricsQueue();
						break;
				}

				mQueueState			=	inQueueState;
				switch(mQueueState)
				{
					// Entering Saved writes the queue immediately.
					case EQueueState.Saved:
						saveMetricsQueue();
						break;
				}
			}
		}


		/// <summary>
		/// Goes through the queue and removes entries that are no longer within our GATS configured sampling.
		/// </summary>
		protected void filterQueueBySample()
		{
			IThrottle throttle				=	mThrottleProvider.GetThrottle();

			// Every entry is tested against the default provider's key.
			var samplingKey					=	mSamplingKeyProvider.GetSamplingKey();
			lock (mMetricsQueue)
			{
				// We walk the whole list backwards, since entries are removed with RemoveAt().
				for(int i = mMetricsQueue.Count - 1; i >= 0; --i)
				{
					Hashtable item			=	mMetricsQueue[i];
					double samplingProb		=	throttle.GetSamplingValueFor(item["MetricsType"] as string);
					// Same rule as SendMetric: an entry is kept only while key < probability.
					if(samplingKey >= samplingProb)
					{
						// Note we are NOT setting queueDirty to true, because the filter *could* result in no difference
						// to what is currently in file; again, least surprise.
						mMetricsQueue.RemoveAt(i);
					}
					else
					{
						// Or, use the updated samplingProb sine we may have just loaded a GATS configuration.
						item["SamplingProb"] = samplingProb;
					}
				}
			}
		}
	}


}
