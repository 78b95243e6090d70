// The host: Unity's part for the game. It builds the scene, runs the frames at 60 a second of game time and
// reads commands from standard input, one a line:
//   wait SECONDS | down | up | esc | click NAME | show | quit
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	
	public const float FRAME = 1f / 60f;
	
	public static void Main(){
		Start();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Do(line);
	}
	
	public static void Start(){
		GameScene.Register();
		Engine.Load(GameScene.Name);
	}
	
	public static void Do(string line){
		Console.WriteLine("> " + line);
		string[] words = line.Trim().Split(' ', 2);
		switch(words[0]){
		case "wait":
			for(int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); n > 0 && !Engine.quit; n--)
				Engine.Step(FRAME);
			break;
		case "down":
		case "up":
			Input.ReportMouse(words[0] == "down");
			Engine.Step(FRAME);
			break;
		case "esc":
			Input.ReportKey(KeyCode.Escape);
			Engine.Step(FRAME);
			break;
		case "click":
			Click(words[1]);
			break;
		case "show":
			Show();
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}
	
	static void Click(string name){
		foreach(Button b in UnityEngine.Object.FindObjectsOfType<Button>()){
			if(b.name == name){
				b.onClick.Invoke();
				return;
			}
		}
		Console.WriteLine("no active button " + name);
	}
	
	static void Show(){
		foreach(Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			Console.WriteLine("  " + t.name + ": " + t.text);
		myani hero = UnityEngine.Object.FindObjectOfType<myani>();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"  mode {0}, hero x {1:F1}, stage {2}, energy {3:F2}/{4:F2}, score {5}, coins {6}",
			global.iMode, hero.m_Hero.position.x, hero.m_iStage, hero.m_slider.value, hero.m_slider.maxValue, ScoreMgr.GetScore(), global.iMyCoin));
	}
}
