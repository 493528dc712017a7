// Stand-in for FullSerializer's fsSerializer: turns objects into fsData and back by reflection.
// Public fields and public get/set properties are written, non-public ones only with [fsProperty],
// and [fsIgnore] members are skipped. Added converters come first. A value whose runtime type
// differs from the declared one carries "$type", as FullSerializer writes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public class fsSerializer
    {
        private const string TypeKey = "$type";

        private readonly List<fsConverter> _converters = new List<fsConverter>();

        public void AddConverter(fsBaseConverter converter)
        {
            converter.Serializer = this;
            var typed = converter as fsConverter;
            if (typed == null)
            {
                throw new ArgumentException("Only fsConverter instances choose their own types", "converter");
            }
            // The newest converter is asked first.
            _converters.Insert(0, typed);
        }

        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            try
            {
                JToken token;
                fsResult result = Write(storageType, instance, out token);
                data = new fsData(token);
                return result;
            }
            catch (Exception e)
            {
                data = new fsData(JValue.CreateNull());
                return fsResult.Fail(e.Message);
            }
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                return Read(data.Token, storageType, ref result);
            }
            catch (Exception e)
            {
                return fsResult.Fail(e.Message);
            }
        }

        public fsResult TryDeserialize<T>(fsData data, ref T instance)
        {
            object boxed = instance;
            fsResult result = TryDeserialize(data, typeof(T), ref boxed);
            if (result.Succeeded)
            {
                instance = (T)boxed;
            }
            return result;
        }

        #region writing
        private fsResult Write(Type storageType, object instance, out JToken token)
        {
            if (instance == null)
            {
                token = JValue.CreateNull();
                return fsResult.Success;
            }
            Type type = instance.GetType();
            fsConverter converter = FindConverter(type);
            if (converter != null)
            {
                fsData converted;
                fsResult result = converter.TrySerialize(instance, out converted, storageType);
                token = converted == null ? JValue.CreateNull() : converted.Token;
                return result;
            }
            if (IsPrimitive(type))
            {
                token = new JValue(instance);
                return fsResult.Success;
            }
            if (type.IsEnum)
            {
                token = new JValue(instance.ToString());
                return fsResult.Success;
            }
            if (instance is IDictionary dictionary)
            {
                return WriteDictionary(type, dictionary, out token);
            }
            if (instance is IEnumerable enumerable)
            {
                Type elementType = ElementType(type);
                var array = new JArray();
                foreach (object item in enumerable)
                {
                    JToken itemToken;
                    fsResult result = Write(elementType, item, out itemToken);
                    if (result.Failed)
                    {
                        token = array;
                        return result;
                    }
                    array.Add(itemToken);
                }
                token = array;
                return fsResult.Success;
            }
            var obj = new JObject();
            if (type != Nullable.GetUnderlyingType(storageType) && type != storageType)
            {
                obj[TypeKey] = type.FullName;
            }
            foreach (MemberInfo member in SerializedMembers(type))
            {
                JToken value;
                fsResult result = Write(MemberType(member), GetValue(member, instance), out value);
                if (result.Failed)
                {
                    token = obj;
                    return result;
                }
                obj[member.Name] = value;
            }
            token = obj;
            return fsResult.Success;
        }

        private fsResult WriteDictionary(Type type, IDictionary dictionary, out JToken token)
        {
            Type[] kv = DictionaryTypes(type);
            // Keys that print as plain text make a JSON object; any other key makes a list of
            // Key/Value pairs.
            if (IsPrimitive(kv[0]) || kv[0].IsEnum)
            {
                var obj = new JObject();
                foreach (DictionaryEntry entry in dictionary)
                {
                    JToken value;
                    fsResult result = Write(kv[1], entry.Value, out value);
                    if (result.Failed)
                    {
                        token = obj;
                        return result;
                    }
                    obj[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = value;
                }
                token = obj;
                return fsResult.Success;
            }
            var array = new JArray();
            foreach (DictionaryEntry entry in dictionary)
            {
                JToken key, value;
                fsResult result = Write(kv[0], entry.Key, out key);
                if (result.Succeeded)
                {
                    result = Write(kv[1], entry.Value, out value);
                }
                else
                {
                    value = null;
                }
                if (result.Failed)
                {
                    token = array;
                    return result;
                }
                array.Add(new JObject { { "Key", key }, { "Value", value } });
            }
            token = array;
            return fsResult.Success;
        }
        #endregion

        #region reading
        private fsResult Read(JToken token, Type storageType, ref object result)
        {
            if (token.Type == JTokenType.Null)
            {
                result = null;
                return fsResult.Success;
            }
            Type type = Nullable.GetUnderlyingType(storageType) ?? storageType;
            if (token is JObject typed && typed[TypeKey] != null)
            {
                Type named = FindType((string)typed[TypeKey]);
                if (named == null)
                {
                    return fsResult.Fail("Unknown type " + (string)typed[TypeKey]);
                }
                if (!type.IsAssignableFrom(named))
                {
                    return fsResult.Fail(named + " is not a " + type);
                }
                type = named;
            }
            fsConverter converter = FindConverter(type);
            if (converter != null)
            {
                return converter.TryDeserialize(new fsData(token), ref result, type);
            }
            if (IsPrimitive(type))
            {
                result = ReadPrimitive(token, type);
                return fsResult.Success;
            }
            if (type.IsEnum)
            {
                result = token.Type == JTokenType.String
                    ? Enum.Parse(type, (string)token)
                    : Enum.ToObject(type, (long)token);
                return fsResult.Success;
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                return ReadDictionary(token, type, ref result);
            }
            if (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type))
            {
                return ReadList(token, type, ref result);
            }
            var obj = token as JObject;
            if (obj == null)
            {
                return fsResult.Fail("Expected an object for " + type + " but found " + token.Type);
            }
            // An existing instance of the right type is filled in place.
            if (result == null || !type.IsInstanceOfType(result))
            {
                result = CreateInstance(type);
            }
            foreach (MemberInfo member in SerializedMembers(type))
            {
                JToken value;
                if (!obj.TryGetValue(member.Name, out value))
                {
                    continue;
                }
                object current = GetValue(member, result);
                fsResult memberResult = Read(value, MemberType(member), ref current);
                if (memberResult.Failed)
                {
                    return memberResult;
                }
                SetValue(member, result, current);
            }
            return fsResult.Success;
        }

        private fsResult ReadDictionary(JToken token, Type type, ref object result)
        {
            Type[] kv = DictionaryTypes(type);
            var dictionary = (IDictionary)CreateInstance(type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(kv) : type);
            if (token is JObject obj)
            {
                foreach (JProperty property in obj.Properties())
                {
                    object value = null;
                    fsResult valueResult = Read(property.Value, kv[1], ref value);
                    if (valueResult.Failed)
                    {
                        return valueResult;
                    }
                    object key = kv[0].IsEnum ? Enum.Parse(kv[0], property.Name) : ReadPrimitive(new JValue(property.Name), kv[0]);
                    dictionary[key] = value;
                }
            }
            else if (token is JArray array)
            {
                foreach (JToken pair in array)
                {
                    object key = null, value = null;
                    fsResult pairResult = Read(pair["Key"], kv[0], ref key);
                    if (pairResult.Succeeded)
                    {
                        pairResult = Read(pair["Value"], kv[1], ref value);
                    }
                    if (pairResult.Failed)
                    {
                        return pairResult;
                    }
                    dictionary[key] = value;
                }
            }
            else
            {
                return fsResult.Fail("Expected an object or list for " + type + " but found " + token.Type);
            }
            result = dictionary;
            return fsResult.Success;
        }

        private fsResult ReadList(JToken token, Type type, ref object result)
        {
            var array = token as JArray;
            if (array == null)
            {
                return fsResult.Fail("Expected a list for " + type + " but found " + token.Type);
            }
            Type elementType = ElementType(type);
            var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (JToken itemToken in array)
            {
                object item = null;
                fsResult itemResult = Read(itemToken, elementType, ref item);
                if (itemResult.Failed)
                {
                    return itemResult;
                }
                items.Add(item);
            }
            if (type.IsArray)
            {
                Array copy = Array.CreateInstance(elementType, items.Count);
                items.CopyTo(copy, 0);
                result = copy;
            }
            else if (type.IsInterface || type.IsInstanceOfType(items))
            {
                result = items;
            }
            else
            {
                // Other collections (HashSet, Queue, custom lists) are built empty and given the
                // items through their Add method.
                result = CreateInstance(type);
                MethodInfo add = type.GetMethod("Add", new[] { elementType }) ?? type.GetMethod("Enqueue", new[] { elementType });
                if (add == null)
                {
                    return fsResult.Fail("No way to add items to " + type);
                }
                foreach (object item in items)
                {
                    add.Invoke(result, new[] { item });
                }
            }
            return fsResult.Success;
        }

        private static object ReadPrimitive(JToken token, Type type)
        {
            if (type == typeof(DateTime) && token.Type == JTokenType.String)
            {
                return DateTime.Parse((string)token, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            return token.ToObject(type);
        }
        #endregion

        #region reflection
        private fsConverter FindConverter(Type type)
        {
            foreach (fsConverter converter in _converters)
            {
                if (converter.CanProcess(type))
                {
                    return converter;
                }
            }
            return null;
        }

        private static bool IsPrimitive(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid);
        }

        private static IEnumerable<MemberInfo> SerializedMembers(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (FieldInfo field in type.GetFields(flags))
            {
                if (field.IsDefined(typeof(fsIgnoreAttribute), true) || field.IsDefined(typeof(NonSerializedAttribute), true)
                    || field.IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    continue;
                }
                if (field.IsPublic || field.IsDefined(typeof(fsPropertyAttribute), true))
                {
                    yield return field;
                }
            }
            foreach (PropertyInfo property in type.GetProperties(flags))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead || !property.CanWrite
                    || property.IsDefined(typeof(fsIgnoreAttribute), true))
                {
                    continue;
                }
                bool isPublic = property.GetGetMethod() != null && property.GetSetMethod() != null;
                if (isPublic || property.IsDefined(typeof(fsPropertyAttribute), true))
                {
                    yield return property;
                }
            }
        }

        private static Type MemberType(MemberInfo member)
        {
            var field = member as FieldInfo;
            return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static object GetValue(MemberInfo member, object instance)
        {
            var field = member as FieldInfo;
            return field != null ? field.GetValue(instance) : ((PropertyInfo)member).GetValue(instance, null);
        }

        private static void SetValue(MemberInfo member, object instance, object value)
        {
            var field = member as FieldInfo;
            if (field != null)
            {
                field.SetValue(instance, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(instance, value, null);
            }
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            Type enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : typeof(object);
        }

        private static Type[] DictionaryTypes(Type type)
        {
            Type dictionary = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            return dictionary != null ? dictionary.GetGenericArguments() : new[] { typeof(object), typeof(object) };
        }

        private static object CreateInstance(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static Type FindType(string name)
        {
            Type type = Type.GetType(name);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }
        #endregion
    }
}
