// Stand-in for Unity: AssetBundle (text files under streamingAssetsPath), AssetBundleManifest, TextAsset and the view parser.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string _text;

		public TextAsset(string text) { _text = text; }

		public string text { get { return _text; } }
	}

	public class AssetBundleManifest : Object
	{
		internal string[] bundles;

		public string[] GetAllAssetBundles() { return (string[])bundles.Clone(); }
	}

	public class AssetBundle : Object
	{
		string path;
		Object asset;

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return new AssetBundle { path = path, name = Path.GetFileName(path) };
		}

		Object Asset()
		{
			if (asset != null) return asset;
			string file = Path.GetFileName(path);
			if (file.EndsWith(".prefab.bundle"))
				asset = View.Load(path, file.Substring(0, file.Length - ".prefab.bundle".Length).ToLower());
			else
			{
				string n = file.EndsWith(".asset.bundle") ? file.Substring(0, file.Length - ".asset.bundle".Length)
					: file.EndsWith(".bundle") ? file.Substring(0, file.Length - ".bundle".Length) : file;
				asset = new TextAsset(File.ReadAllText(path, Encoding.UTF8)) { name = n };
			}
			return asset;
		}

		AssetBundleManifest Manifest()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			// The manifest is not read from a file: it lists every .bundle file under this
			// bundle's directory and its subfolders, as lowercased relative paths with '/' in
			// ordinal order, while Unity loads the manifest stored in its bundle.
			string[] all = Directory.GetFiles(dir, "*.bundle", SearchOption.AllDirectories)
				.Select(f => Path.GetRelativePath(dir, f).Replace('\\', '/').ToLower()).OrderBy(f => f, StringComparer.Ordinal).ToArray();
			return new AssetBundleManifest { name = "AssetBundleManifest", bundles = all };
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			if (typeof(T) == typeof(AssetBundleManifest) || name == "AssetBundleManifest") return Manifest() as T;
			// Every bundle here holds one asset, so any name returns it when the type fits, while
			// Unity's LoadAsset gives null for a name the bundle lacks.
			return Asset() as T;
		}

		public Object[] LoadAllAssets() { return new[] { Asset() }; }
		/// <summary>
		/// Unload does nothing here, while Unity frees the bundle, and with true also the objects
		/// loaded from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	// Reads a view file: an indented tree of nodes, each "[!]Name Type Type(field=value;...) ...".
	static class View
	{
		static readonly Regex token = new Regex(@"(\w+)(?:\(([^)]*)\))?");
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Load(string path, string assetName)
		{
			GameObject root = null;
			var stack = new List<Transform>();
			int lineNo = 0;
			foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
			{
				lineNo++;
				string line = raw.Replace("\t", "  ").TrimEnd();
				string body = line.TrimStart(' ');
				if (body.Length == 0 || body.StartsWith("#")) continue;
				int depth = (line.Length - body.Length) / 2;
				bool inactive = body.StartsWith("!");
				if (inactive) body = body.Substring(1);
				int space = body.IndexOf(' ');
				string nodeName = space < 0 ? body : body.Substring(0, space);
				var go = new GameObject(nodeName, true);
				if (root == null) { root = go; go.name = assetName; depth = 0; }
				else if (depth == 0 || depth > stack.Count)
				{
					Debug.LogWarning(path + ":" + lineNo + ": bad indentation");
					continue;
				}
				else
				{
					go.tf.parentTf = stack[depth - 1];
					stack[depth - 1].children.Add(go.tf);
				}
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				if (space >= 0)
					foreach (Match m in token.Matches(body.Substring(space + 1)))
						AddComponent(go, m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value : null, path, lineNo);
				stack.Add(go.tf);
				if (inactive) go.SetActive(false);
			}
			return root;
		}

		static void AddComponent(GameObject go, string typeName, string fields, string path, int lineNo)
		{
			Type type = FindType(typeName);
			if (type == null)
			{
				Debug.LogWarning(path + ":" + lineNo + ": no component type " + typeName);
				return;
			}
			Component c = go.AddComponent(type);
			if (fields == null) return;
			foreach (string pair in fields.Split(';'))
			{
				int eq = pair.IndexOf('=');
				if (eq < 0) continue;
				string field = pair.Substring(0, eq).Trim();
				if (!Set(c, field, pair.Substring(eq + 1)))
					Debug.LogWarning(path + ":" + lineNo + ": " + typeName + " has no field " + field);
			}
		}

		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			Assembly own = typeof(View).Assembly;
			foreach (Assembly a in new[] { own }.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(x => x != own)))
			{
				Type[] all;
				try { all = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
				found = all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
				if (found != null) break;
			}
			if (found != null) types[name] = found;
			return found;
		}

		static bool Set(Component c, string name, string value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase;
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, flags);
				if (f != null) { f.SetValue(c, Convert(value, f.FieldType)); return true; }
			}
			return false;
		}

		// A string, or a string array written as a,b,c.
		static object Convert(string s, Type t)
		{
			if (t == typeof(string)) return s;
			return s.Length == 0 ? new string[0] : s.Split(',');
		}
	}
}
