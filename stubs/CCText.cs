// Stand-in for the CCText text box component: its text, colour and wrapping width, and the bounds of
// the caret positions, worked out from the text's lines with a fixed character box.
using System;
using UnityEngine;

public class CCText : MonoBehaviour
{
	private const float CharWidth = 10f;
	private const float LineHeight = 20f;

	[SerializeField] private string text = "";
	[SerializeField] private Color color = new Color(1f, 1f, 1f);
	[SerializeField] private float width;

	public string Text { get { return text; } set { text = value ?? ""; } }
	public Color Color { get { return color; } set { color = value; } }

	/// <summary>
	/// Lines longer than a width above 0 wrap.
	/// </summary>
	public float Width { get { return width; } set { width = value; } }

	public Vector3 CaretMinBounds { get { return new Vector3(0f, -LineCount() * LineHeight, 0f); } }

	public Vector3 CaretMaxBounds
	{
		get
		{
			float longest = 0f;
			foreach (string line in text.Split('\n')) longest = Math.Max(longest, line.Length * CharWidth);
			return new Vector3(width > 0f ? Math.Min(longest, width) : longest, 0f, 0f);
		}
	}

	private int LineCount()
	{
		int count = 0;
		int perLine = width > 0f ? Math.Max(1, (int)(width / CharWidth)) : int.MaxValue;
		foreach (string line in text.Split('\n')) count += Math.Max(1, (line.Length + perLine - 1) / perLine);
		return count;
	}
}
