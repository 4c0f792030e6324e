// The builders of the Loader, StageEditor and PromoDemo scenes, creating what their scene files would hold.
using System.Linq;
using UnityEngine;
using stageeditor;

public static class Scenes
{
	public static SoundManager Sounds(params string[] names)
	{
		SoundManager sm = Build.Add<SoundManager>((Transform)null, "SoundManager");
		sm.soundClipSources = names.Select(n => AudioClip.Create(n, 4410, 1, 44100, false)).ToArray();
		return Build.Share(sm);
	}

	public static void Loader()
	{
		Build.Begin();
		Build.Add<LoaderBase>((Transform)null, "Loader").MainSceneName = "Main";
	}

	public static void StageEditor()
	{
		Build.Begin();
		Sounds("Click");
		BlockColorData colors = Build.Asset<BlockColorData>("BlockColorData");
		ItemChooser chooser = Build.Share(Build.Add<ItemChooser>((Transform)null, "ItemChooser"));
		ChooserItem[] items = { chooser.square, chooser.octa, chooser.coin, chooser.upgrade };
		for (int i = 0; i < items.Length; i++)
		{
			items[i].index = i;
			items[i].blockType = (BlockType)(i + 1);
		}
		StageBlockHolder holder = Build.Share(Build.Add<StageBlockHolder>((Transform)null, "StageBlockHolder"));
		GameObject[] prefabs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			BlockType type = (BlockType)(i + 1);
			prefabs[i] = Build.Prefab<StageEditorItem>(type + "Item", it => { it.blockType = type; it.blockColorData = colors; it.text.text = type == BlockType.Coin ? "" : type == BlockType.Upgrade ? "x5" : "5"; });
		}
		holder.squarePrefab = prefabs[0];
		holder.octaPrefab = prefabs[1];
		holder.coinPrefab = prefabs[2];
		holder.upgradePrefab = prefabs[3];
		Build.Add<StageEditor>(Build.Child((Transform)null, "Canvas").transform, "StageEditor");
	}

	public static void PromoDemo()
	{
		Build.Begin();
		Resources.Register("Fonts/comic", new Font("comic"));
		Build.Add<AlvaraPromoManager>((Transform)null, "AlvaraPromoManager");
		Build.Add<AlvaraPromoUnity3dPluginsDemo>((Transform)null, "Demo");
		Build.Add<AlvaraPromoEventListener>((Transform)null, "AlvaraPromoEventListener").Obj = Build.Prefab<PromoteHTManager>("IconTitle");
	}
}
