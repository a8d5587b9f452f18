/*
 * Hands out menu sprites from one instance, created lazily. Car and trophy sprites come from
 * Blank, which caches one new Sprite per key, so the same model or trophy always returns the same
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's sprites. The art is not part of this code: every sprite is a blank placeholder.
/// </summary>
public class SpriteManager
{
	static SpriteManager instance;
	readonly Dictionary<object, Sprite> pics = new Dictionary<object, Sprite>();

	public Sprite menuVipLight = new Sprite(), menuGoldLight = new Sprite();
	public Sprite modePicClassic = new Sprite(), modePicDuel = new Sprite(), modePicCheckpoints = new Sprite(), modePicElimination = new Sprite();
	public Sprite menuIconLockedLight = new Sprite(), menuIconPlayLight = new Sprite(), menuIconLockedDark = new Sprite();
	public Sprite menuSquareButtonGreen = new Sprite(), menuSquareButtonGray = new Sprite();
	public Sprite menuLightGreen = new Sprite(), menuLightOrange = new Sprite(), menuLightRed = new Sprite();

	public static SpriteManager Instance
	{
		get { return instance ?? (instance = new SpriteManager()); }
	}

	public Sprite GetCarSprite(CarModel model)
	{
		return Blank(model);
	}

	public Sprite GetTrophyIcon(GoalTrophy trophy)
	{
		return Blank(trophy);
	}

	Sprite Blank(object key)
	{
		Sprite s;
		// Keys compare by Equals, so equal keys share one entry even when they are separate boxed
		// values.
		if (!pics.TryGetValue(key, out s)) pics[key] = s = new Sprite();
		return s;
	}
}
