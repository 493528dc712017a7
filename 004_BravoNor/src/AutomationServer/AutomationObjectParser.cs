/*
 * Converts objects to nested dictionaries and lists by reflection, and fills objects back from
 * such structures. Outbound, ToJsonDictionary maps each public field and property name to a
 * primitive, a list or another nested map. Inbound, SetObjectFieldsFromJsonDictionary walks the
 * target's public fields. It recurses into nested maps, builds typed lists through ParseList and
 * CreateListObject, and converts scalars with Convert.ChangeType.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public static class AutomationObjectParser
    {
        /// <summary>
        /// Primitives, strings, decimal, enums and DateTime values pass through as they are.
        /// </summary>
        private static bool IsJsonPrimitive(Object fieldVal)
        {
            return fieldVal.GetType().IsPrimitive
                   || fieldVal is String
                   || fieldVal is Decimal
                   || fieldVal is Enum
                   || fieldVal is DateTime;
        }

        private static Object SerializeValue(Object fieldVal)
        {
            //dodge null values
            if (fieldVal == null)
            {
                return null;
            }

            // The primitive test runs before the IEnumerable test because a string is also
            // IEnumerable and would otherwise come out as a list of chars.
            if (IsJsonPrimitive(fieldVal))
            {
                return fieldVal;
            }
            else if (fieldVal is IEnumerable)
            {
                // Any other enumerable, including arrays and dictionaries, becomes a list. A
                // dictionary turns into a list of its key/value pairs, each mapped by ToDictionary
                // from its public properties.
                List<Object> ret = new List<Object>();

                foreach (var item in (IEnumerable)fieldVal)
                {
                    ret.Add(SerializeValue(item));
                }

                return ret;
            }
            else // we just got an object, recurse! 
            {
                return ToDictionary(fieldVal);
            }
        }

        private static IDictionary<string, Object> ToDictionary(object x)
        {
            // GetFields and GetProperties with no flags return public members, static ones
            // included. A field and a property with the same name would make the final
            // ToDictionary throw on the duplicate key.
            var fields = x.GetType().GetFields().ToDictionary(f => f.Name, f => SerializeValue(f.GetValue(x)));

            //some fields are actually properties! check those too!
            var properties = x.GetType().GetProperties().ToDictionary(f => f.Name, f => SerializeValue(f.GetValue(x, null)));

            return fields.Concat(properties).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public static IDictionary<string, Object> ToJsonDictionary(object x)
        {
            return ToDictionary(x);
        }

        /// <summary>
        /// Makes a blank element from the list type's first generic argument. String has no
        /// parameterless constructor, so it gets an empty string; any other element type needs one.
        /// </summary>
        private static object CreateListObject(Type listType)
        {
            var arrayType = listType.GetGenericArguments().First();
            if (arrayType == typeof(System.String))
            {
                return String.Empty;
            }
            else
            {
                return Activator.CreateInstance(arrayType);
            }
        }

        /// <summary>
        /// Each JSON item gets a fresh element: a map fills the element's fields, and a nested list
        /// recurses with the element type as the new list type. A scalar replaces the element with
        /// a converted value. For List&lt;List&lt;int&gt;&gt; and [[1,2]], a List&lt;int&gt; is
        /// created, then 1 and 2 are converted to int and added. A jsonVal that is not an IList
        /// adds nothing.
        /// </summary>
        private static void ParseList(IList list, Type listType, Object jsonVal)
        {
            var jsonListItems = jsonVal as IList;
            if (jsonListItems != null)
            {
                foreach (var subVal in jsonListItems)
                {
                    var item = CreateListObject(listType);

                    if (subVal is IDictionary<string, object>)
                    {
                        SetObjectFieldsFromJsonDictionary(item, subVal as IDictionary<string, object>);
                    }
                    else if (subVal is IList)
                    {
                        IList subList = subVal as IList;
                        var innerList = item as IList;
                        ParseList(innerList, listType.GetGenericArguments().First(), subList);
                    }
                    else
                    {
                        item = Convert.ChangeType(subVal, listType.GetGenericArguments().First());
                    }

                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Only public fields named in the dictionary are touched. Properties are ignored, and
        /// fields with no matching key keep their values.
        /// </summary>
        public static void SetObjectFieldsFromJsonDictionary(object obj, IDictionary<string, object> jsonDictionary)
        {
            var fields = obj.GetType().GetFields();
            foreach (var field in fields)
            {
                if (jsonDictionary.ContainsKey(field.Name))
                {
                    var jsonVal = jsonDictionary[field.Name];
                    if (jsonVal is IDictionary<string, object>)
                    {
                        // An existing nested object is reused and merged into; a new one is
                        // created only when the field is null, which requires a parameterless
                        // constructor.
                        if (field.GetValue(obj) == null)
                        {
                            field.SetValue(obj, Activator.CreateInstance(field.FieldType));
                        }

                        SetObjectFieldsFromJsonDictionary(field.GetValue(obj), jsonVal as IDictionary<string, object>);
                    }
                    else if (jsonVal is IList) // needs a special case 
                    {
                        // Lists are always replaced by a new instance rather than appended to.
                        IList childList = Activator.CreateInstance(field.FieldType) as IList;

                        ParseList(childList, field.FieldType, jsonVal);

                        field.SetValue(obj, childList);
                    }
                    else
                    {
                        var fieldType = (Type)field.FieldType;
                        // Null and values of the exact field type are assigned as is; anything
                        // else goes through Convert.ChangeType, so a JSON number parsed as long 5
                        // becomes 5 in an int field.
                        if (jsonVal == null || jsonVal.GetType() == fieldType)
                        {
                            field.SetValue(obj, jsonVal);
                        }
                        else
                        {
                            field.SetValue(obj, Convert.ChangeType(jsonVal, fieldType));
                        }
                    }
                }
            }
        }
    }
}
