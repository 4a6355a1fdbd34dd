/*
 * Round-trips a small model through Json.NET, once as JSON text and once as BSON bytes.
 * JNSimpleObjectSample serializes to a string, deserializes it back and logs the list count.
 * JNBsonSample writes BSON into a memory stream, logs the bytes as Base64, then reads them back
 * with BsonReader and logs the string field. JNSimpleObjectModel is the shared data shape, and
 * JNSubClassModel adds one string to it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace RenleRa.Json.Examples
{
	/// <summary>
	/// JNSimpleObject sample.
	/// </summary>
	public class JNSimpleObjectSample
	{
		public void Sample()
		{
			JNSimpleObjectModel simpleObject = new JNSimpleObjectModel
			{
				IntValue = 5,
				FloatValue = 4.98f,
				StringValue = "Simple Object",
				IntList = new List<int> { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass
			};

			string simpleObjectJson = Newtonsoft.Json.JsonConvert.SerializeObject(simpleObject);

			JNSimpleObjectModel newSimpleObject =
				Newtonsoft.Json.JsonConvert.DeserializeObject<JNSimpleObjectModel>(simpleObjectJson);

			// Logs 4 when the list survives the round trip.
			Debug.Log(newSimpleObject.IntList.Count);
		}
	}

	public class JNBsonSample
	{
		public void Sample()
		{
			JNSimpleObjectModel simpleObject = new JNSimpleObjectModel
			{
				IntValue = 5,
				FloatValue = 4.98f,
				StringValue = "Simple Object",
				IntList = new List<int> { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass
			};

			// Declared outside the first using block so the bytes outlive its stream and feed the
			// reading pass.
			byte[] byteArray = new byte[0];
			using (MemoryStream stream = new MemoryStream())
			{
				using (Newtonsoft.Json.Bson.BsonWriter bsonWriter = new Newtonsoft.Json.Bson.BsonWriter(stream))
				{
					JsonSerializer serializer = new JsonSerializer();

					serializer.Serialize(bsonWriter, simpleObject);
				}

				// Read after the writer's using block ends, so all BSON output is in the stream;
				// MemoryStream.ToArray still works after the stream is closed.
				byteArray = stream.ToArray();

				string base64 = Convert.ToBase64String(byteArray);

				Debug.Log(base64);
			}

			JNSimpleObjectModel newSimpleObject;
			using (MemoryStream stream = new MemoryStream(byteArray))
			{
				using (BsonReader bsonReader = new BsonReader(stream))
				{
					JsonSerializer serializer = new JsonSerializer();
					newSimpleObject = serializer.Deserialize<JNSimpleObjectModel>(bsonReader);
				}
			}


			// Guards against the reader yielding null before reading the field.
			if (newSimpleObject != null)
				Debug.Log(newSimpleObject.StringValue);
		}
	}

	public class JNSimpleObjectModel
	{
		public int IntValue { get; set; }

		public float FloatValue { get; set; }

		public string StringValue { get; set; }

		public List<int> IntList { get; set; }

		public JNObjectType ObjectType { get; set; }
	}

	public class JNSubClassModel
		: JNSimpleObjectModel
	{
		public string SubClassStringValue { get; set; }
	}
}
