// Stands in for the Unity engine: immediate-mode GUI, textures and resources, written from what the scripts call.
// GUI notes what the last OnGUI pass drew, for the host to list.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image == null) { Console.WriteLine("warning: GUI.DrawTexture: the texture is null"); return; }
			drawn.Add("texture " + image.name + " " + position);
		}

		// True on a press's first frame when the press point, in GUI coordinates, is inside the rect.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button \"" + text + "\" " + position);
			return Input.mouseHeld && !Input.mouseBefore && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image == null ? "" : image.name, style); }

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("label \"" + text + "\" " + position); }
	}

	public enum ScaleMode { StretchToFill }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public class Texture : Object
	{
		public int width, height;

		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public static class Resources
	{
		// Reads Resources/<path>.png beside the build; its size is in the PNG header.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture(path, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		}
	}

	public class GUIText : Component { }
}
