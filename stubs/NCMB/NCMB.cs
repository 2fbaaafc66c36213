// Small working replacement for the NCMB data store client: objects of each class are kept in one
// JSON file, named by the NCMB_STORE environment variable (default ncmb.json in the working folder).
// Each call reads and writes that file and runs its callback before it returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace NCMB
{
    public class NCMBException : Exception
    {
        public NCMBException(string message) : base(message)
        {
        }
    }

    public class NCMBObject
    {
        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public NCMBObject(string className)
        {
            this.className = className;
        }

        public string ObjectId { get; set; }

        public object this[string key]
        {
            get => fields.TryGetValue(key, out object value) ? value : null;
            set => fields[key] = value;
        }

        // Inserts the object under a fresh id when it has none, else updates the stored one.
        public void SaveAsync(Action<NCMBException> callback)
        {
            string id = ObjectId ?? Guid.NewGuid().ToString("N").Substring(0, 16);
            NCMBException error = Store.Use(store =>
            {
                List<Dictionary<string, object>> rows = Store.Rows(store, className);
                Dictionary<string, object> row = rows.Find(r => (string)r["objectId"] == id);
                if (row == null && ObjectId != null)
                {
                    throw new NCMBException("No object " + ObjectId + " in " + className);
                }
                if (row == null)
                {
                    row = new Dictionary<string, object> { ["objectId"] = id };
                    rows.Add(row);
                }
                foreach (var field in fields)
                {
                    row[field.Key] = field.Value;
                }
                return true;
            });
            if (error == null)
            {
                ObjectId = id;
            }
            callback(error);
        }

        internal static NCMBObject From(string className, Dictionary<string, object> row)
        {
            var obj = new NCMBObject(className) { ObjectId = (string)row["objectId"] };
            foreach (var field in row.Where(f => f.Key != "objectId"))
            {
                obj[field.Key] = field.Value;
            }
            return obj;
        }
    }

    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string className;
        readonly List<(string key, double value)> greaterThan = new List<(string, double)>();
        string descendingKey;

        public NCMBQuery(string theClassName)
        {
            className = theClassName;
        }

        public int Skip { get; set; }

        public int Limit { get; set; } = 100;

        public NCMBQuery<T> OrderByDescending(string key)
        {
            descendingKey = key;
            return this;
        }

        public NCMBQuery<T> WhereGreaterThan(string key, object value)
        {
            // Values must convert to a number here, so a date throws InvalidCastException, unlike
            // NCMB, which accepts dates in this comparison.
            greaterThan.Add((key, Convert.ToDouble(value)));
            return this;
        }

        public void FindAsync(Action<List<T>, NCMBException> callback)
        {
            List<T> found = null;
            NCMBException error = Store.Use(store =>
            {
                IEnumerable<Dictionary<string, object>> rows = Matching(store);
                if (descendingKey != null)
                {
                    rows = rows.OrderByDescending(r => Number(r, descendingKey));
                }
                found = rows.Skip(Skip).Take(Limit).Select(r => (T)NCMBObject.From(className, r)).ToList();
                return false;
            });
            callback(found, error);
        }

        public void CountAsync(Action<int, NCMBException> callback)
        {
            int count = 0;
            NCMBException error = Store.Use(store =>
            {
                count = Matching(store).Count();
                return false;
            });
            callback(count, error);
        }

        IEnumerable<Dictionary<string, object>> Matching(Dictionary<string, List<Dictionary<string, object>>> store)
        {
            return Store.Rows(store, className).Where(r => greaterThan.All(c => Number(r, c.key) > c.value));
        }

        static double Number(Dictionary<string, object> row, string key)
        {
            return row.TryGetValue(key, out object value) && value != null ? Convert.ToDouble(value) : double.NegativeInfinity;
        }
    }

    static class Store
    {
        static string FilePath => Environment.GetEnvironmentVariable("NCMB_STORE") ?? "ncmb.json";

        internal static List<Dictionary<string, object>> Rows(Dictionary<string, List<Dictionary<string, object>>> store, string className)
        {
            if (!store.TryGetValue(className, out var rows))
            {
                store[className] = rows = new List<Dictionary<string, object>>();
            }
            return rows;
        }

        /// <summary>
        /// Reads the store and hands it to work, writing it back when work says it changed it; any
        /// failure comes back as an NCMBException.
        /// </summary>
        internal static NCMBException Use(Func<Dictionary<string, List<Dictionary<string, object>>>, bool> work)
        {
            try
            {
                var store = new Dictionary<string, List<Dictionary<string, object>>>();
                if (File.Exists(FilePath))
                {
                    using var document = JsonDocument.Parse(File.ReadAllText(FilePath));
                    foreach (var cls in document.RootElement.EnumerateObject())
                    {
                        store[cls.Name] = cls.Value.EnumerateArray().Select(o => o.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value))).ToList();
                    }
                }
                if (work(store))
                {
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
                }
                return null;
            }
            catch (NCMBException e)
            {
                return e;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException || e is InvalidOperationException)
            {
                return new NCMBException(e.Message);
            }
        }

        // Numbers come back as long or double, strings as strings.
        static object Plain(JsonElement value)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.Number:
                    return value.TryGetInt64(out long whole) ? (object)whole : value.GetDouble();
                case JsonValueKind.String:
                    return value.GetString();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                default:
                    return null;
            }
        }
    }
}
