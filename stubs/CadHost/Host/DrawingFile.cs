// Part of the CAD host stand-in: its drawing file, standing in for the host's binary drawing format.
// Database.ReadDwgFile reads it and Database.SaveAs writes it.
//
// Plain text, one object a line:
//
//   TypeName key=value key="value with spaces" …
//
// - TypeName is the short class name of a DBObject type of the stand-in (Line, BlockTableRecord,
//   Alignment, …).
// - handle=HEX gives the object's handle; an object without one is numbered after the highest given.
// - owner=HEX names the owning object by its handle. Without it an entity goes into model space and
//   a symbol-table record into its table (a BlockTableRecord into the block table, …).
// - Every other key is a public settable property of the type, case aside, its value read by the
//   property's type: text; numbers (with a point); true/false; enum names; Point2d, Point3d,
//   Vector2d, Vector3d as x,y[,z]; ObjectId and Handle as a handle; lists and arrays of these as
//   items joined by ';' (x,y,z;x,y,z).
// - In double quotes, \" and \\ stand for " and \. Empty lines and lines starting with # are skipped.
//
// A drawing that lacks the standard tables and records (Database.StandardTables) gets them when read.
// SaveAs writes every object that isn't erased in this form: its handle, its owner, and each settable
// property that has a value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace CadHost.Host
{
    internal static class DrawingFile
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static Dictionary<string, Type> types;

        public static void Read(Database db, string fileName)
        {
            var lines = new List<(int Number, DBObject Object, List<KeyValuePair<string, string>> Fields)>();
            int number = 0;
            foreach (string text in File.ReadAllLines(fileName))
            {
                number++;
                string line = text.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                List<string> words = Split(line, number);
                if (!Types().TryGetValue(words[0], out Type type))
                    throw Error(number, "unknown type " + words[0]);
                var fields = new List<KeyValuePair<string, string>>();
                foreach (string word in words.Skip(1))
                {
                    int eq = word.IndexOf('=');
                    if (eq <= 0)
                        throw Error(number, "expected key=value, found " + word);
                    fields.Add(new KeyValuePair<string, string>(word.Substring(0, eq), Unquote(word.Substring(eq + 1))));
                }
                lines.Add((number, (DBObject)Activator.CreateInstance(type, true), fields));
            }

            // Objects with a handle first, so that numbered ones don't take a handle given later.
            foreach (var l in lines.Where(l => Field(l.Fields, "handle") != null))
                db.AddObject(l.Object, Handle.Parse(Field(l.Fields, "handle")).Value);
            foreach (var l in lines.Where(l => Field(l.Fields, "handle") == null))
                db.AddObject(l.Object);

            foreach (var l in lines)
            {
                Dictionary<string, PropertyInfo> properties = Properties(l.Object.GetType());
                foreach (var field in l.Fields)
                {
                    if (field.Key.Equals("handle", StringComparison.OrdinalIgnoreCase) || field.Key.Equals("owner", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (!properties.TryGetValue(field.Key, out PropertyInfo property) || !CanStore(property.PropertyType))
                        throw Error(l.Number, l.Object.GetType().Name + " has no property " + field.Key);
                    try
                    {
                        property.SetValue(l.Object, Parse(field.Value, property.PropertyType, db));
                    }
                    catch (System.Exception ex) when (!(ex is Autodesk.AutoCAD.Runtime.Exception))
                    {
                        throw Error(l.Number, field.Key + "=" + field.Value + ": " + ex.Message);
                    }
                }
            }

            db.AddStandardObjects();
            foreach (var l in lines)
            {
                string owner = Field(l.Fields, "owner");
                DBObject ownerObject = owner == null ? db.DefaultOwner(l.Object) : Lookup(db, owner);
                ownerObject?.Own(l.Object);
            }
        }

        public static void Write(Database db, string fileName)
        {
            var text = new StringBuilder();
            foreach (DBObject obj in db.Objects.Where(o => !o.IsErased))
            {
                text.Append(obj.GetType().Name).Append(" handle=").Append(obj.Handle);
                if (!obj.OwnerId.IsNull)
                    text.Append(" owner=").Append(obj.OwnerId.Handle);
                foreach (PropertyInfo property in Properties(obj.GetType()).Values)
                {
                    if (!CanStore(property.PropertyType))
                        continue;
                    object value = property.GetValue(obj);
                    if (value == null || (value is ObjectId id && id.IsNull))
                        continue;
                    text.Append(' ').Append(property.Name).Append('=').Append(Quote(Format(value)));
                }
                text.Append('\n');
            }
            File.WriteAllText(fileName, text.ToString());
        }

        /// The DBObject types of the stand-in by short name, case aside.
        private static Dictionary<string, Type> Types()
        {
            if (types == null)
            {
                Type[] all;
                try
                {
                    all = typeof(DBObject).Assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    all = ex.Types.Where(t => t != null).ToArray();
                }
                types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (Type t in all.Where(t => t.IsSubclassOf(typeof(DBObject)) && !t.IsAbstract))
                    types[t.Name] = t;
            }
            return types;
        }

        /// Public settable properties by name, case aside; of two with one name, the one declared last.
        private static Dictionary<string, PropertyInfo> Properties(Type type)
        {
            var result = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetSetMethod() == null || p.GetIndexParameters().Length > 0)
                    continue;
                if (!result.TryGetValue(p.Name, out PropertyInfo known) || p.DeclaringType.IsSubclassOf(known.DeclaringType))
                    result[p.Name] = p;
            }
            return result;
        }

        private static bool CanStore(Type type)
        {
            Type item = ItemType(type);
            if (item != null)
                return CanStore(item);
            return type == typeof(string) || type.IsEnum || type.IsPrimitive || type == typeof(decimal)
                || type == typeof(Point2d) || type == typeof(Point3d) || type == typeof(Vector2d) || type == typeof(Vector3d)
                || type == typeof(ObjectId) || type == typeof(Handle);
        }

        /// The item type of an array or a List<T>, else null.
        private static Type ItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return type.GetGenericArguments()[0];
            return null;
        }

        private static object Parse(string text, Type type, Database db)
        {
            Type item = ItemType(type);
            if (item != null)
            {
                string[] parts = text.Length == 0 ? new string[0] : text.Split(';');
                Array array = Array.CreateInstance(item, parts.Length);
                for (int i = 0; i < parts.Length; i++)
                    array.SetValue(Parse(parts[i], item, db), i);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(ObjectId))
                return Lookup(db, text).ObjectId;
            if (type == typeof(Handle))
                return Handle.Parse(text);
            if (type == typeof(Point2d) || type == typeof(Point3d) || type == typeof(Vector2d) || type == typeof(Vector3d))
            {
                double[] v = text.Split(',').Select(s => double.Parse(s, Invariant)).ToArray();
                bool is2d = type == typeof(Point2d) || type == typeof(Vector2d);
                if (v.Length != (is2d ? 2 : 3) && !(v.Length == 2 && !is2d))
                    throw new FormatException("expected x,y" + (is2d ? "" : "[,z]"));
                object[] args = is2d ? new object[] { v[0], v[1] } : new object[] { v[0], v[1], v.Length == 3 ? v[2] : 0.0 };
                return Activator.CreateInstance(type, args);
            }
            return Convert.ChangeType(text, type, Invariant);
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case string s: return s;
                case ObjectId id: return id.Handle.ToString();
                case Point2d p: return string.Format(Invariant, "{0:R},{1:R}", p.X, p.Y);
                case Vector2d v: return string.Format(Invariant, "{0:R},{1:R}", v.X, v.Y);
                case Point3d p: return string.Format(Invariant, "{0:R},{1:R},{2:R}", p.X, p.Y, p.Z);
                case Vector3d v: return string.Format(Invariant, "{0:R},{1:R},{2:R}", v.X, v.Y, v.Z);
                case double d: return d.ToString("R", Invariant);
                case float f: return f.ToString("R", Invariant);
                case IEnumerable list: return string.Join(";", list.Cast<object>().Select(Format));
                case IFormattable f: return f.ToString(null, Invariant);
                default: return value.ToString();
            }
        }

        private static DBObject Lookup(Database db, string handle)
        {
            if (!db.TryGetObjectId(Handle.Parse(handle), out ObjectId id))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.FilerError, "no object with handle " + handle);
            return id.Target;
        }

        private static string Field(List<KeyValuePair<string, string>> fields, string key) =>
            fields.Where(f => f.Key.Equals(key, StringComparison.OrdinalIgnoreCase)).Select(f => f.Value).FirstOrDefault();

        /// Splits a line at blanks outside double quotes; quotes stay on the words.
        private static List<string> Split(string line, int number)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '\\' && i + 1 < line.Length)
                {
                    word.Append(c).Append(line[++i]);
                    continue;
                }
                if (c == '"')
                    quoted = !quoted;
                if (!quoted && char.IsWhiteSpace(c))
                {
                    if (word.Length > 0)
                        words.Add(word.ToString());
                    word.Clear();
                }
                else
                {
                    word.Append(c);
                }
            }
            if (quoted)
                throw Error(number, "unclosed quote");
            if (word.Length > 0)
                words.Add(word.ToString());
            return words;
        }

        private static string Unquote(string value)
        {
            if (!value.StartsWith("\""))
                return value;
            var result = new StringBuilder();
            for (int i = 1; i < value.Length - 1; i++)
                result.Append(value[i] == '\\' ? value[++i] : value[i]);
            return result.ToString();
        }

        private static string Quote(string value)
        {
            if (value.Length > 0 && !value.Any(c => char.IsWhiteSpace(c) || c == '"' || c == '\\'))
                return value;
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private static Autodesk.AutoCAD.Runtime.Exception Error(int line, string message) =>
            new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.FilerError, "drawing line " + line + ": " + message);
    }
}
