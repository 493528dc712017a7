/*
 * Maps resource paths, stored without their file extension, to BundleInfo records, and converts
 * that map to and from a binary stream and JSON. Populate builds the map from lists of asset paths
 * grouped by bundle name. Write and Read go through BinarySerializationUtil, which frames each
 * entry with null markers and the value's type code. Deserialize and Serialize walk Json.NET
 * tokens by hand and hand each value to BundleInfo.
 */
using System;
using System.Collections.Generic;
using FastJsonSerializer;
using Newtonsoft.Json;
using System.IO;
using FullSerializer;
using UnityEngine;

namespace BravoNor.Common
{
	public class AssetPathsManifest : IBinarySerializable, IFastJsonDeserializable, IFastJsonSerializable
	{
		public const string FILENAME = "AssetPathsManifest";
        /// <summary>
        /// Stays an empty dictionary when the JSON omits this property, because Deserialize
        /// replaces it only on a matching name; a null marker in the binary stream sets it to null.
        /// </summary>
        [fsProperty]
        public Dictionary<string, BundleInfo> BundleNamesByAssetPath = new Dictionary<string, BundleInfo>();

        public virtual void Write(System.IO.BinaryWriter writer)
        {
            // The cast selects the IBinarySerializable WriteObject overload, so each value is
            // written as a null marker, type code 1000, then Ex and Bn.
            FastJsonSerializer.BinarySerializationUtil.WriteDictionary<string, BundleInfo>(writer, (System.Action<System.IO.BinaryWriter, string>) FastJsonSerializer.BinarySerializationUtil.WriteString, (System.Action<System.IO.BinaryWriter, BundleInfo>) FastJsonSerializer.BinarySerializationUtil.WriteObject, this.BundleNamesByAssetPath);
        }

        public virtual void Read(System.IO.BinaryReader reader)
        {
            // Passing the current dictionary keeps its entries unless the stream repeats a key;
            // the field then refers to the new dictionary that ReadDictionary builds.
            this.BundleNamesByAssetPath = FastJsonSerializer.BinarySerializationUtil.ReadDictionary<string, BundleInfo>(reader, (System.Func<System.IO.BinaryReader, string>) FastJsonSerializer.BinarySerializationUtil.ReadString, (System.Func<System.IO.BinaryReader, BundleInfo>) FastJsonSerializer.BinarySerializationUtil.ReadObject<BundleInfo>, (System.Collections.Generic.IDictionary<string, BundleInfo>) this.BundleNamesByAssetPath);
        }

        /// <summary>
        /// Must equal the number BinarySerializationFactory.CreateInstance maps to
        /// AssetPathsManifest, or a written manifest reads back as another type.
        /// </summary>
        public virtual int TypeCode{get{ return 1001;}}
		

		public virtual object Deserialize(JsonReader reader, JsonConverters converters = null)
		{
			if (reader.TokenType == JsonToken.None)
			{
				reader.Read();
			}
			
			ReaderUtil.EnsureToken(JsonToken.StartObject, reader);
			while (reader.Read())
			{
				switch(reader.TokenType)
				{
					case JsonToken.PropertyName:
						// Upper-casing makes matching case-insensitive, so
						// "bundleNamesByAssetPath" also reaches the dictionary case.
						string propertyName = ((string)reader.Value).ToUpper();
						if (!DeserializeProperty(propertyName, reader, converters))
						{
							// An unmatched property is skipped together with its value, so extra
							// JSON fields are tolerated.
							reader.Skip();
						}
						break;
					case JsonToken.EndObject:
						return this;
					case JsonToken.Comment:
						break;
					default: throw new JsonSerializationException(
						string.Format("Unexpected token when deserializing object: {0}. {1}", reader.TokenType, ReaderUtil.GetPositionInSource(reader)));
				}
			}
			
			throw new JsonSerializationException("Unexpected end when deserializing object.");
		}
		
		protected virtual bool DeserializeProperty(string propertyName, JsonReader reader, JsonConverters converters)
		{
			switch (propertyName)
			{
			    case "BUNDLENAMESBYASSETPATH":
			        // Advances from the property name onto the value token that ReadDictionary
			        // starts from.
			        reader.Read();
			        this.BundleNamesByAssetPath = ReaderUtil.ReadDictionary<BundleInfo>(reader, converters);
			        break;
				default: return false;
			}
			return true;
		}

		public virtual void Serialize(JsonWriter writer)
		{
			writer.WriteStartObject();
			SerializeProperties(writer);
			writer.WriteEndObject();
		}
		
		protected virtual void SerializeProperties(JsonWriter writer)
		{
			// A null dictionary leaves the property out entirely instead of writing a JSON null.
			if (this.BundleNamesByAssetPath != null)
			{
				writer.WritePropertyName("BundleNamesByAssetPath");
				writer.WriteStartObject();
				foreach (var bundleNameByAssetPath in this.BundleNamesByAssetPath)
				{
					writer.WritePropertyName(Convert.ToString(bundleNameByAssetPath.Key));
					bundleNameByAssetPath.Value.Serialize(writer);
				}
				writer.WriteEndObject();
			}
		}

        public Dictionary<string, BundleInfo> Manifest
        {
            get { return BundleNamesByAssetPath;}
        }

        /// <summary>
        /// Adds to the existing entries; a resources path that is already a key makes
        /// Dictionary.Add throw, and the entries added before it stay.
        /// </summary>
        public void Populate(Dictionary<string, IEnumerable<string>> bundlesByBundleName)
        {
            foreach (KeyValuePair<string, IEnumerable<string>> bundleAssetPaths in bundlesByBundleName)
            {
                foreach (string assetPath in bundleAssetPaths.Value)
                {
                    // The extension keeps its dot: "Ui/Button.prefab" in bundle "ui" gives key
                    // "Ui/Button" with Bn "ui" and Ex ".prefab".
                    string extension = Path.GetExtension(assetPath);
                    // Null, empty and extensionless paths are logged and left out of the map.
                    if (string.IsNullOrEmpty(extension))
                    {
                        Debug.LogErrorFormat("Weird extensionless path: {0}", assetPath);
                        continue;
                    }

                    string resourcesPath = assetPath.Replace(extension, string.Empty);
                    BundleInfo bundleInfo = new BundleInfo()
                    {
                        Bn = bundleAssetPaths.Key,
                        Ex = extension
                    };

                    BundleNamesByAssetPath.Add(resourcesPath, bundleInfo);
                }
            }
        }
	}
}
