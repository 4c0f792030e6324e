// The host's part: registers each scene's builder, then starts the player on standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Register()
	{
		SceneManager.Register("Loader", Scenes.Loader);
		SceneManager.Register("Main", MainScene.Create);
		SceneManager.Register("StageEditor", Scenes.StageEditor);
		SceneManager.Register("PromoDemo", Scenes.PromoDemo);
		NativePlugins.MapInternal(typeof(AlvaraPromoUnity).Assembly);
	}

	public static void Main(string[] args)
	{
		Register();
		Player.Run(args.Length > 0 ? args[0] : "Loader", Console.In);
	}
}
