/*
 * Loads targeted store offers as JSON text from an injected asynchronous source, builds lists of
 * Offer objects keyed by group name, and caches them until Invalidate clears the cache. GetOffers
 * answers from the cache or calls LoadOffers, which needs the local player's install date because
 * user-install expirations are offsets from it. ParseOffer picks a builder by the offer's type or
 * loads a ScriptableOffer asset, and sku and choice offers share PopulateCommonOfferProperties for
 * text, colours, expiry or promo and image adornments. Parse errors are logged and rethrown, and
 * the cache is replaced only after a whole payload parses.
 */
using MiniJSON;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Store
{
	public class JsonTargetedOffersService : Invalidatable, TargetedOffersService
	{
		/// <summary>
		/// Several keys share the literal "type"; offers, expirations and image adornments are all
		/// read through KEY_FOR_OFFER_TYPE.
		/// </summary>
		private const string KEY_FOR_OFFER_TYPE = "type";
		private const string KEY_FOR_FROM_ASSET = "fromAsset";
		private const string OFFER_TYPE_SKU = "sku";
		private const string OFFER_TYPE_CHOICE = "choice";
		private const string OFFER_TYPE_FIRST_ELIGIBLE = "firstEligible";
		
		private const string KEY_FOR_SKU_ID = "skuId";
		
		private const string KEY_FOR_CHOICE_SKUS = "skus";
		private const string KEY_FOR_CHOICE_SKU_NAME_KEYS = "skuNameKeys";
		
		private const string KEY_FOR_FIRST_ELIGIBLE_OFFERS = "offers";
		
		private const string KEY_FOR_HEADING_TEXT_KEY = "headingTextKey";
		private const string KEY_FOR_DESCRIPTION_TEXT_KEY = "descriptionKey";
		private const string KEY_FOR_SPECIAL_OFFER_TEXT_KEY = "specialOfferTextKey";
		
		private const string KEY_FOR_IMAGE = "image";

		private const string KEY_FOR_IMAGE_ADORNMENTS = "imageAdornments";
		private const string KEY_FOR_IMAGE_ADORNMENT_TYPE = "type";
		private const string IMAGE_ADORNMENT_TYPE_SMALL_IMAGE = "smallImage";
		private const string IMAGE_ADORNMENT_TYPE_ANGLED_BANNER = "angledBanner";
		private const string KEY_FOR_IMAGE_ADORNMENT_TEXT_KEY = "textKey";
		private const string KEY_FOR_TEXT_PLACEHOLDER_VALUES = "textPlaceholderValues";
		
		private const string KEY_FOR_HEADING_COLOR = "headingColor";
		private const string KEY_FOR_BACKGROUND_COLOR = "backgroundColor";
		
		private const string KEY_FOR_TUTORIAL_FLAG = "tutorial";

		private const string KEY_FOR_EXPIRATION = "expiration";
		private const string KEY_FOR_EXPIRATION_TYPE = "type";
		private const string KEY_FOR_EXPIRATION_OFFSET = "offset";
		private const string EXPIRATION_TYPE_USER_INSTALL = "userInstall";
		private const string EXPIRATION_TYPE_ISO_8601 = "iso-8601";
		private const string KEY_FOR_ISO_8601_VALUE = "value";

		private const string KEY_FOR_PROMO = "promo";
		private const string KEY_FOR_PROMO_ID = "id";
		private const string KEY_FOR_PROMO_DURATION = "duration";
		private const string KEY_FOR_PROMO_LOCAL_NOTE_ID = "localNoteId";
		private const string KEY_FOR_PROMO_LOCAL_NOTE_LOC_KEY = "localNoteLocKey";

		private const string KEY_FOR_HERO_REQUIRED = "heroRequired";
		
		/// <summary>
		/// Cache of parsed groups keyed by the top-level JSON keys; null means nothing has loaded
		/// since construction or the last Invalidate.
		/// </summary>
		private IDictionary<string, IList<Offer>> Offers;
		
		[Inject(JsonTargetedOffersServiceNamedInjection.Datasource)]
		public AsyncStringGetter Datasource { private get; set; }
		
		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }
		
		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		
		[Inject]
		public ChannelLogger Logger { private get; set; }
		
		[Inject]
		public ResourceLoader Loader { private get; set; }
		
		[Inject]
		public FeatureTogglesInterface Toggles { private get; set; }

		public void GetOffers(Action<bool, IDictionary<string, IList<Offer>>> onCompletion)
		{
			// A cached result completes synchronously on the caller's stack; otherwise the
			// callback runs whenever the data source responds.
			if (Offers != null)
			{
				onCompletion(true, Offers);
				return;
			}
			
			Action<bool> onLoaded = (success) => 
			{
				// Offers is read when the load finishes, so a failed load normally hands the
				// caller null together with false.
				onCompletion(success, Offers);
			};
			
			LoadOffers(onLoaded);
		}

		private void LoadOffers(Action<bool> onLoaded)
		{
			// Without a local inventory there is no install date, so the load fails before the
			// data source is asked.
			if (!PlayerInventoryHolder.HasLocalPlayerInventory())
			{
				Logger.LogError("OFFERS", "Could not get player's install date");
				onLoaded(false);
				return;
			}
			PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			DateTime userInstallDateTime = playerInventory.GetInstallDateTime();

			Datasource.GetString((success, json) =>
			                     {
				// With this toggle on, an extra offer entry pointing at a Unity asset is spliced
				// in after the first 11 characters of the payload; the result is valid JSON only
				// when those characters end with the opening brace of an offer object inside a
				// group's array.
				if (Toggles.IsEnabled("InjectDraperTutorialOffer"))
				{
					json = json.Substring(0, 11) + @"""fromAsset"":""Assets/store/TESTStarterSku2""},{" + json.Substring(11);
				}
				if (success)
				{
					try
					{
						Parse(json, userInstallDateTime);
					}
					catch (Exception)
					{
						Logger.LogError("OFFERS", "Parse of targetedOffers failed");
						onLoaded(false);
						// The caller is told about the failure first, then the exception
						// propagates out of this callback to the data source.
						throw;
					}
					
					onLoaded(true);
				}
				else
				{
					Logger.LogWarning("OFFERS", "Could not get targetedOffers from datasource");
					onLoaded(false);
				}
			}
			                    );
		}
		
		private void Parse(string json, DateTime userInstallDateTime)
		{
			// A top level that is not a JSON object, such as an array, becomes null here and fails
			// the parse.
			IDictionary<string, object> parsedOffers = Json.Deserialize(json) as Dictionary<string, object>;
			if (parsedOffers == null)
			{
				throw new TargetedOffersServiceException("Could not parse json");
			}
			
			IDictionary<string,IList<Offer>> parsedOffersOutput = new Dictionary<string, IList<Offer>>();
				
			foreach (var group in parsedOffers)
			{
				// Every group value must be a JSON array; any other value throws
				// InvalidCastException from this cast.
				IList<object> parsedOffer = (IList<object>) group.Value;
				parsedOffersOutput.Add(group.Key, ParseOffersForGroup(parsedOffer, userInstallDateTime));
			}

			// Assigned only after every group has parsed, so a failure part-way leaves the cache
			// as it was.
			Offers = parsedOffersOutput;
		}
		
		private IList<Offer> ParseOffersForGroup(IList<object> parsedOffers, DateTime userInstallDateTime)
		{
			List<Offer> offers = new List<Offer>(parsedOffers.Count);
			// The foreach casts each element, so every entry in a group must be a JSON object.
			foreach (IDictionary<string,object> parsedOffer in parsedOffers)
			{
				Offer offer = ParseOffer(parsedOffer, userInstallDateTime);
				
				// With the asset toggle off, asset-backed entries come back null from ParseOffer
				// and are dropped here; with it on, every result is kept.
				if (Toggles.IsEnabled("DraperOfferFromUnityAsset") || offer != null)
				{
					offers.Add(offer);
				}
			}
			return offers;
		}
		
		private Offer ParseOffer(IDictionary<string,object> parsedOffer, DateTime userInstallDateTime)
		{	
			// The asset path is checked before the type, so an entry with fromAsset needs no type
			// key and its other keys are ignored.
			string assetPath = OptionalStringProperty(KEY_FOR_FROM_ASSET, parsedOffer);
			
			if (!string.IsNullOrEmpty(assetPath))
			{
				if (!Toggles.IsEnabled("DraperOfferFromUnityAsset")) 
				{
					return null;
				}
				Logger.LogVerbose("OFFERS", string.Format("Loading offer from asset: {0}", assetPath));
				
				// The asset supplies the whole offer, converted with the same install date and
				// localization used for JSON offers.
				ScriptableOffer scriptableOffer = Loader.LoadResource<ScriptableOffer>(assetPath);
				return scriptableOffer.ToOffer(userInstallDateTime, LocalizationMapper);
			}
			
			// A missing or non-string type throws here, outside the try below, so it is not logged
			// with the offer's JSON.
			string type = RequiredStringProperty(KEY_FOR_OFFER_TYPE, parsedOffer);
			
			try
			{
				Offer offer;
				switch (type)
				{
					case OFFER_TYPE_SKU:
						offer = ParseSkuOffer(parsedOffer, userInstallDateTime);
						break;
					case OFFER_TYPE_CHOICE:
						offer = ParseChoiceOffer(parsedOffer, userInstallDateTime);
						break;
					case OFFER_TYPE_FIRST_ELIGIBLE:
						offer = ParseFirstEligibleOffer(parsedOffer, userInstallDateTime);
						break;
					default:
						throw new TargetedOffersServiceException("Unknown offer type: " + type);
				}
				
				return offer;
			}
			catch (Exception e)
			{
				// Logs the offending object as JSON and rethrows; a failing entry nested in
				// firstEligible offers is logged once at each level of nesting.
				Logger.LogError("OFFERS", "Could not parse: " + Json.Serialize(parsedOffer) + " exception: " + e);
				throw;
			}
		}

		private Offer ParseSkuOffer(IDictionary<string, object> parsedOffer, DateTime userInstallDateTime)
		{
			SkuOffer offer = new SkuOffer();
			// skuId is required; without it TargetedOffersServiceException is thrown.
			offer.SkuId = RequiredStringProperty(KEY_FOR_SKU_ID, parsedOffer);
			PopulateCommonOfferProperties(offer, parsedOffer, userInstallDateTime);
			return offer;
		}

		private Offer ParseChoiceOffer(IDictionary<string, object> parsedOffer, DateTime userInstallDateTime)
		{
			ChoiceOffer offer = new ChoiceOffer();
			offer.SkuIds = ParseSkusForOffer(parsedOffer);
			offer.SkuNames = ParseSkuNamesForOffer(parsedOffer);
			PopulateCommonOfferProperties(offer, parsedOffer, userInstallDateTime);
			return offer;
		}

		private Offer ParseFirstEligibleOffer(IDictionary<string, object> parsedOffer, DateTime userInstallDateTime)
		{
			FirstEligibleOffer offer = new FirstEligibleOffer();
			// Only the nested list is parsed, so heading, colours, expiry and the other common
			// properties are never read for this type. A missing "offers" key throws
			// KeyNotFoundException, and nested entries get the same asset-toggle filtering as a
			// top-level group.
			offer.Offers = ParseOffersForGroup(parsedOffer[KEY_FOR_FIRST_ELIGIBLE_OFFERS] as IList<object>, userInstallDateTime);
			return offer;
		}
		
		private void PopulateCommonOfferProperties(Offer offer, IDictionary<string, object> parsedOffer, 
		                                           DateTime userInstallDateTime)
		{
			offer.Image = OptionalStringProperty(KEY_FOR_IMAGE, parsedOffer);
			offer.Heading = ParseOptionalLocalizedStringProperty(KEY_FOR_HEADING_TEXT_KEY, parsedOffer);
			offer.Description = ParseOptionalLocalizedStringProperty(KEY_FOR_DESCRIPTION_TEXT_KEY, parsedOffer);
			offer.SpecialOfferText = ParseOptionalLocalizedStringProperty(KEY_FOR_SPECIAL_OFFER_TEXT_KEY, 
																		  parsedOffer);

			offer.Expiration = ParseExpiration(parsedOffer, userInstallDateTime);
			offer.Promo = ParsePromo(parsedOffer);
			// Both are parsed before this check, so an invalid expiration or promo fails with its
			// own error first; two valid ones are rejected as mutually exclusive.
			if (offer.Expiration != null && offer.Promo != null)
			{
				throw new TargetedOffersServiceException("Offer has both an expiration and a promo");
			}

			offer.HeadingColor = ParseOptionalColor(KEY_FOR_HEADING_COLOR, parsedOffer);
			offer.BackgroundColor = ParseOptionalColor(KEY_FOR_BACKGROUND_COLOR, parsedOffer);
			
			offer.IsTutorial = ParseOptionalBool(KEY_FOR_TUTORIAL_FLAG, parsedOffer);

			object parsedImageAdornments;
			parsedOffer.TryGetValue(KEY_FOR_IMAGE_ADORNMENTS, out parsedImageAdornments);

			// A promo counts as an expiration here, so either one suppresses angled-banner text.
			var offerHasExpiration = offer.Expiration != null || offer.Promo != null;
			offer.ImageAdornments = ParseImageAdornments(parsedImageAdornments as IList, offerHasExpiration);
			
			offer.HeroRequired = OptionalStringProperty(KEY_FOR_HERO_REQUIRED, parsedOffer);
		}
		
		/// <summary>
		/// Reads a colour from a four-element array in red, green, blue, alpha order, e.g. [1, 0.5,
		/// 0, 1] gives opaque orange; Convert.ToSingle accepts both the integer and floating values
		/// MiniJSON produces. A missing key or non-array value gives null, and an array of any
		/// other length throws.
		/// </summary>
		private Color? ParseOptionalColor(string propertyName, IDictionary<string, object> parsedOffer)
		{
			object value;
			parsedOffer.TryGetValue(propertyName, out value);

			IList<object> values = value as IList<object>;
			if (values == null)
			{
				return null;
			}
			
			if (values.Count != 4)
			{
				throw new TargetedOffersServiceException("Wrong number of arguments for color in property: " + 
				                                         propertyName);
			}
			
			return new Color(Convert.ToSingle(values[0]), Convert.ToSingle(values[1]), Convert.ToSingle(values[2]), 
			                 Convert.ToSingle(values[3]));
		}
		
		private string ParseOptionalLocalizedStringProperty(string propertyName, IDictionary<string, object> parsedOffer)
		{
			string localizationKey = OptionalStringProperty(propertyName, parsedOffer);
			// An empty key is treated like a missing one and gives null rather than a translation.
			return !string.IsNullOrEmpty(localizationKey) ? LocalizationMapper.TranslateString(localizationKey) : null;
		}

		private IList<string> ParseSkusForOffer(IDictionary<string, object> parsedOffer)
		{
			// skus is required: a missing key throws KeyNotFoundException from the indexer, and
			// every element must be a string or the cast throws.
			IList rawSkuIds = (IList) parsedOffer[KEY_FOR_CHOICE_SKUS];
			
			List<string> skuIds = new List<string>(rawSkuIds.Count);
			foreach (object rawSku in rawSkuIds)
			{
				skuIds.Add((string) rawSku);
			}
			
			return skuIds;
		}


		private IList<string> ParseSkuNamesForOffer(IDictionary<string, object> parsedOffer)
		{
			object rawSkuNames;
			parsedOffer.TryGetValue(KEY_FOR_CHOICE_SKU_NAME_KEYS, out rawSkuNames);

			// Names are optional: an absent key or non-array value gives null, otherwise each
			// entry is a localization key translated in list order.
			IList rawSkuNamesList = rawSkuNames as IList;

			if (rawSkuNamesList == null)
			{
				return null;
			}
			
			List<string> skuNames = new List<string>(rawSkuNamesList.Count);
			foreach (object rawSkuName in rawSkuNamesList)
			{
				skuNames.Add(LocalizationMapper.TranslateString((string) rawSkuName));
			}
			
			return skuNames;
		}


		private IList<ImageAdornment> ParseImageAdornments(IList parsedImageAdornments, bool offerHasExpiration)
		{
			if (parsedImageAdornments == null)
			{
				// Absent adornments give an empty list rather than null, so consumers can iterate
				// without a check.
				return new List<ImageAdornment>(0);
			}

			List<ImageAdornment> imageAdornments = new List<ImageAdornment>(parsedImageAdornments.Count);
			foreach (IDictionary<string, object> parsedImageAdornment in parsedImageAdornments)
			{
				imageAdornments.Add(ParseImageAdornment(parsedImageAdornment, offerHasExpiration));
			}

			return imageAdornments;
		}

		private ImageAdornment ParseImageAdornment(IDictionary<string, object> parsedImageAdornment, bool offerHasExpiration)
		{
			string type = RequiredStringProperty(KEY_FOR_OFFER_TYPE, parsedImageAdornment);
			switch (type)
			{
				case IMAGE_ADORNMENT_TYPE_SMALL_IMAGE:
					return ParseSmallImageAdornment(parsedImageAdornment);
				case IMAGE_ADORNMENT_TYPE_ANGLED_BANNER:
					return ParseAngledBannerAdornment(parsedImageAdornment, offerHasExpiration);
				default:
					throw new TargetedOffersServiceException("Invalid adornment type : " + type);
			}
		}

		private ImageAdornment ParseSmallImageAdornment(IDictionary<string, object> parsedImageAdornment)
		{
			return new ImageAdornment
			{
				Type = IMAGE_ADORNMENT_TYPE_SMALL_IMAGE,
				Text = ParseImageAdornmentText(parsedImageAdornment)
			};
		}

		private ImageAdornment ParseAngledBannerAdornment(IDictionary<string, object> parsedImageAdornment, bool offerHasExpiration)
		{
			var adornment = new ImageAdornment
			{
				Type = IMAGE_ADORNMENT_TYPE_ANGLED_BANNER,
				// Ignore text in the json if the offer has an expiration or a promo
				Text = offerHasExpiration ? null : ParseImageAdornmentText(parsedImageAdornment)
			};

			return adornment;
		}

		private string ParseImageAdornmentText(IDictionary<string, object> parsedImageAdornment)
		{
			// A missing textKey leaves the adornment without text.
			string textKey = OptionalStringProperty(KEY_FOR_IMAGE_ADORNMENT_TEXT_KEY, parsedImageAdornment);
			if (textKey == null)
			{
				return null;
			}

			var localizedText = LocalizationMapper.TranslateString(textKey);

			object placeholderValues;
			parsedImageAdornment.TryGetValue(KEY_FOR_TEXT_PLACEHOLDER_VALUES, out placeholderValues);
			// Placeholders are applied only when the key is present, so text without values is
			// returned exactly as translated, braces included.
			return (placeholderValues != null)
				? StringFromStringWithPlaceholders(localizedText, placeholderValues as IList<object>)
				: localizedText;
		}

		/// <summary>
		/// Copies the JSON values into an argument array for string.Format, e.g. "{0}% OFF" with
		/// [50] gives "50% OFF"; a placeholder index beyond the supplied values throws
		/// FormatException.
		/// </summary>
		private string StringFromStringWithPlaceholders(string localizedString, ICollection<object> placeholderValues)
		{
			var numPlaceholders = placeholderValues.Count;
			object[] arguments = new object[numPlaceholders];
			placeholderValues.CopyTo(arguments, 0);
			return string.Format(localizedString, arguments);
		}

		private DateTime? ParseExpiration(IDictionary<string, object> parsedOffer, DateTime userInstallDateTime)
		{
			object expirationObject;
			parsedOffer.TryGetValue(KEY_FOR_EXPIRATION, out expirationObject);
			if (expirationObject == null)
			{
				return null;
			}
			
			// The expiration value must be a JSON object; other kinds throw InvalidCastException.
			IDictionary<string, object> expirationJson = (IDictionary<string, object>) expirationObject;
			
			string type = RequiredStringProperty(KEY_FOR_OFFER_TYPE, expirationJson);
			switch (type)
			{
				case EXPIRATION_TYPE_USER_INSTALL:
					return ExpirationForUserInstall(expirationJson, userInstallDateTime);
				case EXPIRATION_TYPE_ISO_8601:
					return ExpirationFromIso8601(expirationJson);
				default:
					throw new TargetedOffersServiceException("Unhandled expiration type: " + type);
			}
		}
		
		private Promo ParsePromo(IDictionary<string, object> parsedOffer)
		{
			object promoObject;
			parsedOffer.TryGetValue(KEY_FOR_PROMO, out promoObject);
			if (promoObject == null)
			{
				return null;
			}

			// The promo value must be a JSON object; other kinds throw InvalidCastException.
			IDictionary<string, object> promoJson = (IDictionary<string, object>)promoObject;

			string localNoteId = OptionalStringProperty(KEY_FOR_PROMO_LOCAL_NOTE_ID, promoJson);
			string localNoteLocKey = null;
			// The local note's localization key is required only when a non-empty localNoteId is
			// given; otherwise it stays null even if present.
			if (!string.IsNullOrEmpty(localNoteId))
			{
				localNoteLocKey = RequiredStringProperty(KEY_FOR_PROMO_LOCAL_NOTE_LOC_KEY, promoJson);
			}

			// Id and duration are required; the duration is read with TimeSpan.Parse before
			// conversion to EditorTimeSpan.
			return new Promo
			{
				Id = RequiredStringProperty(KEY_FOR_PROMO_ID, promoJson),
				Duration = (EditorTimeSpan)RequiredTimeSpanProperty(KEY_FOR_PROMO_DURATION, promoJson),
				LocalNoteId = localNoteId,
				LocalNoteLocKey = localNoteLocKey
			};
		}

		
		private DateTime ExpirationForUserInstall(IDictionary<string, object> expirationDefinition,
		                                          DateTime userInstallDateTime)
		{
			TimeSpan timeSpan = RequiredTimeSpanProperty(KEY_FOR_EXPIRATION_OFFSET, expirationDefinition);
			// For example, an offset of "7.00:00:00" expires the offer exactly seven days after
			// the recorded install moment.
			return userInstallDateTime.Add(timeSpan);
		}
		
		private TimeSpan RequiredTimeSpanProperty(string propertyName, IDictionary<string, object> propertiesDictionary)
		{
			string raw = RequiredStringProperty(propertyName, propertiesDictionary);
			// TimeSpan.Parse takes the "[-][d.]hh:mm[:ss[.fffffff]]" form, so "1.12:00:00" is one
			// and a half days; unreadable text throws FormatException.
			return TimeSpan.Parse(raw);
		}
		
		private DateTime ExpirationFromIso8601(IDictionary<string, object> expirationDefinition)
		{
			string rawValue = RequiredStringProperty(KEY_FOR_ISO_8601_VALUE, expirationDefinition);
			// RoundtripKind keeps the kind the text states: a trailing Z gives a UTC DateTime, no
			// zone gives an unspecified kind, and an explicit offset is converted to local time.
			return DateTime.Parse(rawValue, null, System.Globalization.DateTimeStyles.RoundtripKind);
		}
		
		private string OptionalStringProperty(string propertyName, IDictionary<string, object> jsonObject)
		{
			object parsedProperty;
			jsonObject.TryGetValue(propertyName, out parsedProperty);
			// A missing key yields null; a value of any non-string JSON type throws
			// InvalidCastException here.
			return (string) parsedProperty;
		}
		
		private bool ParseOptionalBool(string propertyName, IDictionary<string, object> jsonObject)
		{
			object parsedProperty;
			jsonObject.TryGetValue(propertyName, out parsedProperty);
			// The flag must be a JSON string: bool.Parse accepts "true" or "false" in any letter
			// case and throws on other text, while a missing key means false.
			return (parsedProperty != null) && bool.Parse((string)parsedProperty);
		}

		private string RequiredStringProperty(string propertyname, IDictionary<string, object> jsonObject)
		{
			string value = OptionalStringProperty(propertyname, jsonObject);
			if (value == null)
			{
				throw new TargetedOffersServiceException("Missing required property: " + propertyname);
			}
			return value;
		}

		public void Invalidate()
		{
			// Only drops the cache; the next GetOffers call fetches and parses the payload again.
			Offers = null;
		}
	}
}
