using System;
using System.IO;
using System.Security.Cryptography;

using UnityEngine;

using LanroNix.Utilities;

namespace Lanronix.Copernicus
{
	public class DefaultSamplingKeyProvider : SamplingKeyProvider
	{
		private static readonly string PERSISTANT_SAMPLING_KEY_KEY  = "metrics_sampling_key_v1";
		private readonly IPersistor mPersistor;
		private readonly ILog mLog;
		private double mSamplingKey = double.NaN;

		public DefaultSamplingKeyProvider(IPersistor persistor, ILog log)
		{
			mPersistor = persistor;
			mLog = log;
		}

		public double GetSamplingKey()
		{
			if (double.IsNaN(mSamplingKey))
			{
				if (mPersistor.Has(PERSISTANT_SAMPLING_KEY_KEY))
				{
					try
					{
						if (!Double.TryParse(mPersistor.Read(PERSISTANT_SAMPLING_KEY_KEY) as string, out mSamplingKey))
						{
							mLog.Warning("Unable to parse Copernicus sampling key");
							mSamplingKey = double.NaN;
						}
						else 
						{
							mLog.Debug("Loaded existing sampling key for Copernicus: " + mSamplingKey);
						}
					}
					catch (IOException e)
					{
						mLog.Warning("Unable to read sampling key for Copernicus: " + e.Message);
					}
				}

				if (double.IsNaN(mSamplingKey))
				{
					// Generate a sampling "key" on the range [0, 1].
					// Make sure that different users get different values, and that the same user always gets the same value.
				
					// Generate a random 32-bit unsigned integer.
					// Should give us a random 32-bit number on all target platforms.
					#if UNITY_METRO
					var rng = RNGCryptoServiceProvider.Create();
					#else
					var rng = new RNGCryptoServiceProvider();
					#endif
		
					byte[] randomBytes = new byte[4];
					rng.GetBytes(randomBytes);
					// Interpret that unsigned integer as a floating point number on the range [0, 1].
					mSamplingKey = (float)(BitConverter.ToUInt32(randomBytes, 0) / 4294967295.0);
		
					mLog.Debug("Generating new sampling key for Copernicus: " + mSamplingKey);
					mPersistor.Write(PERSISTANT_SAMPLING_KEY_KEY, mSamplingKey.ToString());
				}
			}

			return mSamplingKey;
		}
	}
}
