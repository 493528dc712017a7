/*
 * Turns a JSON request string into a typed request object. The JSON is deserialized into a
 * dictionary whose first key names the request kind, and that key picks a concrete request class.
 * If the value under that key is itself a dictionary, its entries fill the class's public fields
 * and properties by name through reflection. GetValue converts each raw value to the member's
 * type. Callers get a request, an AutomationRequestError when filling fails or the kind is
 * unknown, or null for an empty or non-object payload.
 */
using BravoNor.Core.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BravoNor.AutomationServer
{
	public class AutomationRequestParser
	{
		public AutomationRequestParser()
		{
		}

		/// <summary>
		/// Parse the request, deserialzies the json in to that data structure.
		/// </summary>
		public AutomationRequest Parse(string request)
		{
			AutomationRequest returnRequest = null;

			JsonWrapper jsonWrapper = new JsonWrapper();
			// If the payload is not a JSON object, the cast gives null and Parse returns null; an
			// empty object such as {} also returns null.
			Dictionary<string, object> requestProperties = jsonWrapper.Deserialize(request) as Dictionary<string, object>;

			if (requestProperties != null && requestProperties.Keys.Count > 0)
			{
				// Only the first key is read, and any further top-level keys are ignored. Matching
				// is case-insensitive, so "tap" and "TAP" both select the Tap request.
				string key = requestProperties.Keys.First();
				if (key.ToLower() == AutomationRequestType.Tap.ToString().ToLower())
				{
					returnRequest = new AutomationTapRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetMessageHierarchy.ToString().ToLower())
				{
					returnRequest = new AutomationGetGameHierarchyRequest();
				}
				else if (key.ToLower() == AutomationRequestType.KeepAlive.ToString().ToLower())
				{
					returnRequest = new AutomationKeepAliveRequest();
				}
				else if (key.ToLower() == AutomationRequestType.Quit.ToString().ToLower())
				{
					returnRequest = new AutomationQuitRequest();
				}
				else if (key.ToLower() == AutomationRequestType.Screenshot.ToString().ToLower())
				{
					returnRequest = new AutomationScreenshotRequest();
				}
				else if (key.ToLower() == AutomationRequestType.Cheat.ToString().ToLower())
				{
					returnRequest = new AutomationCheatRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetLocalizedText.ToString().ToLower())
				{
					returnRequest = new AutomationLocalizedTextRequest();
				}
				else if (key.ToLower() == AutomationRequestType.Scroll.ToString().ToLower())
				{
					returnRequest = new AutomationScrollRequest();
				}
				else if (key.ToLower() == AutomationRequestType.DragAndDrop.ToString().ToLower())
				{
					returnRequest = new AutomationDragAndDropRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetProgressionConfiguration.ToString().ToLower())
				{
					returnRequest = new AutomationGetProgressionConfigurationRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetUnlockedHeroes.ToString().ToLower())
                {
                    returnRequest = new AutomationGetUnlockedHeroesRequest();
                }
				else if (key.ToLower() == AutomationRequestType.StartGame.ToString().ToLower())
				{
					returnRequest = new AutomationStartGameRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetOffers.ToString().ToLower())
				{
					returnRequest = new AutomationGetOffersRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetAllObjects.ToString().ToLower())
				{
					returnRequest = new GetAllObjectsRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetCardList.ToString().ToLower())
				{
					returnRequest = new AutomationGetCardListRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetUserId.ToString().ToLower())
				{
					returnRequest = new AutomationGetUserIdRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetPackOpeningStats.ToString().ToLower())
				{
					returnRequest = new AutomationGetPackOpeningStatsRequest();
				}
				else if (key.ToLower() == AutomationRequestType.GetLoadTimeList.ToString().ToLower())
				{
					returnRequest = new AutomationGetLoadTimeListRequest();
				}
				else
				{
					// Returned at once, so an unknown kind never reaches the member-filling step
					// below.
					return new AutomationRequestError() { Type = AutomationRequestType.Error, ErrorMessage = "Unknown Request Type " + key.ToLower() };
				}

				try
				{
					// A value that is not an object, such as {"Quit": null}, leaves the new
					// request with its default member values.
					Dictionary<string, object> requestObjectProperties = requestProperties[key] as Dictionary<string, object>;
					if (requestObjectProperties != null)
					{
						foreach (var entry in requestObjectProperties)
						{
							SetPropertyOrField(returnRequest, returnRequest.GetType(), entry);
						}
					}
				}
				catch (Exception e)
				{
					// Replaces the partly filled request; the message carries the raw input and
					// the exception so the client can see which value failed.
					returnRequest = new AutomationRequestError() { Type = AutomationRequestType.Error, ErrorMessage = "Error parsing data \n" + request + "\n" + e.Message + "\n" + e };
				}
			}

			return returnRequest;

		}

		/// <summary>
		/// Sets the property or field.
		/// </summary>
		private void SetPropertyOrField(object objectToDeserialize, Type objectType, KeyValuePair<string, object> propertyEntry)
		{
			// Lookup is by exact, case-sensitive public member name, and a field wins over a
			// property of the same name; keys matching neither are skipped without error.
			FieldInfo field = objectType.GetField(propertyEntry.Key);

			if (field != null)
			{
				SetField(objectToDeserialize, propertyEntry, field);
			}
			else
			{
				PropertyInfo property = objectType.GetProperty(propertyEntry.Key);

				if (property != null)
				{
					SetProperty(objectToDeserialize, propertyEntry, property);
				}
			}
		}

		/// <summary>
		/// Sets the property.
		/// </summary>
		private void SetProperty(object objectToDeserialize, KeyValuePair<string, object> propertyEntry, PropertyInfo property)
		{
			object val = GetValue(property.PropertyType, propertyEntry.Value);
			property.SetValue(objectToDeserialize, val, null);
		}

		/// <summary>
		/// Determines whether the type is a reference type.
		/// </summary>
		private bool IsReferenceType(Type type)
		{
			return (!type.IsPrimitive
				&& type != typeof(string)
				&& type != typeof(Type)
				&& !type.IsEnum);
		}

		/// <summary>
		/// Sets the field.
		/// </summary>
		private void SetField(object objectToDeserialize, KeyValuePair<string, object> propertyEntry, FieldInfo field)
		{
			var value = GetValue(field.FieldType, propertyEntry.Value);
			field.SetValue(objectToDeserialize, value);
		}

		/// <summary>
		/// Gets the value of the correct type.
		/// </summary>
		private static object GetValue(Type type, object value)
		{
			// Enum names go through Enum.Parse, which throws on an unknown name and so turns the
			// whole request into an error. Numbers go through Convert, so a JSON 2.7 becomes 3 for
			// an int member. Other types are passed through unchanged, so the deserialized value
			// must already fit the member or SetValue throws.
			if (typeof(System.Type) == type)
			{
				return GetValueAsType(value);
			}
			else if (type.IsEnum && value is string)
			{
				return (Enum.Parse(type, (string)value));
			}
			else if (typeof(float) == type)
			{
				return Convert.ToSingle(value);
			}
			else if (typeof(int) == type)
			{
				return Convert.ToInt32(value);
			}
			else
			{
				return value;
			}
		}

		private static object GetValueAsType(object value)
		{
			// The value must be a string. Type.GetType needs an assembly-qualified name for types
			// outside the calling assembly and mscorlib, and it returns null rather than throwing
			// when nothing matches, hence the explicit exception.
			string typeName = ((string)value);
			if (string.IsNullOrEmpty(typeName))
			{
				return null;
			}

			value = System.Type.GetType(typeName);
			if (value == null)
			{
				throw new TypeNotFoundException(typeName as string);
			}

			return value;
		}

	}
}
