/*
 * Resolves the disk folders of the full-text indexes and moves record, flat, word and
 * search-result lists to and from files or strings. Binary I/O uses BinaryFormatter, and its
 * reader has a binder that limits which types may be built. JSON I/O uses Newtonsoft.Json and
 * wraps each list in a private class with one property, so the JSON root is an object holding the
 * list rather than a bare array. Each Deserialize method expects the shape its matching Serialize
 * method writes.
 */
using Lucene.Net.Codecs;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CwxNfoTs
{
	public class CwxNfoTsUtilities
	{
		public const int MIN_WORD_LEN = 2;

		public const string FULLTEXT_DB_FOLDER_FLAT_V1 = "F-703AAEB4-3BD7-4EB7-A5D4-47FB8D5396F8";
		public const string FULLTEXT_DB_FOLDER_PARAGRAPHS_V1 = "P-703AAEB4-3BD7-4EB7-A5D4-47FB8D5396F8";
		public const string FULLTEXT_DB_LOCKFILE_V1 = "i8CA7F6C5-871E-4212-83AE-50A0D5A834AA.lock";

		/// <summary>
		/// Only version 1 exists, and any other value throws. For outputFolder "out" the result is
		/// out/DB/ followed by FULLTEXT_DB_FOLDER_FLAT_V1, with the platform's separator.
		/// </summary>
		public static string GetFullTextDbFolderFlat(string outputFolder, int ver = 1)
		{
			if (ver == 1) return Path.Combine(outputFolder, "DB", FULLTEXT_DB_FOLDER_FLAT_V1);
			throw new Exception("Invalid CwxNfoTsUtilities.GetFullTextDbFolderFlat version number");
		}

		/// <summary>
		/// withDataFolder decides whether the DB subfolder sits between outputFolder and the
		/// paragraph folder name; false joins outputFolder directly with
		/// FULLTEXT_DB_FOLDER_PARAGRAPHS_V1.
		/// </summary>
		public static string GetFullTextDbFolderUpToParagrah(string outputFolder, int ver = 1, bool withDataFolder=true)
		{
			if (ver == 1)
			{
				if (withDataFolder) return Path.Combine(outputFolder, "DB", FULLTEXT_DB_FOLDER_PARAGRAPHS_V1);
				else return Path.Combine(outputFolder, FULLTEXT_DB_FOLDER_PARAGRAPHS_V1);
			}
			throw new Exception("Invalid CwxNfoTsUtilities.GetFullTextDbFolderFlat version number");
		}


		#region Serialize & Deserialize NfoTs
		/// <summary>
		/// FileMode.Create truncates an existing file, and FileShare.None keeps other openers out
		/// while writing; DeserializeBinary reads this format back.
		/// </summary>
		[Obsolete("Non usare, non scala per cambiamenti di classe")]
		public static void SerializeBinary(IList<CwxNfoTsRecord> xNfoTsList, string fullPath)
		{
			var bF = new BinaryFormatter();
			using (var s = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				bF.Serialize(s, xNfoTsList);
				s.Close();
			}
		}

		[Obsolete("Non usare, non scala per cambiamenti di classe")]
		public static IList<CwxNfoTsRecord> DeserializeBinary(string fullPath)
		{
			// The binder is set before Deserialize runs, so RecordListBinder checks every type
			// name in the stream before an instance of that type is built.
			var bF = new BinaryFormatter { Binder = new RecordListBinder() };
			using (var s = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				var res = (IList<CwxNfoTsRecord>)bF.Deserialize(s);
				s.Close();
				return res;
			}
		}

		private sealed class RecordListBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// The name is resolved without throwing (the false argument), so an unknown type
				// and a disallowed type both end in the same SerializationException.
				var type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || !IsAllowed(type)) throw new SerializationException("Tipo non consentito: " + typeName);
				return type;
			}

			/// <summary>
			/// Works recursively: an array defers to its element type, and a generic type needs
			/// every type argument to pass before its open definition is checked.
			/// List&lt;CwxNfoTsRecord&gt; passes because its argument is in this assembly and
			/// List&lt;&gt; is in System.Collections.Generic, while List&lt;Uri&gt; fails on its
			/// argument.
			/// </summary>
			private static bool IsAllowed(Type type)
			{
				if (type.IsArray) return IsAllowed(type.GetElementType());
				if (type.IsGenericType)
				{
					if (type.GetGenericArguments().Any(t => !IsAllowed(t))) return false;
					type = type.GetGenericTypeDefinition();
				}
				if (type.Assembly == typeof(CwxNfoTsRecord).Assembly) return true;
				return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
					|| type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
					|| type == typeof(Nullable<>) || type.Namespace == "System.Collections.Generic";
			}
		}

		private class FlatListWrapper
		{
			public FlatListWrapper(IList<CwxNfoTsFlat> xNfoTsList)
			{
				XNfoTsFlatList = xNfoTsList;
			}
			public IList<CwxNfoTsFlat> XNfoTsFlatList { get; set; }
		}

		/// <summary>
		/// The file holds an object with one XNfoTsFlatList property; File.CreateText overwrites an
		/// existing file, and the output is not indented.
		/// </summary>
		public static void SerializeNfoTsFlatListJson(IList<CwxNfoTsFlat> xNfoTsList, string fullPath)
		{
			var o = new FlatListWrapper(xNfoTsList);
			using (var file = File.CreateText(fullPath))
			{
				var serializer = new JsonSerializer();
				serializer.Serialize(file, o);
			}			
		}

		/// <summary>
		/// Reads the wrapper shape written by SerializeNfoTsFlatListJson and returns its list
		/// property.
		/// </summary>
		public static IList<CwxNfoTsFlat> DeserializeNfoTsFlatListJson(string fullPath)
		{
			using (StreamReader file = File.OpenText(fullPath))
			{
				var serializer = new JsonSerializer();
				var o = (FlatListWrapper)serializer.Deserialize(file, typeof(FlatListWrapper));
				return o.XNfoTsFlatList;
			}			
		}


		private class RecordListWrapper
		{
			public RecordListWrapper(IList<CwxNfoTsRecord> xNfoTsList)
			{
				XNfoTsList = xNfoTsList;
			}
			public IList<CwxNfoTsRecord> XNfoTsList { get; set; }
		}

		public static void SerializeNfoTsListJson(IList<CwxNfoTsRecord> xNfoTsList, string fullPath)
		{
			var o = new RecordListWrapper(xNfoTsList);
			using (var file = File.CreateText(fullPath))
			{
				var serializer = new JsonSerializer();
				serializer.Serialize(file, o);
			}			
		}

		/// <summary>
		/// Expects a root object with an XNfoTsList property, the shape SerializeNfoTsListJson
		/// writes.
		/// </summary>
		public static IList<CwxNfoTsRecord> DeserializeNfoTsListJson(string fullPath)
		{
			using (StreamReader file = File.OpenText(fullPath))
			{
				var serializer = new JsonSerializer();
				var o = (RecordListWrapper)serializer.Deserialize(file, typeof(RecordListWrapper));
				return o.XNfoTsList;
			}			
		}


		

		/// <summary>
		/// Uses the same wrapper shape as the flat JSON file, but indented and returned as a string
		/// instead of written to disk.
		/// </summary>
		public static string SerializeFlatToJsonString(IList<CwxNfoTsFlat> xNfoTsFlatList)
		{
			var o = new FlatListWrapper(xNfoTsFlatList);
			return JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented);
		}

		private class SearchResultListWrapper
		{
			public SearchResultListWrapper(IList<CwxNfoTsSearchResult> xNfoTsSearchResultList)
			{
				CwxNfoTsSearchResultList = xNfoTsSearchResultList;
			}
			public IList<CwxNfoTsSearchResult> CwxNfoTsSearchResultList { get; set; }
		}


		public static string SerializeSearchResultToJsonString(IList<CwxNfoTsSearchResult> xNfoTsSearchResultList)
		{
			var o = new SearchResultListWrapper(xNfoTsSearchResultList);
			return JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented);
		}


		/// <summary>
		/// The root object has a single WordTs property, and DeserializeWordNfoTsToJsonString reads
		/// exactly this shape back.
		/// </summary>
		public static string SerializeWordNfoTsToJsonString(IList<WordNfoTs> wordTs)
		{
			var o = new WordListWrapper() { WordTs = wordTs };
			return JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented);
		}

		public static IList<WordNfoTs> DeserializeWordNfoTsToJsonString(string wordTsJsonStr)
		{
			return JsonConvert.DeserializeObject<WordListWrapper>(wordTsJsonStr).WordTs;
		}

		private class WordListWrapper
		{
			public IList<WordNfoTs> WordTs { get; set; }
		}

		#endregion
	}

	
}
