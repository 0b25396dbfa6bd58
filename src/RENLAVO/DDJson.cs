/*
 * Wraps Newtonsoft.Json to convert objects to and from JSON text, and separately checks by
 * reflection whether a type stays within a restricted shape. The check walks generic arguments,
 * array element types, public read-write properties and public fields recursively. One set of
 * visited types and one path list are shared across the whole walk. It stops at the first failing
 * type, and IsSimpleClassForJson then logs the error text with the chain of member names and types
 * that led there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace RENLAVO
{
	public static class DDJson
	{
		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}

		public static string ToJson(object objectToJson, bool prettyPrint=false)
		{
			// prettyPrint selects indented output; otherwise the JSON is written on one line.
			return JsonConvert.SerializeObject(objectToJson,prettyPrint ? Formatting.Indented : Formatting.None);
		}
	}

	public class __DDCheckSimpleClassForJson
	{
		public static bool IsSimpleClassForJson<T>()
		{
			return IsSimpleClassForJson(typeof(T));
		}

		public static bool IsSimpleClassForJson(Type aType)
		{
			// A null type returns false without logging anything.
			if (aType == null)
			{
				return false;
			}
			HashSet<Type> checkedTypes = new HashSet<Type>();
			List<KeyValuePair<string, Type>> path = new List<KeyValuePair<string, Type>>();
			string errorInfo = null;
			bool isSimple = __MyIsSimpleClassForJson(aType.FullName, aType, checkedTypes, path, ref errorInfo);
			if (!isSimple)
			{
				StringBuilder wStringBuilder = new StringBuilder();
				wStringBuilder.Append("错误信息：").Append(errorInfo);
				wStringBuilder.AppendLine();
				// Prints one path entry per level, indented four spaces per depth, so the last
				// entry is the type that failed.
				for (int i = 0; i < path.Count; i++)
				{
					KeyValuePair<string, Type> item = path[i];
					if (i != 0)
					{
						wStringBuilder.AppendLine("... 更多内容");
						for (int indent = 0; indent < i; indent++)
						{
							wStringBuilder.Append("    ");
						}
						wStringBuilder.Append(" => ");
					}
					wStringBuilder.Append("(").Append(item.Key).Append(" -> ").Append(item.Value).Append(")");
				}
				DDLog.LogError(wStringBuilder);
			}
			return isSimple;
		}

		/// <summary>
		/// Each call pushes its name and type onto aPath and pops them again on success, so after a
		/// failure aPath holds the chain from the root to the failing type. A type is marked as
		/// visited before its members are checked, and a visited type counts as accepted, which
		/// stops recursion on self-referencing types.
		/// </summary>
		private static bool __MyIsSimpleClassForJson(string name, Type aType, HashSet<Type> aAleadyCheckedType, List<KeyValuePair<string, Type>> aPath, ref string aErrorInfo)
		{
			if (aAleadyCheckedType.Contains(aType))
			{
				return true;
			}
			aAleadyCheckedType.Add(aType);
			aPath.Add(new KeyValuePair<string, Type>(name, aType));

			if (aType.IsGenericType)
			{
				Type genericDefinition = aType.GetGenericTypeDefinition();
				if (!(genericDefinition.Equals(typeof(HashSet<>))
					|| genericDefinition.Equals(typeof(List<>))
					|| genericDefinition.Equals(typeof(Dictionary<,>))
					|| genericDefinition.Equals(typeof(SortedDictionary<,>))))
				{
					aErrorInfo = "泛型必须时HashSet<>、List<>、Dictionary<,>、SortedDictionary<,>之一";
					return false;
				}
				// Type arguments are checked under the names T0, T1 and so on. For
				// Dictionary<string, List<Foo>>, string is checked as T0 and List<Foo> as T1, then
				// Foo as T0 of that list.
				Type[] genericArguments = aType.GetGenericArguments();
				for (int i = 0; i < genericArguments.Length; i++)
				{
					if (!__MyIsSimpleClassForJson("T" + i, genericArguments[i], aAleadyCheckedType, aPath, ref aErrorInfo))
					{
						return false;
					}
				}
				aPath.RemoveAt(aPath.Count - 1);
				return true;
			}

			if (aType.IsArray)
			{
				Type elementType = aType.GetElementType();
				// The array's own entry is popped before recursing, so the element type is
				// reported under the array member's name.
				aPath.RemoveAt(aPath.Count - 1);
				if (!__MyIsSimpleClassForJson(name, elementType, aAleadyCheckedType, aPath, ref aErrorInfo))
				{
					return false;
				}
				return true;
			}

			if (aType.IsByRef || aType.IsPointer)
			{
				aErrorInfo = "不能是引用或指针类型";
				return false;
			}

			// A type with a namespace is accepted only if it is a value type or string, and its
			// members are not checked. This covers built-in numbers and bool as well as structs
			// and enums declared in a namespace.
			if (aType.Namespace != null)
			{
				if (aType.IsValueType || aType.Equals(typeof(string)))
				{
					aPath.RemoveAt(aPath.Count - 1);
					return true;
				}
				aErrorInfo = "有命名空间的类，必须是字符串、数字、布尔类型、美剧、值类型之一，其他有命名空间的类不行";
				return false;
			}

			if (aType.Equals(typeof(object)))
			{
				aErrorInfo = "不能直接序列化object";
				return false;
			}

			// A type without a namespace must be a struct, an enum, or a class whose direct base
			// is object.
			if (!aType.IsValueType && !aType.IsEnum && !aType.BaseType.Equals(typeof(object)))
			{
				aErrorInfo = "自定义类需要是Enum或者是struct或者是从object直接继承的类";
				return false;
			}

			foreach (PropertyInfo property in aType.GetProperties())
			{
				// Only properties with both a public getter and a public setter are checked;
				// GetProperties and GetFields return public members only.
				if (property.GetSetMethod() != null && property.GetSetMethod().IsPublic
					&& property.GetGetMethod() != null && property.GetGetMethod().IsPublic
					&& !__MyIsSimpleClassForJson(property.Name, property.PropertyType, aAleadyCheckedType, aPath, ref aErrorInfo))
				{
					return false;
				}
			}

			FieldInfo[] fields = aType.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				if (fields[i].IsPublic && !__MyIsSimpleClassForJson(fields[i].Name, fields[i].FieldType, aAleadyCheckedType, aPath, ref aErrorInfo))
				{
					return false;
				}
			}

			aPath.RemoveAt(aPath.Count - 1);
			return true;
		}
	}
}
