// Stand-in for the 2D Toolkit sprite library: a sprite collection of named definitions with their
// local bounds, and sprites showing one of them. A name the collection lacks gets a blank
// placeholder definition (missing art is a blank placeholder).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Bounds bounds;
}

public class tk2dSpriteCollectionData
{
	public static Vector3 placeholderSize = new Vector3(64f, 64f, 0f);

	public List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteDefinitions.FindIndex(definition => definition.name == name);
		if (id >= 0) return id;
		tk2dSpriteDefinition placeholder = new tk2dSpriteDefinition();
		placeholder.name = name;
		placeholder.bounds = new Bounds(Vector3.zero, placeholderSize);
		spriteDefinitions.Add(placeholder);
		return spriteDefinitions.Count - 1;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] private tk2dSpriteCollectionData collection;
	[SerializeField] private int currentSpriteId;

	public tk2dSpriteCollectionData Collection
	{
		get { return collection ?? (collection = new tk2dSpriteCollectionData()); }
	}

	public int spriteId { get { return currentSpriteId; } set { currentSpriteId = value; } }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }

	/// <summary>
	/// Local bounds of the current sprite; a collection without it shows a blank placeholder.
	/// </summary>
	public Bounds GetBounds()
	{
		if (currentSpriteId < 0 || currentSpriteId >= Collection.spriteDefinitions.Count)
			return new Bounds(Vector3.zero, tk2dSpriteCollectionData.placeholderSize);
		return Collection.spriteDefinitions[currentSpriteId].bounds;
	}

	public Bounds GetUntrimmedBounds() { return GetBounds(); }
}

public class tk2dSprite : tk2dBaseSprite { }
