// Stand-in for the Unity engine: only the members that src/ and the example call, run on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static List<Object> kept = new List<Object>();

		public static void DontDestroyOnLoad(Object target)
		{
			kept.Add(target);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Searches only this object's own components, unlike Unity, which also searches its child
		/// objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.components.OfType<T>().ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.name == name);
		}

		/// <summary>
		/// Calls only Awake on the new component, while Unity also calls OnEnable and later Start;
		/// here Start runs only when the host sends it.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Invoke(component, "Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach(Component component in components.ToArray())
			{
				received |= Invoke(component, methodName);
			}
			if(!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		static bool Invoke(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, null);
			return method != null;
		}
	}

	public class Sprite : Object
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		// Set by the host for one frame.
		public static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static event Action quitting;

		public static void Quit()
		{
			Debug.Log("Quit");
			quitting?.Invoke();
		}

		/// <summary>
		/// Only records the index and prints it, unlike Unity, which replaces the current scene
		/// with the one at that build index.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Debug.Log("LoadLevel " + index);
		}

		/// <summary>
		/// Prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			if(!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
			{
				return null;
			}
			return new T { name = path };
		}
	}

	// Kept as key=value lines in a text file of the working folder, so values last from one run to the next.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			foreach(string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
			{
				string[] pair = line.Split('=', 2);
				prefs[pair[0]] = pair.Length > 1 ? pair[1] : "";
			}
			return prefs;
		}

		static void Save(string key, object value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static string GetString(string key)
		{
			return Load().GetValueOrDefault(key, "");
		}

		public static void SetInt(string key, int value)
		{
			Save(key, value);
		}

		public static void SetString(string key, string value)
		{
			Save(key, value);
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	// The Java bridge. No device here: calls on an object are recorded, and startActivity prints the intent it is given.
	public class AndroidJavaObject
	{
		string className;
		List<string> calls = new List<string>();

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		// Intent constants follow Android's naming: ACTION_SEND is android.intent.action.SEND.
		public T GetStatic<T>(string fieldName)
		{
			if(typeof(T) == typeof(string))
			{
				string[] parts = fieldName.Split('_', 2);
				return (T)(object)("android.intent." + parts[0].ToLower() + "." + parts[1]);
			}
			return (T)(object)new AndroidJavaObject("android.app.Activity");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + ": " + string.Join(", ", args));
		}

		public override string ToString()
		{
			return className + " " + string.Join(" ", calls);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public Image image = new Image();
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
	}
}
