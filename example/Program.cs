// Plays the Unity engine's part: builds the menu scene, then turns each typed line into a button press and one frame.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// Opening a scene drops every object that was not kept with DontDestroyOnLoad.
	public static GuiController OpenMenu()
	{
		GameObject.all.RemoveAll(o => !UnityEngine.Object.kept.Contains(o));
		GuiController gui = new GameObject("GuiController").AddComponent<GuiController>();
		GameObject play = new GameObject("btnPlay");
		gui.btnPlay = play.AddComponent<Button>();
		play.AddComponent<Text>();
		gui.btnChangeSoundStatus = new GameObject("btnChangeSoundStatus").AddComponent<Button>();
		gui.levelInput = new GameObject("levelInput").AddComponent<InputField>();
		gui.maxLevel = 100;
		gui.gameObject.SendMessage("Start");
		return gui;
	}

	public static void RunFrame(GuiController gui)
	{
		gui.gameObject.SendMessage("Update");
		gui.gameObject.SendMessage("OnGUI");
		Input.keyDown = null;
	}

	public static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		GuiController gui = OpenMenu();
		string line;
		while(!quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if(words[0] == "Escape")
			{
				Input.keyDown = KeyCode.Escape;
			}
			else if(words[0] == "menu")
			{
				gui = OpenMenu();
			}
			else
			{
				if(words.Length > 1)
				{
					gui.levelInput.text = words[1];
				}
				gui.gameObject.SendMessage(words[0]);
			}
			RunFrame(gui);
			Console.WriteLine("[" + gui.btnPlay.GetComponent<Text>().text + "] [" + gui.btnChangeSoundStatus.image.sprite?.name + "]");
		}
	}
}
