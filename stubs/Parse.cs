// Stand-in for the Parse SDK; the game's Parse server is not rebuilt. A local object store: one JSON
// file per class in $PARSE_DATA (else ./parse), shared by every device. ParseRank starts from the
// sample players in ParseRank.json beside the program. It holds no RewardPro serial numbers. While
// $PARSE_DATA can't be opened (a file stands in its place), every call's task fails, as off line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public ParseObject(string className)
		{
			this.className = className;
		}

		public string ObjectId { get; private set; }

		public object this[string key]
		{
			get => fields[key];
			set => fields[key] = value;
		}

		public T Get<T>(string key)
		{
			object value = fields[key];
			return value == null || value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
		}

		public static ParseObject CreateWithoutData(string className, string objectId) => new ParseObject(className) { ObjectId = objectId };

		public static ParseQuery<ParseObject> GetQuery(string className) => new ParseQuery<ParseObject>(className, null);

		/// <summary>Creates the object with a new 10-character id, or updates the named fields of a stored one.</summary>
		public Task SaveAsync() => Reach(() =>
		{
			List<Dictionary<string, object>> stored = Load(className);
			Dictionary<string, object> row = stored.FirstOrDefault(r => (string)r["objectId"] == ObjectId);
			if (row == null)
			{
				if (ObjectId != null)
				{
					throw new InvalidOperationException("Object not found.");
				}
				ObjectId = Guid.NewGuid().ToString("N").Substring(0, 10);
				row = new Dictionary<string, object> { ["objectId"] = ObjectId };
				stored.Add(row);
			}
			foreach (KeyValuePair<string, object> field in fields)
			{
				row[field.Key] = field.Value;
			}
			row["updatedAt"] = DateTime.UtcNow.ToString("o");
			File.WriteAllText(Path(className), JsonSerializer.Serialize(stored));
			return true;
		});

		/// <summary>The call's result, or a failed task where the server throws or can't be reached.</summary>
		internal static Task<T> Reach<T>(Func<T> call)
		{
			try
			{
				return Task.FromResult(call());
			}
			catch (Exception e)
			{
				return Task.FromException<T>(e);
			}
		}

		static string Path(string className)
		{
			string folder = Directory.CreateDirectory(Environment.GetEnvironmentVariable("PARSE_DATA") ?? "parse").FullName;
			string file = System.IO.Path.Combine(folder, className + ".json");
			string sample = System.IO.Path.Combine(AppContext.BaseDirectory, className + ".json");
			if (!File.Exists(file) && File.Exists(sample))
			{
				File.Copy(sample, file);
			}
			return file;
		}

		internal static List<Dictionary<string, object>> Load(string className)
		{
			string file = Path(className);
			return !File.Exists(file) ? new List<Dictionary<string, object>>()
				: JsonSerializer.Deserialize<List<Dictionary<string, JsonElement>>>(File.ReadAllText(file))
					.Select(r => r.ToDictionary(p => p.Key, p => Plain(p.Value))).ToList();
		}

		static object Plain(JsonElement e) => e.ValueKind switch
		{
			JsonValueKind.Number => e.TryGetInt32(out int i) ? i : e.GetDouble(),
			JsonValueKind.String => e.GetString(),
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			JsonValueKind.Array => e.EnumerateArray().Select(Plain).ToList(),
			_ => null,
		};

		internal static ParseObject From(string className, Dictionary<string, object> row)
		{
			ParseObject obj = new ParseObject(className) { ObjectId = (string)row["objectId"] };
			foreach (KeyValuePair<string, object> field in row)
			{
				obj.fields[field.Key] = field.Value;
			}
			return obj;
		}

		internal object Field(string key) => fields.TryGetValue(key, out object v) ? v : null;
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly Func<IEnumerable<ParseObject>, IEnumerable<ParseObject>> steps;

		internal ParseQuery(string className, Func<IEnumerable<ParseObject>, IEnumerable<ParseObject>> steps)
		{
			this.className = className;
			this.steps = steps ?? (all => all);
		}

		ParseQuery<T> Then(Func<IEnumerable<ParseObject>, IEnumerable<ParseObject>> step) => new ParseQuery<T>(className, all => step(steps(all)));

		static IComparable Key(ParseObject o, string key) => o.Field(key) is IConvertible c && !(c is string) ? c.ToDouble(null) : (IComparable)o.Field(key);

		public ParseQuery<T> WhereGreaterThan(string key, object value) =>
			Then(all => all.Where(o => o.Field(key) != null && Convert.ToDouble(o.Field(key)) > Convert.ToDouble(value)));

		public ParseQuery<T> OrderByDescending(string key) => Then(all => all.OrderByDescending(o => Key(o, key)));

		public ParseQuery<T> ThenByDescending(string key) => Then(all => ((IOrderedEnumerable<ParseObject>)all).ThenByDescending(o => Key(o, key)));

		/// <summary>
		/// A query without Limit returns every stored row here, while a Parse server returns at
		/// most 100 results by default.
		/// </summary>
		public ParseQuery<T> Limit(int count) => Then(all => all.Take(count));

		IEnumerable<ParseObject> Run() => steps(ParseObject.Load(className).Select(r => ParseObject.From(className, r)));

		public Task<IEnumerable<T>> FindAsync() => ParseObject.Reach(() => Run().Cast<T>().ToList().AsEnumerable());

		public Task<int> CountAsync() => ParseObject.Reach(() => Run().Count());

		public Task<T> GetAsync(string objectId) =>
			ParseObject.Reach(() => (T)(Run().FirstOrDefault(o => o.ObjectId == objectId) ?? throw new InvalidOperationException("Object not found.")));
	}
}
